/*
 * Stores player settings and small saved states in Unity PlayerPrefs, each under its own fixed
 * key, behind static properties. Getters read straight from UnityEngine.PlayerPrefs, and setters
 * write through PlayerPrefsExtended. Values PlayerPrefs cannot hold directly are converted on the
 * way in and out: a long becomes a decimal string, and dictionaries become JSON with their keys
 * written as strings.
 */
using JsonFx.Json;
using Elravan.Audio;
using Elravan.Log;
using Elravan.Common;
using Evtedor.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Evtedor.Audio;

namespace Evtedor.Utils
{
    static class Preferences
    {
        private const String _rateShowTimesKey = "rateShowTimes";
        private const String _rateShowLastTime = "lastRateShow";
        private const String _muteStatuses = "muteStatuses";
        private const String _locale = "locale";
        private const String _secondTimeLoading = "secondTimeLoading";
        private const String _localHeroesData = "localHeroesData";
        private const String _marketData = "MarketManager";

        /// <summary>
        /// How many times the rate prompt has been shown; reads 0 when the key was never written.
        /// </summary>
        public static Int32 RateUsShowTimes
        {
            get { return UnityEngine.PlayerPrefs.GetInt(_rateShowTimesKey, 0); }
            set { PlayerPrefsExtended.SetInt(_rateShowTimesKey, value, true); }
        }

        /// <summary>
        /// PlayerPrefs has no 64-bit setter, so the value is kept as a decimal string. A missing or
        /// unparsable string reads as 0, because TryParse sets result to 0 when it fails.
        /// </summary>
        public static Int64 LastRateUsShowTime
        {
            get
            {
                var result = 0L;
                Int64.TryParse(UnityEngine.PlayerPrefs.GetString(_rateShowLastTime, String.Empty), out result);
                return result;
            }
            set { PlayerPrefsExtended.SetString(_rateShowLastTime, value.ToString(), true); }
        }

        /// <summary>
        /// Enum keys and values are stored as their integer codes in a JSON object whose keys are
        /// strings, for example {"2":1}. Empty data, or any failure while parsing the JSON or a
        /// key, is logged and returns an empty dictionary rather than throwing.
        /// </summary>
        public static Dictionary<AudioTags, MuteStatus> MuteStatuses
        {
            get
            {
                var result = new Dictionary<AudioTags, MuteStatus>();
                var stringData = UnityEngine.PlayerPrefs.GetString(_muteStatuses);
                if (!String.IsNullOrEmpty(stringData))
                {
                    try
                    {
                        var parsedMap = JsonReader.Deserialize<Dictionary<String, Int32>>(stringData);
                        result = parsedMap.ToDictionary(s => (AudioTags) Int32.Parse(s.Key), s => (MuteStatus) s.Value);
                    }
                    catch (Exception)
                    {
                        Tracer.LogError("Can't parse muteStatuses property,\nstringData: " + stringData, TagType.ALL);
                    }
                }
                return result;
            }
            set
            {
                // Casts both enums to Int32 so the JSON holds numbers, which the getter parses
                // back.
                var map = value.ToDictionary(status => (Int32) status.Key, status => (Int32) status.Value);
                PlayerPrefsExtended.SetString(_muteStatuses, JsonWriter.Serialize(map), true);
            }
        }

        public static String Locale
        {
            get { return UnityEngine.PlayerPrefs.GetString(_locale); }
            set { PlayerPrefsExtended.SetString(_locale, value, true); }
        }
        
        /// <summary>
        /// A key that was never written reads as 0 from GetInt, so a fresh install counts as the
        /// first session. The setter stores the inverse flag.
        /// </summary>
        public static Boolean IsFirstSession
        {
            get { return UnityEngine.PlayerPrefs.GetInt(_secondTimeLoading) == 0; }
            set { PlayerPrefsExtended.SetBool(_secondTimeLoading, !value, true); }
        }

        /// <summary>
        /// Returns null, not an empty dictionary, when nothing has been saved. JSON object keys
        /// arrive as strings and are parsed back to Int32. This getter has no catch, so malformed
        /// JSON or a non-numeric key throws to the caller.
        /// </summary>
        public static Dictionary<Int32, HeroModel.HeroLocalData> LocalHeroesData
        {
            get
            {
                var stringData = UnityEngine.PlayerPrefs.GetString(_localHeroesData);
                Dictionary<String, HeroModel.HeroLocalData> dictionaryStr = null;
                Dictionary<Int32, HeroModel.HeroLocalData> dictionaryInt = null;
                if (!String.IsNullOrEmpty(stringData))
                {
                    dictionaryStr = JsonReader.Deserialize<Dictionary<String, HeroModel.HeroLocalData>>(stringData);

                    dictionaryInt = new Dictionary<Int32, HeroModel.HeroLocalData>();
                    foreach (var item in dictionaryStr)
                    {
                        dictionaryInt.Add(Int32.Parse(item.Key), item.Value);
                    }
                }
                return dictionaryInt;
            }
            set
            {
                PlayerPrefsExtended.SetString(_localHeroesData, JsonWriter.Serialize(value), true);
            }
        }

        public static String MarketData
        {
            get { return UnityEngine.PlayerPrefs.GetString(_marketData); }
            set { PlayerPrefsExtended.SetString(_marketData, value, true); }
        }
    }
}
