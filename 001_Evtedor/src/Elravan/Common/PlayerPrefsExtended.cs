/*
 * Stores booleans as the ints 1 and 0. Every setter writes to disk only when save is true;
 * otherwise the value waits for PlayerPrefs' own later save.
 */
using UnityEngine;

namespace Elravan.Common
{
    /// <summary>
    /// PlayerPrefs with booleans, and with an optional save straight after the write.
    /// </summary>
    public static class PlayerPrefsExtended
    {
        public static bool GetBool(string key, bool defaultValue = false)
        {
            // Any nonzero int reads as true; a missing key returns defaultValue, passed through as
            // 1 or 0.
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
        }

        public static void SetBool(string key, bool value, bool save = false)
        {
            SetInt(key, value ? 1 : 0, save);
        }

        public static void SetInt(string key, int value, bool save = false)
        {
            PlayerPrefs.SetInt(key, value);
            Save(save);
        }

        public static void SetString(string key, string value, bool save = false)
        {
            PlayerPrefs.SetString(key, value);
            Save(save);
        }

        private static void Save(bool save)
        {
            if (save)
            {
                PlayerPrefs.Save();
            }
        }
    }
}
