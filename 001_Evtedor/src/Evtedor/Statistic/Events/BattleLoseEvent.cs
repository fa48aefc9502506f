/*
 * Describes a lost battle. Skill use counts and levels are carried as JSON-named properties, and
 * AddDDnaParams builds the DeltaDNA event in three steps. It first hands AddAllParameters a set of
 * lower-cased parameter names. It then adds the shared parameters from AddCommonParameters, and
 * finally writes destroyProgress and terminationReason itself.
 */
using System.Collections.Generic;
using JsonFx.Json;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.BattleLose)]
    public class BattleLoseEvent : BattleEventBase, IBattleSkillData
    {
        /// <summary>
        /// Each skill has a pair of properties, an _amt count and a _level. The JSON names use
        /// snake case, while the name set below uses the same words run together in lower case.
        /// </summary>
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

        public override void AddDDnaParams(DeltaDNA.GameEvent gameEvent, ISharedLogic logic)
        {
            // These names are lower-case with no separators, matching the JSON names with the
            // underscores removed; for example, flare_amt_one appears here as flareamtone.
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
                    "ratingamt", "goldamtreward", "woodamtreward", "ironamtreward", "oilamtreward",
                    "warpoints", 
                    "destroyprogress",
                }
                ));

            // Common parameters are added after the name set is processed and before the explicit
            // destroyProgress below.
            AddCommonParameters(gameEvent, logic);
            // DestroyProgress is scaled by 100 and the int cast drops the fraction, so 0.456 is
            // sent as 45 and 1.0 as 100.
            gameEvent.AddParam("destroyProgress", (int)(DestroyProgress * 100));
            gameEvent.AddParam("terminationReason", DestroyProgress.ToString());
        }
    }
}
