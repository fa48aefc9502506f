// Stand-in for MiniJSON as the Facebook SDK (Facebook.MiniJSON) and the DeltaDNA SDK
// (DeltaDNA.MiniJSON) ship it: Json.Deserialize reads JSON text through Newtonsoft.Json into
// Dictionary<string, object>, List<object>, long, double, string, bool and null; text that is not
// JSON reads as null.
using Newtonsoft.Json;
using Plugins;

namespace Facebook.MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null)
                return null;
            try
            {
                return PlainJson.ToPlain(PlainJson.Parse(json), false);
            }
            catch (JsonReaderException)
            {
                return null;
            }
        }
    }
}

namespace DeltaDNA.MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            return Facebook.MiniJSON.Json.Deserialize(json);
        }
    }
}
