/*
 * Describes a won battle with the same skill fields as a loss, plus reward amounts and a chest
 * flag. AddDDnaParams passes AddAllParameters a larger set of lower-cased names, adds the common
 * parameters and a percentage destroyProgress, then builds a nested DeltaDNA reward. The reward is
 * a Params object named WonReward whose rewardProducts entry is a Product listing items and
 * virtual currencies.
 */
using System.Collections.Generic;
using DeltaDNA;
using JsonFx.Json;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.BattleWon)]
    public class BattleWonEvent : BattleEventBase, IBattleSkillData
    {
        [JsonName("artillery_amt")]
        public int ArtilleryAmt { get; set; }

        [JsonName("artillery_level")]
        public int ArtilleryLevel { get; set; }

        [JsonName("napalm_amt")]
        public int NapalmAmt { get; set; }

        [JsonName("napalm_level")]
        public int NapalmLevel { get; set; }

        [JsonName("freeze_amt")]
        public int FreezeAmt { get; set; }

        [JsonName("freeze_level")]
        public int FreezeLevel { get; set; }

        [JsonName("medkit_amt")]
        public int MedkitAmt { get; set; }

        [JsonName("medkit_level")]
        public int MedkitLevel { get; set; }

        [JsonName("flare_amt_one")]
        public int FlareAmtOne { get; set; }

        [JsonName("flare_amt_all")]
        public int FlareAmtAll { get; set; }

        [JsonName("flare_level")]
        public int FlareLevel { get; set; }

        [JsonName("smoke_amt")]
        public int SmokeAmt { get; set; }

        [JsonName("smoke_level")]
        public int SmokeLevel { get; set; }

        [JsonName("enrage_amt")]
        public int EnrageAmt { get; set; }

        [JsonName("enrage_level")]
        public int EnrageLevel { get; set; }

        [JsonName("paratroopers_amt")]
        public int ParatroopersAmt { get; set; }

        [JsonName("paratrooper_level")]
        public int ParatrooperLevel { get; set; }

        /// <summary>
        /// The reward amounts below are added to the reward Product only when positive. RatingAmt
        /// is added every time, even at zero or below.
        /// </summary>
        [JsonName("rating_amt")]
        public int RatingAmt { get; set; }

        [JsonName("product_amt")]
        public int ProductAmtReward { get; set; }

        [JsonName("bucks_amt")]
        public int BucksAmtReward { get; set; }

        [JsonName("wood_amt")]
        public int WoodAmtReward { get; set; }

        [JsonName("iron_amt")]
        public int IronAmtReward { get; set; }

        [JsonName("stone_amt")]
        public int StoneAmtReward { get; set; }

        /// <summary>
        /// When true, a single chest item is added to the reward.
        /// </summary>
        [JsonName("if_chest_drop")]
        public bool IfChestDrop { get; set; }

        public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
        {
            // Compared with the loss event, this set adds productamtreward, stoneamtreward,
            // bucksamtreward, minclanlevel and minclanrating.
            AddAllParameters(gameEvent, new HashSet<string>(
                new[]
                {
                    "hero1", "hero1level", "hero1army", "hero1amt",
                    "hero2", "hero2level", "hero2army", "hero2amt",
                    "hero3", "hero3level", "hero3army", "hero3amt",
                    "hero4", "hero4level", "hero4army", "hero4amt",
                    "hero1armyupgrade", "hero2armyupgrade", "hero3armyupgrade", "hero4armyupgrade",
                    "hero1fusion", "hero2fusion", "hero3fusion", "hero4fusion",
                    "artilleryamt", "artillerylevel", "artillerylevel",
                    "napalmamt", "napalmlevel",
                    "freezeamt", "freezelevel",
                    "medkitamt", "medkitlevel",
                    "flareamtone", "flareamtall", "flarelevel",
                    "smokeamt", "smokelevel",
                    "enrageamt", "enragelevel",
                    "paratroopersamt", "paratrooperlevel",
                    "ifchestdrop", 
                    "ratingamt", "goldamtreward", "woodamtreward", "ironamtreward","productamtreward","stoneamtreward","bucksamtreward",
                    "warpoints",
                    "destroyprogress",
                    "minclanlevel",
                    "minclanrating"
                }
                ));

            AddCommonParameters(gameEvent, logic);
            // Uses the same scaling as the loss event: 0.75 becomes 75, and anything below one
            // percent becomes 0.
            gameEvent.AddParam("destroyProgress", (int)(DestroyProgress * 100));
            // customParam is the outer wrapper. It carries rewardName here, then receives the
            // filled Product as rewardProducts before being attached to the event as reward.
            Params customParam = new Product().AddParam("rewardName", "WonReward");
            var reward = new Product();
            
            // War points and rating are added unconditionally, so a zero value still appears as an
            // item.
            reward.AddItem("warPoints", "warPoints", WarPoints);

            // A null or empty ObjectType adds nothing. Otherwise the object type string becomes
            // the item name, with an amount of 1.
            if (!string.IsNullOrEmpty(ObjectType))
            {
                reward.AddItem(ObjectType, "objectType", 1);
            }
            
            if (IfChestDrop)
            {
                reward.AddItem("chest", "chest", 1);
            }

            reward.AddItem("rating", "rating", RatingAmt);

            // Each resource is listed as a GRIND virtual currency only when its amount is above
            // zero. With ProductAmtReward 0 and WoodAmtReward 50, only wood appears.
            if (ProductAmtReward > 0)
            {
                reward.AddVirtualCurrency("product", "GRIND", ProductAmtReward);
            }

            if (BucksAmtReward > 0)
            {
                reward.AddVirtualCurrency("bucks", "GRIND", BucksAmtReward);
            }

            if (WoodAmtReward > 0)
            {
                reward.AddVirtualCurrency("wood", "GRIND", WoodAmtReward);
            }
            if (StoneAmtReward > 0)
            {
                reward.AddVirtualCurrency("stone", "GRIND", StoneAmtReward);
            }
            if (IronAmtReward > 0)
            {
                reward.AddVirtualCurrency("iron", "GRIND", IronAmtReward);
            }
            customParam.AddParam("rewardProducts", reward);
            // The whole structure lands under one reward parameter, which holds rewardName and
            // rewardProducts.
            gameEvent.AddParam("reward", customParam);
        }
    }
}
