/*
 * Button kinds shown on the canvas for map objects and related actions. Members take implicit
 * values from zero in declaration order, so inserting one renumbers every member after it.
 */
namespace Evtedor.Views.Behaviours
{
	public enum CanvasButtonType
	{
        Info,
        Upgrade,
        CollectBucks,
        BuyUnits,
        Abort,
        SpeedUp,
        Accept,
        Cancel,
        StartBattle,
        PreviewBase,
        GoHome,
        ChangeEnemy,
        CollectWood,
        CollectIron,
        CollectStone,
        Clear,
        Research,
        Repair,
        BoostHero,
        ChangeHero,
        BlackMarket,
        Clan,
        /// <summary>
        /// Three timed speed-ups numbered 1 to 3. The free variants follow Craft, so the two groups
        /// do not have adjacent values.
        /// </summary>
        SpeedUpByTime1,
        SpeedUpByTime2,
        SpeedUpByTime3,
        CollectProduct,
        Craft,
        SpeedUpByTimeFree1,
        SpeedUpByTimeFree2,
        SpeedUpByTimeFree3,
        AmmoFactorySpeedUp,
        MapLayouts,
        UpgradeDiscount,
        GuerillaMarket,
        RemoveTemporaryItem,
        ResearchDiscount,
        BoostHeroDiscount,
        RareHero,
        WheelLottery,
        Reset,
        SpeedUpAd,
        SpeedUpDiscount,
        CraftDiscount,
        ShowTooltip
	}
}
