using System;
using JsonFx.Json;

namespace Elravan.Network
{
	/// <summary>
	/// One named field of a request, sent in the query string or the form body.
	/// </summary>
	public interface IHttpField
	{
		string Name { get; }
		string Value { get; }
	}

	/// <summary>
	/// A field sent as plain text.
	/// </summary>
	public class HttpVariable : IHttpField
	{
		public HttpVariable(string name, object value)
		{
			Name = name;
			Value = value is bool ? ((bool) value ? "true" : "false") : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		public string Name { get; private set; }
		public string Value { get; private set; }
	}

	/// <summary>
	/// A field sent as JSON text, e.g. an array of ids.
	/// </summary>
	public class HttpJson : IHttpField
	{
		public HttpJson(string name, object value)
		{
			Name = name;
			Value = JsonWriter.Serialize(value);
		}

		public string Name { get; private set; }
		public string Value { get; private set; }
	}
}
