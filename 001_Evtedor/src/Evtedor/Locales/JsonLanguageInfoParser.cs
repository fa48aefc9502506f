using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using JsonFx.Json;

namespace Evtedor.Locales
{
	/// <summary>
	/// Reads the list of all known languages (a JSON array of language entries) and keeps those
	/// named, by name or by shortcut, in the order of the list.
	/// </summary>
	public static class JsonLanguageInfoParser
	{
		public static List<LocaleInfo> Parse(string json, List<string> languagesNames)
		{
			var all = JsonReader.Deserialize<LocaleInfo[]>(json) ?? new LocaleInfo[0];
			return all.Where(l => languagesNames.Contains(l.Name) || languagesNames.Contains(l.Shortcut)).ToList();
		}
	}
}
