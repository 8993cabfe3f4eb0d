/*
 * Captures error logs on Android and passes them to an upload coroutine. HandleException rebuilds
 * the stack trace from the current call stack, cuts off the logging frames, and starts SendLog.
 * SendLog drops a message identical to the previous one. Otherwise it writes the message, appends
 * the whole session log to the newest log file, and sends that one file. The session log lives
 * under the app's private files directory, which is looked up once through JNI and cached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using Math = System.Math;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Assets.Code.Utils.HockeyApp {
    public class HockeyAppWrapper : HockeyAppAndroid {

        private static string androidPrivateStoragePath = null;

        private string lastLogString = null;
        private DateTime lastLogDate;
        /// <summary>
        /// Fixed when the instance is created, so every read of CurrentLogFilePath gives the same
        /// path.
        /// </summary>
        private readonly DateTime sessionStart = DateTime.Now;

        /// <summary>
        /// One name for the whole session, from the time it started down to milliseconds.
        /// </summary>
        public string CurrentLogFilePath {
            get {
                return PrivateStoragePath + "/session_logs/LogFile_" +
                    sessionStart.ToString("yyyy-MM-dd-HH_mm_ss_fff") + ".log";
            }
        }

        public static string PrivateStoragePath {
            get {
                if (androidPrivateStoragePath == null) {
                    AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
                    androidPrivateStoragePath = unityActivity.Call<AndroidJavaObject>("getFilesDir").Call<String>("getAbsolutePath");
                }
                return androidPrivateStoragePath;
            }
        }

        public string CurrentLog {
            get {
                try {
                    // ReadWrite sharing lets the file be read while another stream still has it
                    // open for writing; a missing file or other SystemException yields an empty
                    // string.
                    using (FileStream fs = new FileStream(CurrentLogFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (StreamReader sr = new StreamReader(fs, Encoding.ASCII)) {
                        return sr.ReadToEnd();
                    }
                }
                catch (SystemException e) {
                    Debug.LogError(string.Format("Failed to read bytes of current log file: {0}, error: {1}", CurrentLogFilePath, e.Message));
                }
                return string.Empty;
            }
        }

        protected virtual IEnumerator SendLog(string logString, string stackTrace) {
            DateTime now = DateTime.Now;
            // Only an exact repeat of the last message is dropped; two alternating messages are
            // both sent every time.
            if (logString != lastLogString) {
                lastLogString = logString;
                lastLogDate = DateTime.Now;
                WriteLogToDisk(logString, stackTrace);
                var logFiles = GetLogFiles();
                // Sorting by name makes Last pick the greatest path; Last throws if GetLogFiles
                // returns no files.
                logFiles.Sort();
                var logFileName = logFiles.Last();
                using (StreamWriter sw = new StreamWriter(logFileName, true)) {
                    sw.Write(CurrentLog);
                }
                yield return StartCoroutine(SendLogs(new List<string> {logFileName}));
            }
        }

        protected override void HandleException(string logString, string stackTrace) {
            // The incoming trace argument is discarded in favour of one taken from the current
            // call stack.
            stackTrace = new StackTrace().ToString();
                stackTrace = stackTrace.Replace("at ", string.Empty);
                // Math.Max keeps the largest index, so the matching logging call furthest into the
                // trace wins; -1 results only when none of the three appears.
                int startLine = Math.Max(GetLineIndex(stackTrace, "UnityEngine.Debug.LogError(Object message)"),
                    Math.Max(GetLineIndex(stackTrace, "UnityEngine.Debug.LogError(Object message, Object context)"),
                        GetLineIndex(stackTrace, "Assets.Code.Utils.Logging.Log.Error(UnityEngine.Object context, System.String tag, System.String message)")));
                if (startLine != -1)
                    stackTrace = stackTrace.Substring(startLine);
                StartCoroutine(SendLog(logString, stackTrace));
        }

        /// <summary>
        /// Returns the index just past the match plus two more characters, e.g. a 20-character line
        /// found at 10 gives 32; -1 when absent.
        /// </summary>
        private int GetLineIndex(string stackTrace, string line) {
            int index = stackTrace.IndexOf(line);
            if (index != -1) {
                index = index + line.Length + 2;
            }
            return index;
        }
    }
}
