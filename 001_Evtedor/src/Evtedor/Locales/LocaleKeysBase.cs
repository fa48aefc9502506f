/*
 * Defines LocaleString, a serializable struct that stores only a localization key and asks Locale
 * for text on every read. A value created before a locale loads, or kept across a locale change,
 * still resolves against the current one. LocaleKeysBase has no members.
 */
using System;
using Elravan.Locale;

namespace Evtedor.Locales
{
    public class LocaleKeysBase
    {
    }

    [Serializable]
    public struct LocaleString
    {
        private readonly string _key;

        public LocaleString(string key)
        {
            _key = key;
        }

        public string Key
        {
            get { return _key; }
        }

        public string Value
        {
            get { return Elravan.Locale.Locale.TryGet(_key); }
        }

        [JetBrains.Annotations.Pure]
        public string GetValueWithArgs(params object[] args)
        {
            return Elravan.Locale.Locale.TryGet(_key, args);
        }
        
        [JetBrains.Annotations.Pure]
        public string GetPluralForm(int count, string suffix = "")
        {
            return Elravan.Locale.Locale.GetPluralForm(_key, suffix, count);
        }
    }
}
