using System;
using System.IO;
using System.Threading;
using Elravan.Auth;
using Elravan.Log;
using Elravan.Social;
using Evtedor.Statistic;
using Fabric.Crashlytics;
using JsonFx.Json;
using UnityEngine;

namespace Elravan.Common
{
    /// <summary>
    /// Keeps the session info in PlayerPrefs and, when an exception ends the process, logs a crash
    /// report for Crashlytics and writes it; the next start logs that report as an error (so the
    /// log goes to the error log address) if the app was not paused before it died.
    /// </summary>
    public static class UncaughtExceptionManager
    {
        public class SessionInfo
        {
            public string ClientType { get; set; }
            public string ClientVersion { get; set; }
            public string ServerVersion { get; set; }
            public string SessionId { get; set; }
            public string UserId { get; set; }
            public string SocialPlatform { get; set; }
            public string ErrorId { get; set; }
        }

        private const string _sessionInfoKey = "sessionInfo";
        private const string _pausedBeforeExitKey = "pausedBeforeExit";

        private static SessionInfo _currentSessionInfo = new SessionInfo();
        private static SessionInfo _lastSessionInfo = new SessionInfo();
        private static bool _inited;

        public static SessionInfo CurrentSessionInfo { get { return _currentSessionInfo; } }

        /// <summary>
        /// The info the previous session saved, read by Init.
        /// </summary>
        public static SessionInfo LastSessionInfo { get { return _lastSessionInfo; } }

        /// <summary>
        /// Stored at once, so it still holds at the next start if the process dies.
        /// </summary>
        public static bool PausedBeforeExit
        {
            get { return PlayerPrefsExtended.GetBool(_pausedBeforeExitKey); }
            set { PlayerPrefsExtended.SetBool(_pausedBeforeExitKey, value, true); }
        }

        /// <summary>
        /// The previous session's PausedBeforeExit, copied before it is cleared for this session.
        /// </summary>
        public static bool PausedBeforeExitCached { get; set; }

        private static string CrashReportPath
        {
            get { return Path.Combine(Application.persistentDataPath, "crash_report.txt"); }
        }

        /// <summary>
        /// A second call only starts a new current session info.
        /// </summary>
        public static void Init()
        {
            var saved = PlayerPrefs.GetString(_sessionInfoKey, null);
            if (!string.IsNullOrEmpty(saved))
            {
                _lastSessionInfo = JsonReader.Deserialize<SessionInfo>(saved);
            }
            _currentSessionInfo = new SessionInfo();

            if (!_inited)
            {
                _inited = true;
                AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
            }
        }

        public static void Uninit()
        {
            if (_inited)
            {
                _inited = false;
                AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
            }
        }

        public static void InitAuth(IAuthManager authManager)
        {
            _currentSessionInfo.UserId = authManager.AuthData.UserId;
            SaveSessionInfo();
        }

        public static void InitSocial(ISocialManager socialManager)
        {
            socialManager.LoggedIn += platform =>
            {
                _currentSessionInfo.SocialPlatform = platform.ToString();
                SaveSessionInfo();
            };
        }

        public static void SaveSessionInfo()
        {
            PlayerPrefs.SetString(_sessionInfoKey, JsonWriter.Serialize(_currentSessionInfo));
            PlayerPrefs.Save();
        }

        /// <summary>
        /// A report left by a process that died while not paused is sent as a crash event; the
        /// report is removed either way.
        /// </summary>
        public static void TryLogCrashReport()
        {
            if (!File.Exists(CrashReportPath))
            {
                return;
            }

            var report = File.ReadAllText(CrashReportPath);
            File.Delete(CrashReportPath);
            if (!PausedBeforeExitCached)
            {
                Tracer.LogError("Previous session crashed:\n" + report, TagType.Critical);
                StatisticSystem.CrashEvent(report);
            }
        }

        /// <summary>
        /// Throws on a thread of its own, where nothing catches the exception, so the process ends
        /// as in a real crash.
        /// </summary>
        public static void ForceCrash()
        {
            var thread = new Thread(() => { throw new InvalidOperationException("Forced crash"); });
            thread.Start();
            thread.Join();
        }

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            _currentSessionInfo.ErrorId = args.ExceptionObject.GetType().Name;
            var report = string.Format("{0}\nsession: {1}\n{2}",
                args.ExceptionObject, JsonWriter.Serialize(_currentSessionInfo), DateTime.UtcNow.ToString("o"));
            Crashlytics.Log(report);
            File.WriteAllText(CrashReportPath, report);
            SaveSessionInfo();
        }
    }
}
