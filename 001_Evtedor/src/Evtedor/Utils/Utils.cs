/*
 * Static helpers shared by views: dictionary and array lookups with fallbacks, localized counter
 * and tooltip text, random delays, a clan-war stage timer, and parsing of URI query strings.
 */
using System.Collections.Generic;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using UnityEngine.UI;
using System;
using System.Text.RegularExpressions;
using System.Text;
using Evtedor.Views;
using Elravan.Locale;
using lanvetor.evtedor.clanData;
using System.Linq;


namespace Evtedor.Utils {
    public static class Utils {
        /// <summary>
        /// Returns default(T) for a missing key (null for reference types, 0 for numbers) instead
        /// of throwing.
        /// </summary>
        public static T Get<K, T> (this Dictionary<K, T> dictionary, K key) {
            T result;
            if (dictionary.TryGetValue (key, out result)) {
                return result;
            }
            return default(T);
        }

        /// <summary>
        /// Clamps only at the upper end: index 5 on a 3-element array returns element 2.
        /// </summary>
        public static T GetByIndexOrLast<T>(this T[] collection, Int32 index) {
            return collection[index < collection.Length ? index : collection.Length - 1];
        }

        /// <summary>
        /// Fills each counter as "count/limit" using the localized current_max_format pattern. Each
        /// market type is looked up by its enum name as a string.
        /// </summary>
        public static void SetupTransientMapItemsCounters(Text defenseCounter, Text attackCounter, Text buffCounter, ISharedLogic logic, IDataCenter dataCenter) {
            var pattern = Locale.TryGet("current_max_format");

            SetupTransientMapItemsCounter(MarketType.GuerillaDefense, defenseCounter, logic, dataCenter, pattern);
            SetupTransientMapItemsCounter(MarketType.GuerillaSupport, attackCounter, logic, dataCenter, pattern);
            SetupTransientMapItemsCounter(MarketType.GuerillaTemporaryBuff, buffCounter, logic, dataCenter, pattern);
        }

        private static void SetupTransientMapItemsCounter(MarketType type, Text text, ISharedLogic logic, IDataCenter dataCenter, String pattern) {
            var typeString = type.ToString();
            var itemLimit = logic.Queries.GetMarketTypeLimit(typeString);
            var itemCount = dataCenter.MapModel.GetMapItemsCountByMarketType(typeString);
            text.text = String.Format(pattern, itemCount, itemLimit);
        }

        /// <summary>
        /// Next 12, current 10 gives arguments (10, "+", 2). Next 7 gives (10, "-", 3). An equal
        /// pair returns only the current value.
        /// </summary>
        public static String GetTooltipValueStringWithDelta(Int32 valueNext, Int32 valueCurrent) {
            var delta = valueNext - valueCurrent;
            if (delta == 0) {
                return valueCurrent.ToString();
            }
            return Locale.TryGet("tooltip_value_string_with_delta", valueCurrent, delta >= 0 ? "+" : "-", Math.Abs(delta));
        }

        public static String StripSurrogateSymbols(String input) {
            // \p{Cs} matches UTF-16 surrogate code units, so characters outside the Basic
            // Multilingual Plane, such as emoji, are removed whole.
            return Regex.Replace(input, @"\p{Cs}", String.Empty);
        }

        /// <summary>
        /// The seed is the current millisecond, so calls within the same millisecond return the
        /// same value. The result lies in [min, max) whatever the order of the arguments.
        /// </summary>
        public static Double GetRandomTime(Double timeA, Double timeB) {
            var randSeed = new System.Random(DateTime.Now.Millisecond);
            var percent = randSeed.NextDouble();
            var min = Math.Min(timeA, timeB);
            var max = Math.Max(timeA, timeB);
            return min + (max - min) * percent;
        }

        /// <summary>
        /// Raises both bounds to at least minTime: (1, 5, 3) draws from 3 to 5.
        /// </summary>
        public static Double GetRandomTime(Double timeA, Double timeB, Double minTime) {
            return GetRandomTime(Math.Max(timeA, minTime), Math.Max(timeB, minTime));
        }

        public static void SetClanWarStageEndTimer(ISharedLogic logic, TimeProgressBar remainingTimeProgress, string format) {
            if (logic.Clan == null || logic.Clan.war == null) {
                return;
            }
            // The progress bar takes elapsed time, computed as stage duration minus time left.
            // With a duration of 100 and 30 left, it starts ticking at 70 of 100.
            var remainingTime = logic.Clan.war.stage.endTime - logic.TimeProvider.GetTime();
            var currentStage = logic.Clan.war.stage;
            var maxTime = logic.Defs.clanWar.stageDurations[currentStage.id];
            remainingTimeProgress.gameObject.SetActive(true);
            remainingTimeProgress.SetFormat(Locale.TryGet(format));
            remainingTimeProgress.StartTick(maxTime, maxTime - remainingTime);
        }

        /// <summary>
        /// Returns the parameters from query string in key, value format.
        /// </summary>
        /// <remarks>
        /// uri = file://test.html?connect_num=_1_33&click_id=_1_33&extra_param=_2_522?&tid=XXXXXXXXXXX&#_
        /// returns: 
        ///     connect_num => _1_33
        ///     click_id => _1_33
        ///     extra_param => _2_522
        ///     tid => XXXXXXXXXXX
        /// </remarks>
        public static Dictionary<string, string> ParseURI(string uri)
        {
            var ret = new Dictionary<string, string>();

            try {
                // With no '?', IndexOf returns -1, so the whole string is treated as the query.
                // Everything after '#' is dropped.
                var content = uri.Substring(uri.IndexOf('?') + 1).Split('#')[0];
                string[] keyValuePairs = content.Split('&');
                foreach (string kvpString in keyValuePairs) {
                    string[] kvp = kvpString.Split('=');
                    // A later duplicate key overwrites an earlier one. A pair without '=' throws,
                    // and the catch stops parsing, keeping the pairs already read.
                    ret[kvp[0].RemoveSpecialCharacters()] = kvp[1].RemoveSpecialCharacters();
                }
            } catch (Exception) //query part may not contain both key/value pair
            {
            }

            return ret;
        }

        /// <summary>
        /// Returns a string containing only letters, numbers, dots and underscores. 
        /// </summary>
        public static string RemoveSpecialCharacters(this string str)
        {
            var sb = new StringBuilder();
            foreach (char c in str) {
                // Only ASCII letters and digits pass, so accented or other non-ASCII letters are
                // dropped.
                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '_') {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
