namespace Elravan.Network
{
	/// <summary>
	/// The server and CDN addresses that Config builds. The second names are the ones some requests
	/// use for the same address.
	/// </summary>
	public enum UrlType
	{
		Core,
		Content,
		Init,
		Register,
		CreateLink,
		CheckLink,
		GetLinks,
		CheckAppVersion,
		PlayerInfo,
		PrivateInfo,
		RatingInfo,
		ContentManifest,
		AssetsManifest,
		Defs,
		Locale,
		Status,
		SwitchLocation,
		Update,
		Payments,
		LinkUsers,
		GetReplay,
		ClansList,
		ClansTop,
		ClanInfo,
		ServerCommand,
		NpcChainsTop,
		ClanLogs,
		ZdeskTicketFields,
		ChatClansTop,
		GetHhStatus,
		DeleteUserMessage,

		CDN = Content,
		Cdn = AssetsManifest,
		Bundles = ContentManifest,
		Defsets = Defs,
		Static = Locale,
		Rating = RatingInfo,
		Info = ClanInfo,
		ClanList = ClansList,
		GET_CLANS_TOP = ClansTop,
		NpcChainTop = NpcChainsTop,
		Evtedor = GetReplay,
		DELETE_PERSONAL_NOTIFICATION = DeleteUserMessage,
		ClanHhPoints = ChatClansTop,
		ClanHhPointsState = GetHhStatus
	}
}
