/*
 * Hooks Unity's log callback and writes each message, time-stamped in UTC, to the current session
 * file; all writes and file swaps go through one lock. Opening a file also prunes the oldest
 * session files, and the size check after every write rolls over to a new file. CompressLogs
 * flushes the writer and packs the kept files into one gzip stream. Dispose unhooks and closes the
 * file, and StartNewSession reopens it.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine;

namespace Elravan.Log
{
    /// <summary>
    /// Copies every Unity log message into a session file under persistentDataPath/logs. Each
    /// session gets its own file; only the newest MaxLogFiles are kept, and a file that outgrows
    /// MaxLogFileSize kilobytes is continued in a new one. Limits of 0 or less mean no limit.
    /// </summary>
    public class Logger : IDisposable
    {
        private static Logger _instance;

        /// <summary>
        /// Guards _writer and _filePath; every write, rollover, close and compression takes it.
        /// </summary>
        private readonly object _lock = new object();
        private StreamWriter _writer;
        private string _filePath;

        public static Logger Instance
        {
            get { return _instance ?? (_instance = new Logger()); }
        }

        public int MaxLogFiles { get; set; }
        public int MaxLogFileSize { get; set; }
        public bool UrgentMode { get; set; }

        private static string LogsFolder
        {
            get { return Path.Combine(Application.persistentDataPath, "logs"); }
        }

        private Logger()
        {
            // Defaults: five kept files of about 1024 KB each.
            MaxLogFiles = 5;
            MaxLogFileSize = 1024;
            StartNewSession();
        }

        /// <summary>
        /// Also takes up logging again after Dispose.
        /// </summary>
        public void StartNewSession()
        {
            // Removing the handler first keeps a repeated call from registering it twice.
            Application.logMessageReceived -= OnLogMessage;
            Application.logMessageReceived += OnLogMessage;
            lock (_lock)
            {
                OpenNewFile();
            }
            Highlight("Session started " + DateTime.UtcNow.ToString("o"));
        }

        public void Highlight(string message)
        {
            Write("========== " + message + " ==========");
        }

        /// <summary>
        /// Packs the kept session files, oldest first, into one gzip file and returns its path.
        /// </summary>
        public string CompressLogs()
        {
            var path = Path.Combine(Application.persistentDataPath, "logs.gz");
            lock (_lock)
            {
                if (_writer != null)
                {
                    _writer.Flush();
                }
                // The files are appended one after another into a single gzip stream, with no
                // entries or separators between them.
                using (var gzip = new GZipStream(File.Create(path), CompressionMode.Compress))
                {
                    foreach (var file in LogFiles())
                    {
                        // ReadWrite sharing lets the file still held open by _writer be read.
                        using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            stream.CopyTo(gzip);
                        }
                    }
                }
            }
            return path;
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLogMessage;
            lock (_lock)
            {
                CloseFile();
            }
        }

        private void OnLogMessage(string condition, string stackTrace, LogType type)
        {
            var line = string.Format("{0:HH:mm:ss.fff} {1}: {2}", DateTime.UtcNow, type, condition);
            // Stack traces are kept only for errors and exceptions.
            if ((type == LogType.Exception || type == LogType.Error) && !string.IsNullOrEmpty(stackTrace))
            {
                line += Environment.NewLine + stackTrace;
            }
            Write(line);
        }

        private void Write(string line)
        {
            lock (_lock)
            {
                if (_writer == null)
                {
                    return;
                }
                _writer.WriteLine(line);
                // Without UrgentMode, lines can sit in the writer's buffer and are not yet in the
                // file.
                if (UrgentMode)
                {
                    _writer.Flush();
                }
                // The limit is in kilobytes: 1024 means a rollover once the file stream passes
                // 1,048,576 bytes. Text still in the writer's buffer is not counted yet.
                if (MaxLogFileSize > 0 && _writer.BaseStream.Length > MaxLogFileSize * 1024L)
                {
                    OpenNewFile();
                }
            }
        }

        private void OpenNewFile()
        {
            CloseFile();
            Directory.CreateDirectory(LogsFolder);
            // Names carry the UTC time to the millisecond, so they sort by creation time; append
            // mode continues a file that has the same name.
            _filePath = Path.Combine(LogsFolder, string.Format("session_{0:yyyyMMdd_HHmmss_fff}.log", DateTime.UtcNow));
            _writer = new StreamWriter(_filePath, true);
            RemoveOldFiles();
        }

        private void CloseFile()
        {
            if (_writer != null)
            {
                _writer.Dispose();
                _writer = null;
            }
        }

        private void RemoveOldFiles()
        {
            if (MaxLogFiles <= 0)
            {
                return;
            }
            // Ordered newest first, the first MaxLogFiles are kept: with 7 files and a limit of 5,
            // the two oldest are deleted, and the file just opened never is.
            foreach (var file in LogFiles().Reverse().Skip(MaxLogFiles).Where(f => f != _filePath))
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Oldest first; the names sort by their time.
        /// </summary>
        private static string[] LogFiles()
        {
            // An ordinal sort of the fixed-width time stamps puts the files in time order; a
            // missing folder gives an empty list.
            return Directory.Exists(LogsFolder)
                ? Directory.GetFiles(LogsFolder, "session_*.log").OrderBy(f => f, StringComparer.Ordinal).ToArray()
                : new string[0];
        }
    }
}
