/*
 * Attaches a free-form string to a type. GetInfoAttributeValues returns every such string on a
 * type, inherited ones included, and caches the array per type so reflection runs once per type.
 * Because ResourceAttribute derives from InfoAttribute, resource paths also appear in this list.
 */
using System;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;

namespace Evtedor
{
    public class InfoAttribute : Attribute
    {
        public string Info { get; private set; }

        public InfoAttribute(string info)
        {
            Info = info;
        }
    }

    public static class InfoAttributeHelper
    {
        private static Dictionary<Type, string[]> _cache = new Dictionary<Type, string[]>();

        public static string[] GetInfoAttributeValues(this Type target)
        {
            if (_cache.ContainsKey(target))
            {
                return _cache[target];
            }
            var info = target
                    .GetCustomAttributes(typeof (InfoAttribute), true)
                    .Select(a => ((InfoAttribute) a).Info)
                    .ToArray();
            _cache[target] = info;
            return info;
        }
    }
}
