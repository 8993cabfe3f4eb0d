// Stands in for the HockeyApp Android Unity plugin: real report files on disk, a recording stand-in for the upload.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class HockeyAppAndroid : MonoBehaviour
{
    private bool handlingLog;

    /// <summary>The report files SendLogs would have uploaded, oldest first.</summary>
    public List<string> SentLogs { get; } = new List<string>();

    protected static string LogsDirectory
    {
        get { return Path.Combine(Application.persistentDataPath, "logs"); }
    }

    protected virtual void OnEnable()
    {
        Application.logMessageReceived += OnHandleLogCallback;
    }

    protected virtual void OnDisable()
    {
        Application.logMessageReceived -= OnHandleLogCallback;
    }

    /// <summary>Errors, asserts and exceptions are reported; a log written while reporting is not reported again.</summary>
    private void OnHandleLogCallback(string logString, string stackTrace, LogType type)
    {
        if (handlingLog || (type != LogType.Error && type != LogType.Exception && type != LogType.Assert))
            return;
        handlingLog = true;
        try
        {
            HandleException(logString, stackTrace);
        }
        finally
        {
            handlingLog = false;
        }
    }

    /// <summary>The game's wrapper overrides this to write and send the report.</summary>
    protected virtual void HandleException(string logString, string stackTrace)
    {
    }

    /// <summary>Writes one report, logs/LogFile_yyyy-MM-dd-HH_mm_ss_fff.log, so names sort by time.</summary>
    protected virtual void WriteLogToDisk(string logString, string stackTrace)
    {
        Directory.CreateDirectory(LogsDirectory);
        string path = Path.Combine(LogsDirectory, "LogFile_" + DateTime.Now.ToString("yyyy-MM-dd-HH_mm_ss_fff") + ".log");
        File.AppendAllText(path, logString + "\n" + stackTrace + "\n");
    }

    protected virtual List<string> GetLogFiles()
    {
        return Directory.GetFiles(LogsDirectory, "*.log").ToList();
    }

    /// <summary>"Uploads" the reports: only records their paths.</summary>
    protected virtual IEnumerator SendLogs(List<string> logs)
    {
        SentLogs.AddRange(logs);
        yield break;
    }
}
