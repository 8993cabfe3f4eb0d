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

    /// <summary>Contents of the reports SendLogs would have uploaded, oldest first.</summary>
    public List<string> SentReports { get; } = new List<string>();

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

    protected virtual void HandleException(string logString, string stackTrace)
    {
        WriteLogToDisk(logString, stackTrace);
        StartCoroutine(SendLogs(GetLogFiles()));
    }

    /// <summary>Writes one report, logs/LogFile_yyyy-MM-dd-HH_mm_ss_fff.log, so names sort by time.</summary>
    protected virtual void WriteLogToDisk(string logString, string stackTrace)
    {
        Directory.CreateDirectory(LogsDirectory);
        string path = Path.Combine(LogsDirectory, "LogFile_" + DateTime.Now.ToString("yyyy-MM-dd-HH_mm_ss_fff") + ".log");
        using (StreamWriter writer = new StreamWriter(path, true))
        {
            writer.WriteLine("Version: " + Application.version);
            writer.WriteLine("Date: " + DateTime.UtcNow.ToString("o"));
            writer.WriteLine();
            writer.WriteLine(logString);
            writer.WriteLine(stackTrace);
        }
    }

    protected virtual List<string> GetLogFiles()
    {
        if (!Directory.Exists(LogsDirectory))
            return new List<string>();
        return Directory.GetFiles(LogsDirectory, "*.log").ToList();
    }

    /// <summary>"Uploads" each report: records its text and deletes the file, as a successful upload does.</summary>
    protected virtual IEnumerator SendLogs(List<string> logs)
    {
        foreach (string log in logs)
        {
            if (File.Exists(log))
            {
                SentReports.Add(File.ReadAllText(log));
                File.Delete(log);
            }
            yield return null;
        }
    }
}
