namespace Elravan.Social
{
	/// <summary>
	/// Where an account or a friend list comes from. The upper-case and older names stand for the
	/// same platforms.
	/// </summary>
	public enum SocialPlatform
	{
		Device,
		ElravanUDID,
		Internal,
		InApp,
		Facebook,
		Google,
		GameCenter,
		VK,
		Win,
		LiveNetworks,
		GooglePlayFriends,
		GameCenterFriends,
		GameCircleFriends,

		FACEBOOK = Facebook,
		GOOGLE = Google,
		GooglePlay = Google,
		GooglePlayGames = Google,
		GAMECENTER = GameCenter,
		GAME_CENTER = GameCenter
	}
}
