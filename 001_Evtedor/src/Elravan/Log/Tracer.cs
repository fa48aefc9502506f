using System;
using UnityEngine;

namespace Elravan.Log
{
    /// <summary>
    /// Writes tagged messages to the Unity log, from where the Logger copies them into the session
    /// file.
    /// </summary>
    public static class Tracer
    {
        public const TagType TagGUI = TagType.GUI;

        public static void Log(object message, TagType tag = TagType.General)
        {
            UnityEngine.Debug.Log(Format(message, tag));
        }

        public static void LogWarning(object message, TagType tag = TagType.General)
        {
            UnityEngine.Debug.LogWarning(Format(message, tag));
        }

        public static void LogError(object message, TagType tag = TagType.General)
        {
            UnityEngine.Debug.LogError(Format(message, tag));
        }

        public static void LogException(Exception exception, TagType tag = TagType.General)
        {
            UnityEngine.Debug.LogError(Format(exception, tag));
        }

        /// <summary>
        /// In urgent mode every line reaches the session file at once, so nothing is lost when the
        /// process dies.
        /// </summary>
        public static void SetUrgentMode(bool urgent)
        {
            Logger.Instance.UrgentMode = urgent;
        }

        private static string Format(object message, TagType tag)
        {
            return tag == TagType.General ? Convert.ToString(message) : string.Format("[{0}] {1}", tag, message);
        }
    }
}
