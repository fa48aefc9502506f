using JsonFx.Json;

namespace Elravan.Server.Result
{
	/// <summary>
	/// The register answer: the new user's id and key.
	/// </summary>
	public class AuthResult
	{
		[JsonName("userId")]
		public string UserId { get; set; }

		[JsonName("authKey")]
		public string AuthKey { get; set; }
	}
}
