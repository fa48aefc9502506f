using System.Collections.Generic;
using System.Reflection;
using JsonFx.Json;

namespace Assets.Scripts.Evtedor.Statistic.Events
{
    /// <summary>
    /// A config filled in layers: each AppendConfig writes the keys it holds over the members of T
    /// named by them ([JsonName], else the member name; [JsonIgnore] members are skipped), leaves
    /// the rest as they were, then lets T rebuild what depends on them in ApplyData.
    /// </summary>
    public abstract class ConfigBase<T> where T : ConfigBase<T>
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly MethodInfo CoerceType = typeof(JsonReader).GetMethod("CoerceType");

        protected abstract void ApplyData();

        public void AppendConfig(string json)
        {
            AppendConfig(JsonReader.Deserialize<Dictionary<string, object>>(json));
        }

        public void AppendConfig(Dictionary<string, object> data)
        {
            foreach (var member in typeof(T).GetMembers(Members))
            {
                var property = member as PropertyInfo;
                var field = member as FieldInfo;
                if ((property == null || property.GetSetMethod(true) == null) && field == null || member.IsDefined(typeof(JsonIgnoreAttribute)))
                    continue;

                var name = member.GetCustomAttribute<JsonNameAttribute>();
                object value;
                if (!data.TryGetValue(name != null ? name.Name : member.Name, out value))
                    continue;

                var type = property != null ? property.PropertyType : field.FieldType;
                value = CoerceType.MakeGenericMethod(type).Invoke(null, new[] { value });
                if (property != null)
                    property.SetValue(this, value);
                else
                    field.SetValue(this, value);
            }
            ApplyData();
        }
    }
}
