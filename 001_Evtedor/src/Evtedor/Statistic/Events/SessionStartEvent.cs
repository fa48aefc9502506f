/*
 * Session-start event that carries the loading time, the base and map figures it shares with
 * SessionEndEvent through IBaseSessionDataProvider, and a snapshot of the player's heroes and
 * squads. SetHeroesData reads the player data from the shared logic. The first four squads fill
 * the squad hero and unit slots. Every hero counts toward the totals, maxima, running averages and
 * talent counts. Heroes placed on the primary map fill up to four base-hero slots. Four known
 * boost consumables fill their counts. AddDDnaParams does not call the base method; it passes the
 * event and a set of four names to AddAllParameters.
 */
using System.Linq;
using DeltaDNA;
using JsonFx.Json;
using Evtedor.Extension;
using Evtedor.Utils;
using UnityEngine;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.SessionStart)]
    public class SessionStartEvent : TrackEventRequest, IBaseSessionDataProvider
    {
        [JsonName("loading_time")]
        public int LoadingTime { get; set; }

        [JsonName("memory_usage")]
        public int MemoryUsage { get; set; }

        [JsonName("sector_amt")]
        public int SectorAmt { get; set; }

        [JsonName("object_occupied_amt")]
        public int ObjectOccupiedAmt { get; set; }

        [JsonName("npc_base_amt")]
        public int NpcBaseAmt { get; set; }

        [JsonName("pvp_base_amt")]
        public int PvpBaseAmt { get; set; }

        [JsonName("npc_base_level")]
        public float NpcBaseLevel { get; set; }

        [JsonName("pvp_base_level")]
        public float PvpBaseLevel { get; set; }

        [JsonName("npc_min_level")]
        public int NpcMinLevel { get; set; }

        [JsonName("pvp_min_level")]
        public int PvpMinLevel { get; set; }

        [JsonName("npc_max_level")]
        public int NpcMaxLevel { get; set; }

        [JsonName("pvp_max_level")]
        public int PvpMaxLevel { get; set; }

        /// <summary>
        /// SetHeroesData resets and recomputes these aggregates on every call. All level fields
        /// report the stored level plus one.
        /// </summary>
        public int HeroTotalCount { get; set; }
        public int MaxHeroLevel { get; set; }
        public float AvgHeroLevel { get; set; }
        public int MaxHeroRank { get; set; }
        public float AvgHeroRank { get; set; }
        public int OneTalentHeroCount { get; set; }
        public int TwoTalentHeroCount { get; set; }
        /// <summary>
        /// The squad and base-hero slots are nullable and are written only for slots that are
        /// reached. A slot with no matching squad or hero keeps its previous value, which is null
        /// on a new instance.
        /// </summary>
        public string Squad1HeroId { get; set; }
        public int? Squad1HeroLevel { get; set; }
        public int? Squad1HeroRank { get; set; }
        public string Squad2HeroId { get; set; }
        public int? Squad2HeroLevel { get; set; }
        public int? Squad2HeroRank { get; set; }
        public string Squad3HeroId { get; set; }
        public int? Squad3HeroLevel { get; set; }
        public int? Squad3HeroRank { get; set; }
        public string Squad4HeroId { get; set; }
        public int? Squad4HeroLevel { get; set; }
        public int? Squad4HeroRank { get; set; }
        public string Squad1UnitId { get; set; }
        public string Squad2UnitId { get; set; }
        public string Squad3UnitId { get; set; }
        public string Squad4UnitId { get; set; }
        public string BaseHero1Name { get; set; }
        public string BaseHero2Name { get; set; }
        public string BaseHero3Name { get; set; }
        public string BaseHero4Name { get; set; }
        public int? BaseHero1Level { get; set; }
        public int? BaseHero2Level { get; set; }
        public int? BaseHero3Level { get; set; }
        public int? BaseHero4Level { get; set; }
        public int? BaseHero1Rank { get; set; }
        public int? BaseHero2Rank { get; set; }
        public int? BaseHero3Rank { get; set; }
        public int? BaseHero4Rank { get; set; }
        public int? BoostHero1Count { get; set; }
        public int? BoostHero2Count { get; set; }
        public int? BoostHero3Count { get; set; }
        public int? BoostHero4Count { get; set; }

        public void SetHeroesData(ISharedLogic logic)
        {
            // Slot numbers follow the order in which the squads dictionary enumerates its values.
            // Squads after the fourth are dropped by the switch.
            var squads = logic.Data.self.squads.Values.ToList();

            for (int i = 0; i < squads.Count; i++)
            {
                var squad = squads[i];

                // heroId is nullable. When it is null the squad fills only its unit id. Otherwise
                // heroId.Value is the key into heroes.
                var hero = squad.heroId == null ? null : logic.Data.self.heroes[squad.heroId.Value];

                switch (i)
                {
                    case 0:
                        if (hero != null)
                        {
                            Squad1HeroId = hero.defId;
                            // The reported level is the stored level plus one, matching every
                            // other level field in this class.
                            Squad1HeroLevel = hero.level + 1;
                            Squad1HeroRank = hero.fusionCounter;
                        }
                        // If units is null, the unit id becomes null.
                        Squad1UnitId = squad.units?.defId;
                        break;
                    case 1:
                        if (hero != null)
                        {
                            Squad2HeroId = hero.defId;
                            Squad2HeroLevel = hero.level + 1;
                            Squad2HeroRank = hero.fusionCounter;
                        }
                        Squad2UnitId = squad.units?.defId;
                        break;
                    case 2:
                        if (hero != null)
                        {
                            Squad3HeroId = hero.defId;
                            Squad3HeroLevel = hero.level + 1;
                            Squad3HeroRank = hero.fusionCounter;
                        }
                        Squad3UnitId = squad.units?.defId;
                        break;
                    case 3:
                        if (hero != null)
                        {
                            Squad4HeroId = hero.defId;
                            Squad4HeroLevel = hero.level + 1;
                            Squad4HeroRank = hero.fusionCounter;
                        }
                        Squad4UnitId = squad.units?.defId;
                        break;
                }
            }

            // The aggregates are zeroed before the loop so that a repeated call recomputes them
            // instead of adding to the old values.
            HeroTotalCount = 0;
            MaxHeroLevel = 0;
            MaxHeroRank = 0;
            OneTalentHeroCount = 0;
            TwoTalentHeroCount = 0;
            AvgHeroLevel = 0;
            AvgHeroRank = 0;

            int index = 0;
            foreach (var hero in logic.Data.self.heroes.Values)
            {
                int heroCustomIndex;
                // Post-increment: heroCustomIndex holds the count before this hero, and
                // HeroTotalCount holds the count including it. The running averages below need
                // both.
                heroCustomIndex = HeroTotalCount++;

                if (hero.level + 1 > MaxHeroLevel)
                {
                    MaxHeroLevel = hero.level + 1;
                }

                // Incremental mean: the old average times the previous count, plus the new value,
                // divided by the new count. For reported levels 3, 5 and 7 this gives 3, then
                // (3*1+5)/2=4, then (4*2+7)/3=5. The arithmetic is in float, so fractional
                // averages are kept. With no heroes the loop never runs and both averages stay 0.
                AvgHeroLevel = (AvgHeroLevel * heroCustomIndex + (hero.level + 1)) / HeroTotalCount;

                if (hero.fusionCounter > MaxHeroRank)
                {
                    MaxHeroRank = hero.fusionCounter;
                }

                // Same running mean for fusionCounter. For ranks 0 and 1 it gives 0, then
                // (0*1+1)/2=0.5.
                AvgHeroRank = (AvgHeroRank * heroCustomIndex + hero.fusionCounter) / HeroTotalCount;

                // Only heroes with exactly one or two skill slots are counted. A null array, zero
                // slots or three or more slots count in neither total.
                if (hero.skillSlots != null)
                {
                    if (hero.skillSlots.Length == 1)
                    {
                        OneTalentHeroCount++;
                    }

                    if (hero.skillSlots.Length == 2)
                    {
                        TwoTalentHeroCount++;
                    }
                }
                
                // Only heroes on the primary map that have a map item id become base heroes. index
                // advances only for those heroes, so the first four in enumeration order fill
                // BaseHero1 to BaseHero4 and the switch skips any after them.
                if (hero.mapId != logic.Data.self.primaryMap || !hero.mapItemId.HasValue)
                    continue;
                
                switch (index)
                {
                    case 0:
                        BaseHero1Name = hero.defId;
                        BaseHero1Level = hero.level + 1;
                        BaseHero1Rank = hero.fusionCounter;
                        break;
                    case 1:
                        BaseHero2Name = hero.defId;
                        BaseHero2Level = hero.level + 1;
                        BaseHero2Rank = hero.fusionCounter;
                        break;
                    case 2:
                        BaseHero3Name = hero.defId;
                        BaseHero3Level = hero.level + 1;
                        BaseHero3Rank = hero.fusionCounter;
                        break;
                    case 3:
                        BaseHero4Name = hero.defId;
                        BaseHero4Level = hero.level + 1;
                        BaseHero4Rank = hero.fusionCounter;
                        break;
                }

                index++;
            }

            var boostedHeroes = logic.Data.self.heroBoostConsumables;

            // With no consumables dictionary, the boost counts are left unset.
            if (boostedHeroes == null)
                return;

            // Each count is set only when its key exists. Other consumable ids are ignored.
            if (boostedHeroes.ContainsKey("boosthero1"))
            {
                BoostHero1Count = boostedHeroes["boosthero1"];
            }

            if (boostedHeroes.ContainsKey("boosthero2"))
            {
                BoostHero2Count = boostedHeroes["boosthero2"];
            }

            if (boostedHeroes.ContainsKey("boosthero3"))
            {
                BoostHero3Count = boostedHeroes["boosthero3"];
            }

            if (boostedHeroes.ContainsKey("boosthero4"))
            {
                BoostHero4Count = boostedHeroes["boosthero4"];
            }
        }

        public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
        {
            // The four names are lower-case strings in a HashSet, which AddAllParameters receives
            // as its second argument.
            AddAllParameters(gameEvent, new System.Collections.Generic.HashSet<string>{
                "distinctid", 
                "realbuycount", 
                "appid", 
                "realspent"
            });
        }
    }
}
