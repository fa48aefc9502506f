/*
 * Maps text shown on screen back to the localization keys that produced it, for a debug overlay.
 * The constructor inverts the key-to-text table: plain texts go into _locales keyed by their text,
 * and texts with placeholders such as {0} are split into literal parts held by LocKeyComparer
 * entries. GetLocaleKey tries an exact match first and then the comparers. CreateDrawers attaches
 * a TextDrawer to each scene Text not yet covered, UpdateReferences repeats this every second
 * while ShowLabels is on, and Clear removes the overlays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;
using Elravan.Locale;
using UnityEngine.UI;

namespace Evtedor
{
	public class LocaleProvider : ICheatLocaleProvider
	{
		private readonly List<TextDrawer> _drawers = new List<TextDrawer>();
		private readonly List<Text> _texts = new List<Text>();
		private readonly Dictionary<string, string> _locales = new Dictionary<string, string>();
		private readonly List<LocKeyComparer> _comparers = new List<LocKeyComparer>();

		private class LocKeyComparer : IEquatable<LocKeyComparer>
		{
			public string[] Parts;
			public string Key;

			public bool IsMatch(string str)
			{
				// Only checks that each literal part occurs somewhere in str; neither the order of
				// the parts nor what lies between them is checked.
				return Parts.All(p => str.Contains(p));
			}

			/// <summary>
			/// Equality compares Parts in order and ignores Key, so two keys whose texts have the
			/// same literal parts count as one entry.
			/// </summary>
			public bool Equals(LocKeyComparer other)
			{
				if (Parts.Length != other.Parts.Length)
				{
					return false;
				}

				for (int i = 0; i < Parts.Length; i++)
				{
					if (Parts[i] != other.Parts[i])
					{
						return false;
					}
				}

				return true;
			}

			public override bool Equals(object obj)
			{
				if (ReferenceEquals(null, obj))
				{
					return false;
				}
				if (ReferenceEquals(this, obj))
				{
					return true;
				}
				if (obj.GetType() != GetType())
				{
					return false;
				}
				return Equals((LocKeyComparer) obj);
			}

			public override int GetHashCode()
			{
				unchecked
				{
					int hash = 17;
					hash = hash * 31 + (Parts != null ? Parts.GetHashCode() : 0);
					hash = hash * 31 + (Key != null ? Key.GetHashCode() : 0);
					return hash;
				}
			}
		}

		public LocaleProvider(Dictionary<string, string> locales)
		{
			ShowLabels = false;
			Dictionary<string, string> invertLocales = new Dictionary<string, string>();
			Debug.Log("Make regexps");
			Regex rgx = new Regex("{\\d+(:0*#*)?}");
			foreach (KeyValuePair<string, string> pair in locales)
			{
				// A value that is only a placeholder has no literal text to match, so it is
				// skipped.
				if (pair.Value.Trim() == "{0}")
				{
					continue;
				}

				if (rgx.IsMatch(pair.Value))
				{
					LocKeyComparer comp = new LocKeyComparer
					{
						Parts = rgx.Split(pair.Value),
						Key = pair.Key
					};
					// Keys with identical parts share one comparer, and their keys are joined by
					// newlines; TextDrawer splits the key string on '\n' when it sizes its box.
					LocKeyComparer finded = _comparers.FirstOrDefault(e => e.Equals(comp));
					if (finded != null)
					{
						finded.Key += "\n" + comp.Key;
					}
					else
					{
						_comparers.Add(comp);
					}
				}
				else
				{
					// Several keys with the same plain text are kept under that text, joined by
					// newlines, after a warning.
					if (invertLocales.ContainsKey(pair.Value))
					{
						Debug.LogWarning(string.Format("Duplicated [{0}:{1}] == [{2}, {3}]",
						                               pair.Key, pair.Value, invertLocales[pair.Value], pair.Value));
						invertLocales[pair.Value] += "\n" + pair.Key;
						continue;
					}
					invertLocales.Add(pair.Value, pair.Key);
				}
			}
			_locales = invertLocales;
		}

		public bool ShowLabels
		{
			get;
			private set;
		}

		public void CreateDrawers()
		{
			ShowLabels = true;
			Text[] texts = Object.FindObjectsOfType<Text>();

			foreach (Text text in texts)
			{
				// Texts that already have an overlay are skipped, and so are the overlays
				// themselves, since TextDrawer derives from Text and would otherwise get overlays
				// of its own.
				if (_texts.Contains(text))
				{
					continue;
				}
				if (text is TextDrawer)
				{
					continue;
				}
				_drawers.Add(TextDrawer.AddToText(text, this));
				_texts.Add(text);
			}
		}

		public IEnumerator UpdateReferences()
		{
			// Runs until the coroutine is stopped; each pass waits one second and rescans only
			// while ShowLabels is true.
			while (true)
			{
				yield return new WaitForSeconds(1);

				if (ShowLabels)
				{
					CreateDrawers();
				}
			}
		}

		public string GetLocaleKey(string textText)
		{
			int number;
			// Text that parses as an integer is treated as a number rather than a localized string
			// and gets an empty key.
			if (int.TryParse(textText, out number))
			{
				return string.Empty;
			}
			string res;
			if (_locales.TryGetValue(textText, out res))
			{
				return res;
			}

			// Comparers are tried in the order they were added, and the first match wins; if none
			// matches, the result is "???".
			foreach (LocKeyComparer comparer in _comparers)
			{
				if (comparer.IsMatch(textText))
				{
					return comparer.Key;
				}
			}
			return "???";
		}

		public void Clear()
		{
			ShowLabels = false;
			// Drawers whose objects were already destroyed compare equal to null in Unity, so they
			// are dropped before Remove is called on the others.
			_drawers.RemoveAll(e => e == null);
			_texts.Clear();
			foreach (TextDrawer textDrawer in _drawers)
			{
				textDrawer.Remove();
			}
			_drawers.Clear();
		}
	}
}
