/*
 * Maps each key to a list of values and creates the list on the first Add for that key; duplicate
 * values under one key are kept. Reading a missing key yields an empty sequence instead of
 * throwing. Count counts keys rather than values, and Values flattens every list into one
 * sequence.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class MultiDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, List<TValue>>>
{
    private readonly Dictionary<TKey, List<TValue>> _dictionary = new Dictionary<TKey, List<TValue>>();

    public void Add(TKey key, TValue value)
    {
        List<TValue> list;
        if (!_dictionary.TryGetValue(key, out list))
        {
            list = new List<TValue>();
            _dictionary.Add(key, list);
        }

        list.Add(value);
    }

    public bool ContainsKey(TKey key)
    {
        return _dictionary.ContainsKey(key);
    }

    /// <summary>
    /// The key must be present, or the dictionary indexer throws KeyNotFoundException. Only the
    /// first equal value is removed, and an emptied list stays under its key, so ContainsKey
    /// remains true.
    /// </summary>
    public bool Remove(TKey key, TValue value)
    {
        return _dictionary[key].Remove(value);
    }

    public bool Remove(TKey key)
    {
        return _dictionary.Remove(key);
    }

    public IEnumerable<TValue> this[TKey key]
    {
        get
        {
            return _dictionary.ContainsKey(key)
                ? _dictionary[key]
                : Enumerable.Empty<TValue>();
        }
    }

    public ICollection<TKey> Keys
    {
        get { return _dictionary.Keys; }
    }

    public IEnumerable<TValue> Values
    {
        get { return _dictionary.Values.SelectMany(p => p); }
    }

    public int Count
    {
        get { return _dictionary.Count; }
    }

    public void Clear()
    {
        _dictionary.Clear();
    }

    public IEnumerator<KeyValuePair<TKey, List<TValue>>> GetEnumerator()
    {
        return _dictionary.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return _dictionary.GetEnumerator();
    }
}
