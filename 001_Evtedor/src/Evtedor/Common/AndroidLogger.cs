/*
 * Forwards log messages to a Java logger class on Android, mapping Warning to level 2, Error to 3
 * and every other log type to 1.
 */
using UnityEngine;

namespace Evtedor.Common
{
    public class AndroidLogger
    {
        static AndroidJavaClass cls_Logger = new AndroidJavaClass("com.elravan.common.Logger");

        public AndroidLogger()
        {

        }

        public static void LogMessage(string tag, string message, LogType type)
        {
            int t = 1;
            if (type == LogType.Warning)
                t = 2;
            if (type == LogType.Error)
                t = 3;

            cls_Logger.CallStatic("LogMessage", message, tag, t);
        }
    }
}
