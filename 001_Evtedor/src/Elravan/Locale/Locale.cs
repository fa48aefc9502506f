using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Elravan.Log;
using Evtedor.Locales;

namespace Elravan.Locale
{
    /// <summary>
    /// The strings of the current language, by key. A key without a string reads as the key
    /// itself.
    /// </summary>
    public static class Locale
    {
        private static readonly Dictionary<string, string> _strings = new Dictionary<string, string>();
        private static List<LocaleInfo> _supported = new List<LocaleInfo>();

        public static LocaleInfo Current { get; private set; }

        public static IEnumerable<LocaleInfo> Supported { get { return _supported; } }

        /// <summary>
        /// Applied to every string of a right-to-left language; null leaves them as they are.
        /// </summary>
        public static IRtlTextFixer RtlFixer { get; set; }

        /// <summary>
        /// True once strings have been added, until Uninit.
        /// </summary>
        public static bool IsInited { get; private set; }

        public static void SetSupported(IEnumerable<LocaleInfo> supported)
        {
            _supported = supported.ToList();
        }

        /// <summary>
        /// Takes the supported language with the shortcut, else the one with the default
        /// shortcut, else the first supported.
        /// </summary>
        public static void SetCurrent(string shortcut, string defaultShortcut)
        {
            Current = _supported.FirstOrDefault(l => l.Shortcut == shortcut)
                ?? _supported.FirstOrDefault(l => l.Shortcut == defaultShortcut)
                ?? _supported.FirstOrDefault();
        }

        /// <summary>
        /// Later strings replace earlier ones with the same key.
        /// </summary>
        public static void AddStrings(Dictionary<string, string> strings)
        {
            foreach (var pair in strings)
            {
                _strings[pair.Key] = pair.Value;
            }
            IsInited = true;
        }

        public static bool ContainsKey(string key)
        {
            return key != null && _strings.ContainsKey(key);
        }

        /// <summary>
        /// Fills the {0}, {1}... of the string with the arguments; without arguments the string is
        /// returned as it is.
        /// </summary>
        public static string TryGet(string key, params object[] args)
        {
            string text;
            if (key == null || !_strings.TryGetValue(key, out text))
            {
                return key;
            }

            if (args != null && args.Length > 0)
            {
                try
                {
                    text = string.Format(CultureInfo.InvariantCulture, text, args);
                }
                catch (FormatException)
                {
                    Tracer.LogError("Wrong format of locale string " + key + ": " + text, TagType.Locale);
                }
            }

            return Current != null && Current.RTL && RtlFixer != null ? RtlFixer.Fix(text) : text;
        }

        /// <summary>
        /// The string of key + suffix + "_" + the plural category of count in the current language
        /// (one, few, many, other), with the count as its argument. Missing categories fall back to
        /// "other", then to key + suffix.
        /// </summary>
        public static string GetPluralForm(string key, string suffix, int count)
        {
            var baseKey = key + suffix;
            var form = baseKey + "_" + PluralCategory(count);
            if (!ContainsKey(form))
            {
                form = ContainsKey(baseKey + "_other") ? baseKey + "_other" : baseKey;
            }
            return TryGet(form, count);
        }

        public static void Uninit()
        {
            _strings.Clear();
            _supported = new List<LocaleInfo>();
            Current = null;
            IsInited = false;
        }

        /// <summary>
        /// East Slavic rules for ru, uk and be; one and other for the rest.
        /// </summary>
        private static string PluralCategory(int count)
        {
            var n = Math.Abs(count);
            var shortcut = Current != null ? Current.Shortcut : null;
            if (shortcut == "ru" || shortcut == "uk" || shortcut == "be")
            {
                if (n % 10 == 1 && n % 100 != 11)
                {
                    return "one";
                }
                return n % 10 >= 2 && n % 10 <= 4 && (n % 100 < 12 || n % 100 > 14) ? "few" : "many";
            }
            return n == 1 ? "one" : "other";
        }
    }
}
