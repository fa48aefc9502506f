// Stand-in for JsonFx.Json (JsonReader, JsonWriter, JsonWriterSettings, JsonName, JsonIgnore): the
// reading and writing is handed on to Newtonsoft.Json. [JsonName] names a member in the JSON,
// [JsonIgnore] leaves it out, members are filled through non-public setters too, enums are written
// by name, and values read into object come back in JsonFx's shapes: objects as
// Dictionary<string, object>, arrays as arrays typed by their elements (object[] when mixed), whole
// numbers as int (long when larger).
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Plugins;
using NJ = Newtonsoft.Json;

namespace JsonFx.Json
{
    [AttributeUsage(AttributeTargets.All)]
    public class JsonNameAttribute : Attribute
    {
        public JsonNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class JsonIgnoreAttribute : Attribute
    {
    }

    public class JsonWriterSettings
    {
        public bool PrettyPrint { get; set; }
    }

    public class JsonReader
    {
        private readonly string _input;

        public JsonReader(string input)
        {
            _input = input;
        }

        public T Deserialize<T>()
        {
            return Deserialize<T>(_input);
        }

        public static T Deserialize<T>(string value)
        {
            using (var reader = new NJ.JsonTextReader(new StringReader(value)))
            {
                return JsonFxRules.Serializer(false).Deserialize<T>(reader);
            }
        }

        public static object Deserialize(string value)
        {
            return Deserialize<object>(value);
        }

        /// <summary>
        /// Turns a value read untyped (dictionaries, arrays, numbers) into T.
        /// </summary>
        public static T CoerceType<T>(object value)
        {
            if (value == null)
                return default(T);
            var serializer = JsonFxRules.Serializer(false);
            return JToken.FromObject(value, serializer).ToObject<T>(serializer);
        }
    }

    public class JsonWriter : IDisposable
    {
        private readonly TextWriter _output;
        private readonly bool _prettyPrint;

        public JsonWriter(StringBuilder output, JsonWriterSettings settings)
        {
            _output = new StringWriter(output);
            _prettyPrint = settings.PrettyPrint;
        }

        public void Write(object value)
        {
            JsonFxRules.Serializer(_prettyPrint).Serialize(_output, value);
        }

        public void Dispose()
        {
            _output.Dispose();
        }

        public static string Serialize(object value)
        {
            var output = new StringBuilder();
            using (var writer = new JsonWriter(output, new JsonWriterSettings()))
            {
                writer.Write(value);
            }
            return output.ToString();
        }
    }

    internal class JsonFxRules : DefaultContractResolver
    {
        private static readonly JsonFxRules _rules = new JsonFxRules();

        internal static NJ.JsonSerializer Serializer(bool prettyPrint)
        {
            var serializer = new NJ.JsonSerializer
            {
                ContractResolver = _rules,
                DateParseHandling = NJ.DateParseHandling.None,
                Formatting = prettyPrint ? NJ.Formatting.Indented : NJ.Formatting.None,
            };
            serializer.Converters.Add(new StringEnumConverter());
            serializer.Converters.Add(new PlainValues());
            return serializer;
        }

        protected override JsonProperty CreateProperty(MemberInfo member, NJ.MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            var name = member.GetCustomAttribute<JsonNameAttribute>();
            if (name != null)
                property.PropertyName = name.Name;
            property.Ignored |= member.IsDefined(typeof(JsonIgnoreAttribute));
            property.Writable |= member is PropertyInfo info && info.GetSetMethod(true) != null;
            return property;
        }

        /// <summary>
        /// Reads what a member, dictionary or array typed object holds.
        /// </summary>
        private class PlainValues : NJ.JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return objectType == typeof(object);
            }

            public override bool CanWrite
            {
                get { return false; }
            }

            public override object ReadJson(NJ.JsonReader reader, Type objectType, object existingValue, NJ.JsonSerializer serializer)
            {
                return PlainJson.ToPlain(JToken.Load(reader), true);
            }

            public override void WriteJson(NJ.JsonWriter writer, object value, NJ.JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }
    }
}
