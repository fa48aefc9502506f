/*
 * Chooses the supported languages and the current locale, then loads that locale's string table
 * into Locale. The parameterless Start seeds the list with the device system language. The
 * overload also serves later language switches. On the first load a saved locale preference
 * overrides the list, and the default-language resource is the fallback when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using Elravan.Locale;
using Elravan.Utils;
using Evtedor.Configuration;
using Evtedor.Locales;
using UnityEngine;

namespace Evtedor.Initialization.Tasks
{
	public class InitLocalesTask : ILoadingTask
	{
		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }

		#region ILoadingTask implementation
		
		public string ErrorCode
		{
			get { return "ILT"; }
		}		
		public int Weight
		{
			get { return 1; }
		}

		public float Progress
		{
			get { return -1; }
		}

		public string LoadingText
		{
			get { return null; }
		}

		public bool SendLoadingEvent { get; private set; }

		public string ErrorMsg { get; private set; }

		#endregion

		/// <summary>
		/// Reads the single name under the key defaultLanguage from the Locales/defaultLanguages
		/// JSON and wraps it in a one-item list.
		/// </summary>
		private List<string> GetDefaultSupportedLanguagesNames()
		{
			var txt = Resources.Load<TextAsset>("Locales/defaultLanguages").text;

			var reader = new JsonReader(txt);
			var defaultLangsInfo = reader.Deserialize<Dictionary<string, object>>();
			var defaultLanguage = new List<string> { defaultLangsInfo["defaultLanguage"] as string };
			return defaultLanguage;
		}

		public void Start()
		{
			Start (new List<string> { Application.systemLanguage.ToString () }, true);
		}

		public void Start (List<string> languagesNames, bool initialLoad = false)
		{
			var currLangShortcut = PlayerPrefs.GetString("locale", null);
			var allLangsAsset = (TextAsset) null;

			var supportedLanguagesNames = languagesNames;
			// On the first load a stored locale wins over the passed names. For example, a saved
			// de replaces the system language list.
			if (initialLoad && !string.IsNullOrEmpty(currLangShortcut))
			{
				supportedLanguagesNames = new List<string> {currLangShortcut};
			}
			
			Locale.RtlFixer = new ArabicFixerPro();
			allLangsAsset = Resources.Load<TextAsset>("Locales/languagesAll");

			var langsMetaInfo = JsonLanguageInfoParser.Parse(allLangsAsset.text, supportedLanguagesNames ?? GetDefaultSupportedLanguagesNames());

			// If parsing matched no language, the supported set is rebuilt from the default
			// language list instead.
			Locale.SetSupported(langsMetaInfo.Count > 0
					? langsMetaInfo
					: JsonLanguageInfoParser.Parse(allLangsAsset.text, GetDefaultSupportedLanguagesNames()));

			Resources.UnloadAsset(allLangsAsset);
			
			// On the first load with a match, the first matched language becomes current.
			// Otherwise the stored shortcut is used, with the build's default locale passed as the
			// second argument.
			if (initialLoad && langsMetaInfo.Count > 0)
			{
				Locale.SetCurrent(langsMetaInfo.First().Shortcut, Config.Instance.Build.DefaultLocale);
			}
			else
			{
				Locale.SetCurrent(currLangShortcut, Config.Instance.Build.DefaultLocale);
			}

			// сохраняем текущий язык
            if (currLangShortcut != Locale.Current.Shortcut && !initialLoad)
			{
				// Only switches made after startup are persisted; the initial load never writes
				// the preference, even if the current locale differs from it.
				PlayerPrefs.SetString("locale", Locale.Current.Shortcut);
				PlayerPrefs.Save();
			}

            Config.Instance.Lang = Locale.Current.Shortcut;

			// Falls back to the Locales/en table when no text asset exists for the current
			// shortcut.
			var localeTxt = Resources.Load<TextAsset>("Locales/" + Locale.Current.Shortcut);

			if (localeTxt == null)
			{
				localeTxt = Resources.Load<TextAsset>("Locales/en");
			}

			Locale.AddStrings(JsonReader.Deserialize<Dictionary<string, string>>(localeTxt.text));
			Resources.UnloadAsset(localeTxt);

			if (Complete != null)
				Complete(this);
		}

		public void Stop()
		{
            
		}
	}
}
