/*
 * Carries the data for one carousel entry: event id, definition, stage index, child flag and
 * restriction definitions. Tooltip lists of localised strings are built lazily on first access and
 * then cached. The advantage and disadvantage lists compare the hard and normal difficulty of the
 * fixed StageIndex. For a set head, SetChildsData builds child entries for the set's events that
 * the player has a record for.
 */
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Gui.Controllers.NpcChain;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Data
{
    public class NpcChainSelectScreenElementData : CarouselContentData
    {
        private List<string> _normalAdvantagesListForTooltip;
        private List<string> _advantagesListForTooltip;
        private List<string> _disadvantagesListForTooltip;
        private Dictionary<string, NpcChainRestrictionRecord> _restrictionsDefs;

        public NpcChainSelectScreenElementData(string eventDefId, NpcChainEntity chainEventDef, int stageIndex, Dictionary<string, NpcChainRestrictionRecord> restrictionsDefs, bool childItem = false)
        {
            NpcChainEventDefId = eventDefId;
            ChainEventDef = chainEventDef;
            StageIndex = stageIndex;
            IsChildItem = childItem;
            _restrictionsDefs = restrictionsDefs;
        }

        public string NpcChainEventDefId { get; private set; }

        public NpcChainEntity ChainEventDef { get; private set; }

        public int StageIndex { get; private set; }

        public bool IsChildItem { get; private set; }

        public List<NpcChainSelectScreenElementData> ChildsData { get; private set; }

        /// <summary>
        /// Built once on first read; because StageIndex cannot change, the cached list stays valid
        /// for the lifetime of this object.
        /// </summary>
        public List<string> NormalAdvantagesListForTooltip
        {
            get
            {
                if (_normalAdvantagesListForTooltip == null)
                {
                    _normalAdvantagesListForTooltip = GetNormalAdvantagesList();
                }
                return _normalAdvantagesListForTooltip;
            }
        }

        public List<string> AdvantagesListForTooltip
        {
            get
            {
                if (_advantagesListForTooltip == null)
                {
                    _advantagesListForTooltip = GetAdvantages();
                }
                return _advantagesListForTooltip;
            }
        }

        public List<string> DisadvantagesListForTooltip
        {
            get
            {
                if (_disadvantagesListForTooltip == null)
                {
                    _disadvantagesListForTooltip = GetDisadvantages();
                }
                return _disadvantagesListForTooltip;
            }
        }

        public void SetChildsData(ISharedLogic logic)
        {
            ChildsData = new List<NpcChainSelectScreenElementData>();
            Dictionary<string, NpcChainEntity> events = logic.Defs.npcChains.events;

            foreach (KeyValuePair<string, NpcChainEntity> pair in events)
            {
                // This includes every event in the same set that has a player record, the head's
                // own event among them, in the dictionary's enumeration order.
                if (pair.Value.chainsSetId == null || pair.Value.chainsSetId != ChainEventDef.chainsSetId || !logic.Data.self.npcChains.ContainsKey(pair.Key))
                {
                    continue;
                }

                // Each child gets its own current stage index, queried at the moment the list is
                // built.
                int stageIndex = logic.Queries.NpcChain.GetCurrentStageIndex(pair.Key);
                var childData = new NpcChainSelectScreenElementData(pair.Key, pair.Value, stageIndex, _restrictionsDefs, true);
                ChildsData.Add(childData);
            }
        }

        private List<string> GetAdvantages()
        {
            var result = new List<string>();
            // Both difficulties are looked up by lowercase enum name; a stage missing either key
            // makes the indexer throw.
            NpcChainDifficulty hard = ChainEventDef.stages[StageIndex].difficulties[NpcChainSelectScreenAvailableElementHandler.Difficulties.Hard.ToString().ToLowerInvariant()];
            NpcChainDifficulty normal = ChainEventDef.stages[StageIndex].difficulties[NpcChainSelectScreenAvailableElementHandler.Difficulties.Normal.ToString().ToLowerInvariant()];

            // A missing multiplier counts as 1, and only a positive difference is listed. For
            // example, hard 1.25 against normal 1 gives 0.25, passed as 25.
            double rewardDiff = (hard.resourceRewardMultiplier ?? 1d) - (normal.resourceRewardMultiplier ?? 1d);
            if (rewardDiff > 0d)
            {
                result.Add(Locale.TryGet("npcchain_building_reward_modifier_diff", rewardDiff * 100d));
            }

            if (hard.advantagesInfos != null)
            {
                foreach (string info in hard.advantagesInfos)
                {
                    result.Add(Locale.TryGet(info));
                }
            }
            return result;
        }

        private List<string> GetNormalAdvantagesList()
        {
            var result = new List<string>();
            NpcChainDifficulty normal = ChainEventDef.stages[StageIndex].difficulties[NpcChainSelectScreenAvailableElementHandler.Difficulties.Normal.ToString().ToLowerInvariant()];

            if (normal.advantagesInfos != null)
            {
                foreach (string info in normal.advantagesInfos)
                {
                    result.Add(Locale.TryGet(info));
                }
            }
            return result;
        }

        private List<string> GetDisadvantages()
        {
            var result = new List<string>();
            NpcChainDifficulty hard = ChainEventDef.stages[StageIndex].difficulties[NpcChainSelectScreenAvailableElementHandler.Difficulties.Hard.ToString().ToLowerInvariant()];
            NpcChainDifficulty normal = ChainEventDef.stages[StageIndex].difficulties[NpcChainSelectScreenAvailableElementHandler.Difficulties.Normal.ToString().ToLowerInvariant()];

            // The same null-as-1 rule applies. For example, hard health 1.5 against a missing
            // normal value gives 0.5, shown as 50.
            double healthDiff = (hard.buildingHealthModifier ?? 1d) - (normal.buildingHealthModifier ?? 1d);
            double damageDiff = (hard.buildingDamageModifier ?? 1d) - (normal.buildingDamageModifier ?? 1d);

            if (healthDiff > 0d)
            {
                result.Add(Locale.TryGet("npcchain_building_health_modifier_diff", healthDiff * 100d));
            }
            if (damageDiff > 0d)
            {
                result.Add(Locale.TryGet("npcchain_building_damage_modifier_diff", damageDiff * 100d));
            }

            if (hard.disadvantagesInfos != null)
            {
                foreach (string info in hard.disadvantagesInfos)
                {
                    result.Add(Locale.TryGet(info));
                }
            }

            // Restriction ids with no matching definition are skipped.
            foreach (string restrictionId in hard.restrictions)
            {
                if (_restrictionsDefs == null || !_restrictionsDefs.ContainsKey(restrictionId))
                {
                    continue;
                }

                NpcChainRestrictionRecord record = _restrictionsDefs[restrictionId];
                if (record.heroRestrictions != null)
                {
                    foreach (HeroRestrictionDef restriction in record.heroRestrictions)
                    {
                        // Only values above zero are listed, displayed one higher; for example,
                        // level 4 reads as 5 and level 0 adds nothing.
                        if (restriction.HeroLevelGreaterThanRestriction != null && restriction.HeroLevelGreaterThanRestriction.level > 0)
                        {
                            result.Add(Locale.TryGet("npc_chain_select_hero_level_restriction_tooltip", restriction.HeroLevelGreaterThanRestriction.level + 1));
                        }
                        if (restriction.HeroRankGreaterThanRestriction != null && restriction.HeroRankGreaterThanRestriction.rank > 0)
                        {
                            result.Add(Locale.TryGet("npc_chain_select_hero_rank_restriction_tooltip", restriction.HeroRankGreaterThanRestriction.rank + 1));
                        }
                    }
                }
            }
            return result;
        }
    }
}
