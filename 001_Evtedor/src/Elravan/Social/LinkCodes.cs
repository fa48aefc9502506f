namespace Elravan.Social
{
	/// <summary>
	/// The codes under which the server keeps an account's links to other platforms.
	/// </summary>
	public static class LinkCodes
	{
		public const string ODIN = "ODIN";

		public static string Get(SocialPlatform platform)
		{
			switch (platform)
			{
				case SocialPlatform.Facebook:
					return "FB";
				case SocialPlatform.Google:
					return "GP";
				case SocialPlatform.GameCenter:
					return "GC";
				case SocialPlatform.Device:
				case SocialPlatform.ElravanUDID:
					return ODIN;
				default:
					return platform.ToString().ToUpperInvariant();
			}
		}
	}
}
