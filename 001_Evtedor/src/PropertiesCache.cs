/*
 * Caches Getter and Setter delegates in two levels, by Type and then by property name, with
 * TypePropertiesInfo holding the per-type dictionaries. Lookups return null on a miss. SetGetter
 * and SetSetter create the per-type entry on first use and overwrite an existing name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class TypePropertiesInfo
{
    public Dictionary<string, Getter> Getters = new Dictionary<string, Getter>();
    public Dictionary<string, Setter> Setters = new Dictionary<string, Setter>();
}

public class PropertiesCache
{
    Dictionary<Type, TypePropertiesInfo> _cache = new Dictionary<Type, TypePropertiesInfo>();

    public List<string> GetAllCachedGetters(Type type)
    {
        // ToList returns a copy of the keys, so callers may change it freely; an unknown type
        // yields an empty list.
        return _cache.ContainsKey(type) ? _cache[type].Getters.Keys.ToList() : new List<string>();
    }

    public List<string> GetAllCachedSetters(Type type)
    {
        return _cache.ContainsKey(type) ? _cache[type].Setters.Keys.ToList() : new List<string>();
    }

    public bool HasGetter(Type type, string property)
    {
        return _cache.ContainsKey(type) && _cache[type].Getters.ContainsKey(property);
    }

    public bool HasSetter(Type type, string property)
    {
        return _cache.ContainsKey(type) && _cache[type].Setters.ContainsKey(property);
    }

    public Getter GetGetter(Type type, string property)
    {
        // Checked first so a miss returns null instead of the indexers throwing
        // KeyNotFoundException.
        if (!HasGetter(type, property))
        {
            return null;
        }

        return _cache[type].Getters[property];
    }

    public Setter GetSetter(Type type, string property)
    {
        if (!HasSetter(type, property))
        {
            return null;
        }

        return _cache[type].Setters[property];
    }

    public void SetGetter(Type type, string property, Getter getter)
    {
        if (!_cache.ContainsKey(type))
        {
            _cache[type] = new TypePropertiesInfo();
        }

        _cache[type].Getters[property] = getter;
    }

    public void SetSetter(Type type, string property, Setter setter)
    {
        if (!_cache.ContainsKey(type))
        {
            _cache[type] = new TypePropertiesInfo();
        }

        _cache[type].Setters[property] = setter;
    }
}
