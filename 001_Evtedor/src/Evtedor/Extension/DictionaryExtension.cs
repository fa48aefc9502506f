using System.Collections.Generic;

namespace Evtedor.Extension
{
    public static class DictionaryExtension
    {
        /// <summary>
        /// Copies every pair of from into the dictionary; a key it already holds takes the value
        /// from from.
        /// </summary>
        public static void AddAllKVPFrom<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, IEnumerable<KeyValuePair<TKey, TValue>> from)
        {
            foreach (var pair in from)
            {
                dictionary[pair.Key] = pair.Value;
            }
        }
    }
}
