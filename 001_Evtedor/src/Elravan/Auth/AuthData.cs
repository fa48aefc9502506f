using System.Collections.Generic;
using JsonFx.Json;

namespace Elravan.Auth
{
	/// <summary>
	/// A game account: its id, the key that proves it, and its links (link code to the id on that
	/// platform).
	/// </summary>
	public class AuthData
	{
		public AuthData()
		{
			Links = new Dictionary<string, string>();
		}

		[JsonName("userId")]
		public string UserId { get; set; }

		[JsonName("authKey")]
		public string AuthKey { get; set; }

		[JsonName("links")]
		public Dictionary<string, string> Links { get; set; }

		public string GetLink(string linkCode)
		{
			string id;
			return Links != null && Links.TryGetValue(linkCode, out id) ? id : null;
		}
	}
}
