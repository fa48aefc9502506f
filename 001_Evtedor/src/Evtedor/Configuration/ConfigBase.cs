using System.Collections.Generic;
using System.Reflection;
using JsonFx.Json;

namespace Evtedor.Configuration
{
	/// <summary>
	/// A config filled in layers: each AppendConfig overwrites the members named by the keys it
	/// holds (by their JsonName), keeps the others, and then lets the config rebuild what it
	/// derives from them.
	/// </summary>
	public abstract class ConfigBase<T> where T : ConfigBase<T>
	{
		public void AppendConfig(string json)
		{
			AppendConfig(JsonReader.Deserialize<Dictionary<string, object>>(json));
		}

		public void AppendConfig(Dictionary<string, object> values)
		{
			var coerce = typeof(JsonReader).GetMethod("CoerceType");
			foreach (var property in typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				var name = property.GetCustomAttribute<JsonNameAttribute>();
				object value;
				if (name != null && values.TryGetValue(name.Name, out value))
				{
					property.SetValue(this, coerce.MakeGenericMethod(property.PropertyType).Invoke(null, new[] { value }));
				}
			}
			ApplyData();
		}

		protected abstract void ApplyData();
	}
}
