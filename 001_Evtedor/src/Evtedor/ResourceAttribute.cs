/*
 * Marks a class with one or more prefab paths, each with an integer condition that defaults to 0
 * when omitted; ViewFactory chooses among them by condition. GetResourceAttributeValues returns
 * all of them, inherited ones included, and caches the result per type after the first reflection
 * call.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Evtedor
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ResourceAttribute : InfoAttribute
    {
        public int Condition { get; private set; }

        public ResourceAttribute(string path) : base(path)
        {
        }

        public ResourceAttribute(string path, int condition) : base(path)
        {
            Condition = condition;
        }

        /// <summary>
        /// The path is stored as the base Info string, so this simply returns it.
        /// </summary>
        public string GetPrefabPath()
        {
            return Info;
        }
    }

    public static class ResourceAttrubuteHelper
    {
        private static Dictionary<Type, ResourceAttribute[]> _cache = new Dictionary<Type, ResourceAttribute[]>();

        public static ResourceAttribute[] GetResourceAttributeValues(this Type target)
        {
            if (_cache.ContainsKey(target))
            {
                return _cache[target];
            }
            var infos = target
                    .GetCustomAttributes(typeof (ResourceAttribute), true)
                    .Select(a => (ResourceAttribute) a).ToArray();
            _cache[target] = infos;
            return infos;
        }
    }
}
