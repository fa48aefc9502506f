using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using lanvetor.evtedor.vector;
using UnityEngine;

namespace Evtedor.Utils
{
    /// <summary>
    /// Conversions between times, colors and the map's positions: the map lies in the x-z plane of
    /// the scene, so a map point (x, y) is the scene point (x, 0, y).
    /// </summary>
    public static class Converter
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static DateTime GetDateTimeFromUnixTime(long ms)
        {
            return UnixEpoch.AddMilliseconds(ms);
        }

        public static long GetUnixTimeFromDateTime(DateTime time)
        {
            return (long)(time.ToUniversalTime() - UnixEpoch).TotalMilliseconds;
        }

        /// <summary>
        /// 0xRRGGBB, opaque.
        /// </summary>
        public static Color HexToColor(this int hex)
        {
            return new Color(((hex >> 16) & 0xFF) / 255f, ((hex >> 8) & 0xFF) / 255f, (hex & 0xFF) / 255f, 1f);
        }

        /// <summary>
        /// "#RRGGBBAA", as rich text color tags take it.
        /// </summary>
        public static string ColorToHex(this Color color)
        {
            Color32 c = color;
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", c.r, c.g, c.b, c.a);
        }

        /// <summary>
        /// A duration in milliseconds, digital ("1:02:03", "02:03") or in parts ("1d 2h", "5m 3s").
        /// In parts it shows the two largest non-zero ones, or all with allParts; without
        /// withSeconds the seconds show only under a minute.
        /// </summary>
        public static string MsToFormatedString(this long ms, bool digital = true, bool withSeconds = true, bool allParts = false)
        {
            var span = TimeSpan.FromMilliseconds(Math.Max(0, ms));
            if (digital)
            {
                var hours = (int)span.TotalHours;
                return hours > 0
                    ? string.Format("{0}:{1:00}:{2:00}", hours, span.Minutes, span.Seconds)
                    : string.Format("{0:00}:{1:00}", span.Minutes, span.Seconds);
            }
            var parts = new List<string>();
            AddPart(parts, span.Days, "time_days_short", "d");
            AddPart(parts, span.Hours, "time_hours_short", "h");
            AddPart(parts, span.Minutes, "time_minutes_short", "m");
            if (withSeconds || span.TotalMinutes < 1)
                AddPart(parts, span.Seconds, "time_seconds_short", "s");
            if (parts.Count == 0)
                parts.Add("0" + Unit("time_seconds_short", "s"));
            if (!allParts && parts.Count > 2)
                parts.RemoveRange(2, parts.Count - 2);
            return string.Join(" ", parts.ToArray());
        }

        public static string MsToFormatedString(this int ms, bool digital = true, bool withSeconds = true, bool allParts = false)
        {
            return MsToFormatedString((long)ms, digital, withSeconds, allParts);
        }

        /// <summary>
        /// The shared logic keeps times as doubles of whole milliseconds.
        /// </summary>
        public static string MsToFormatedString(this double ms, bool digital = true, bool withSeconds = true, bool allParts = false)
        {
            return MsToFormatedString((long)ms, digital, withSeconds, allParts);
        }

        public static string MsToFormatedStringShort(double ms)
        {
            return MsToFormatedStringShort((long)ms);
        }

        /// <summary>
        /// The largest non-zero part only: "3d", "5h", "12m", "40s".
        /// </summary>
        public static string MsToFormatedStringShort(long ms)
        {
            var full = MsToFormatedString(ms, false, true, false);
            var space = full.IndexOf(' ');
            return space < 0 ? full : full.Substring(0, space);
        }

        private static void AddPart(List<string> parts, int value, string key, string fallback)
        {
            if (value > 0)
                parts.Add(value + Unit(key, fallback));
        }

        private static string Unit(string key, string fallback)
        {
            return Locale.ContainsKey(key) ? Locale.TryGet(key) : fallback;
        }

        /// <summary>
        /// Drops the strings of the current language, before another set is added; the languages
        /// and the current one stay.
        /// </summary>
        public static void UnloadLocales()
        {
            var supported = Locale.Supported.ToList();
            var current = Locale.Current;
            Locale.Uninit();
            Locale.SetSupported(supported);
            if (current != null)
                Locale.SetCurrent(current.Shortcut, null);
        }

        public static Vector3 Vector2ToVector3(this Vector2 point)
        {
            return new Vector3(point.x, 0f, point.y);
        }

        public static Vector2 Vector3ToVector2(this Vector3 point)
        {
            return new Vector2(point.x, point.z);
        }

        public static Vector2 VectorToVector2(Vector vector)
        {
            return new Vector2(vector.x, vector.y);
        }
    }
}
