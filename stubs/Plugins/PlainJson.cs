// Helper of the stand-ins in this assembly (not a stand-in itself): reads JSON text through
// Newtonsoft.Json into plain .NET values, the way the JsonFx and MiniJSON stand-ins hand them out.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Plugins
{
    internal static class PlainJson
    {
        /// <summary>
        /// Strings stay strings: dates are not turned into DateTime.
        /// </summary>
        internal static JToken Parse(string json)
        {
            using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
            {
                return JToken.ReadFrom(reader);
            }
        }

        /// <summary>
        /// Objects become Dictionary&lt;string, object&gt;. JsonFx shapes: arrays become arrays typed by
        /// their elements when all share one type (else object[]), whole numbers int (long when
        /// larger). MiniJSON shapes: arrays become List&lt;object&gt;, whole numbers long.
        /// </summary>
        internal static object ToPlain(JToken token, bool jsonFx)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    var members = new Dictionary<string, object>();
                    foreach (var member in (JObject)token)
                        members[member.Key] = ToPlain(member.Value, jsonFx);
                    return members;
                case JTokenType.Array:
                    var items = token.Select(item => ToPlain(item, jsonFx)).ToList();
                    return jsonFx ? TypedArray(items) : items;
                case JTokenType.Integer:
                    var number = (long)token;
                    return jsonFx && number >= int.MinValue && number <= int.MaxValue ? (object)(int)number : number;
                default:
                    return ((JValue)token).Value;
            }
        }

        private static System.Array TypedArray(List<object> items)
        {
            var type = items.Count > 0 && items.All(item => item != null && item.GetType() == items[0].GetType())
                ? items[0].GetType()
                : typeof(object);
            var array = System.Array.CreateInstance(type, items.Count);
            for (int i = 0; i < items.Count; i++)
                array.SetValue(items[i], i);
            return array;
        }
    }
}
