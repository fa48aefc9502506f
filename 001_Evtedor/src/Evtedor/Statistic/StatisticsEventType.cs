/*
 * Numeric codes for statistics events, followed by informer stages and an offer event handler
 * interface. Every code is explicit, so reordering members keeps their values, but changing a
 * number changes the code recorded for that event. Most codes are five-digit and grouped by range:
 * 300xx session and video offers, 302xx heroes, 303xx buildings, 304xx global map and battle,
 * 308xx clan, 402xx windows and links, and 900xx other events.
 */
namespace Evtedor.Statistic
{
	public enum StatisticsEventType
	{
		SessionFirstInit           = 30000 ,
		SessionFirstStart          = 30001 ,
		SessionInit                = 30002 ,
		SessionStart               = 30003 ,
		SessionEnd                 = 30004 ,
		SessionError               = 30005 ,
		LocationChange             = 30006 ,
		LoadingProgress            = 30007 ,
		VideoOffersSpawn           = 30008 ,
		VideoOfferAvailible        = 30009 ,
		VideoOfferWatchBegin       = 30010 ,
		VideoOfferWatchCancel      = 30011 ,
		VideoOfferWatchEnd         = 30012 ,
		/// <summary>
		/// The numbering jumps from 30012 to 30102, so the values are not contiguous and cannot be
		/// walked by incrementing.
		/// </summary>
		PurchaseDone               = 30102 ,
		HeroReveal                 = 30200 ,
		MedalReveal                = 30201 ,
		HeroUpgrade                = 30202 ,
		UserLevelup                = 30204 ,
		HeroPartReveal             = 30206 ,
		HeroStatus                 = 30207 ,
		HeroSpent                  = 30208 ,
		BuildingPurchase           = 30300 ,
		BuildingSpeedUp            = 30301 ,
		BuildingAbort              = 30302 ,
		BuildingUpgrade            = 30303 ,
		UpgradeSpeedUp             = 30305 ,
		UpgradeAbort               = 30306 ,
		GlobalMapOpened            = 30400 ,
		BattleStart                = 30402 ,
		BattleWon                  = 30403 ,
		BattleLose                 = 30404 ,
		HeroMineExposed            = 30408 ,
		TutorialStageStart         = 30409 ,
		TutorialStageDone          = 30500 ,
		ExplicitShared             = 30701 ,
		FacebookMerge              = 30704 ,
		/// <summary>
		/// The task codes 3601 to 3605 have four digits, unlike the five-digit codes around them,
		/// so they sort apart from the rest when ordered by value.
		/// </summary>
		TaskCompleted              = 3601 ,
		TaskSkipped                = 3602 ,
		ChestGained                = 3603 ,
		TaskQuestCompleted         = 3604 ,
		TaskStarted                = 3605 ,
		ClanCreated                = 30800 ,
		ClanJoin                   = 30801 ,
		ClanLeft                   = 30802 ,
		ChatBan                    = 30805 ,
		OpenWindow                 = 40200 ,
		GetDeepLinkCampaign        = 40201 ,
		ClaimInboxMessageRewards   = 40202 ,
		AppsFlyerAttributionFB     = 90000 ,
		EmeraldGain                = 90001 ,
		NpcChainSpawn              = 90002 ,
		NpcChainStarted            = 90003 ,
		NpcChainFinished           = 90004 ,
		OfferGenerated             = 90005 ,
		UserRegistered             = 90006 ,
		GameReload                 = 90007 ,
		InformantMission           = 90008 ,
		ProxyChannel               = 90009
	}

	/// <summary>
	/// Members have implicit values in declaration order: None 0, Started 1, BaseOpened 2, Finished
	/// 3.
	/// </summary>
	public enum InformerEventStage
	{
		None,
		Started,
		BaseOpened,
		Finished
	}

    /// <summary>
    /// Offer callbacks receive a chest id with a count, a hero id, or nothing for consumables and
    /// an unavailable purchase. StartQueue is a separate call.
    /// </summary>
    public interface IOfferEventHandler
    {
        void OnOfferChestsAdded(string chestId, int count);
        void OnOfferHeroAdded(int heroId);
        void OnOfferConsumablesAdded();
        void OnOfferPurchaseUnavailable();


        void StartQueue();
    }
}
