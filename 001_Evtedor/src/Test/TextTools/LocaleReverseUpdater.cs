/*
 * Reads Locale's private static _strings dictionary by reflection and builds a LocaleProvider from
 * it. Start overlays keys on the current texts and starts a coroutine that adds overlays for new
 * texts every second; OnDestroy stops that coroutine and removes the overlays.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Reflection;
using Evtedor;

namespace Test.TextTools
{
	class LocaleReverseUpdater : MonoBehaviour
	{
		private LocaleProvider _localeProvider;

		void Start()
		{
			Type localeType = typeof (Locale);
			FieldInfo info = localeType.GetField("_strings", BindingFlags.NonPublic | BindingFlags.Static);

			var dict = info.GetValue(null) as Dictionary<string, string>;

			_localeProvider = new LocaleProvider(dict);
			_localeProvider.CreateDrawers();
			StartCoroutine(_localeProvider.UpdateReferences());
		}

		void OnDestroy()
		{
			StopAllCoroutines();
			if (_localeProvider != null)
			{
				_localeProvider.Clear();
			}
		}
	}
}
