/*
 * Loads terms-of-use texts for one locale from a JSON resource that maps each locale to key–text
 * pairs, and returns the text for a key.
 */
using System.Collections.Generic;

using UnityEngine;

using JsonFx.Json;

namespace Evtedor.Gui.Controllers.TermsOfUse
{
    public class TermsOfUseLocales
    {
        private readonly Dictionary<string, string> _locales;

        private const string LocalesPath = "Gui/Terms/termsLocales";
        private const string DefaultLocale = "en";

        public TermsOfUseLocales(string locale)
        {
            var localesTextAsset = Resources.Load<TextAsset>(LocalesPath);
            var allLocales = JsonReader.Deserialize<Dictionary<string, Dictionary<string, string>>>(localesTextAsset.text);
            Resources.UnloadAsset(localesTextAsset);

            // A null, empty or unknown locale falls back to "en". If even that locale is missing,
            // an error is logged and every lookup returns its own key.
            locale = !string.IsNullOrEmpty(locale) && allLocales.ContainsKey(locale) ? locale : DefaultLocale;

            if (!allLocales.ContainsKey(locale))
            {
                Debug.LogError(string.Format("Can't load locale {0} for terms of use!", locale));
                _locales = new Dictionary<string, string>();
                return;
            }

            _locales = allLocales[locale];
        }

        public string Get(string key)
        {
            // A missing key returns the key itself, so callers always get a non-null string for a
            // non-null key.
            return _locales.ContainsKey(key) ? _locales[key] : key;
        }
    }
}
