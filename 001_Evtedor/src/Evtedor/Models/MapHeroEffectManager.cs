/*
 * Caches map boost effects for heroes placed on the map and answers two queries: which heroes'
 * effects reach a given map item, and which items a hero would affect from given coordinates. It
 * listens to the map: when a hero place item is created, it builds that hero's effects from its
 * main skill, rare skill, slot skills and ability set bonuses, stores them by collection id, and
 * rebuilds them when boost stats or abilities change. Skill effects pair a ranged building boost
 * def with the battle skill effect at the same index. Set bonus effects apply to battle items and
 * carry only menu label data. Dispose detaches from the map events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using evtedor.battle;
using evtedor.battle.skills;
using Evtedor.Extension;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;

namespace Evtedor.Models
{
    public sealed class MapHeroEffectManager : IDisposable
    {
        readonly MapModel _map;
        readonly HeroesModel _heroes;
        /// <summary>
        /// Keyed by hero collection id; entries are added when a hero place item is created and
        /// removed when it is destroyed.
        /// </summary>
        readonly Dictionary<int, List<HeroEffect>> _heroEffects;
        readonly ISharedLogic _logic;

        public MapHeroEffectManager(MapModel map, HeroesModel heroes, ISharedLogic logic)
        {
            _map = map;
            _heroes = heroes;
            _logic = logic;

            _map.MapItemModelCreated += OnMapItemModelCreated;
            _map.MapItemModelDestroyed += OnMapItemModelDestroyed;
            _heroEffects = new Dictionary<int, List<HeroEffect>>();
        }

        public Dictionary<int, List<IHeroEffect>> GetHeroEffects(IMapItemModel mapItem)
        {
            // Uses the item's own coordinates truncated to int; the other overload takes a
            // position explicitly.
            return GetHeroEffects(mapItem, (int)mapItem.Coords.x, (int)mapItem.Coords.y);
        }

        /// <summary>
        /// heroColId -> IHeroEffect[]
        /// </summary>
        public Dictionary<int, List<IHeroEffect>> GetHeroEffects(IMapItemModel mapItem, int x, int y)
        {
            // Only heroes with at least one in-range, applicable effect get an entry; items that
            // cannot be hero-boosted get an empty dictionary.
            var result = new Dictionary<int, List<IHeroEffect>>();
            if (!mapItem.CanBeBoostedByHero())
            {
                return result;
            }

            foreach (var pair in _heroEffects)
            {
                var heroCollectionId = pair.Key;
                var effects = pair.Value;

                foreach (var effect in effects)
                {
                    bool inRange;

                    // Global effects skip the radius test entirely.
                    if (effect.Global)
                    {
                        inRange = true;
                    }
                    else
                    {
                        // Expects the hero to be among the current location heroes with a placed
                        // map item id, which holds for cached heroes added on hero place creation.
                        HeroPlaceModel place = GetHeroPlace(heroCollectionId);
                        
                        // The radius is measured from the hero place's coordinates, using the
                        // hero's effect radius.
                        inRange = _map.BattleMapHelper.isItemInRadius(
                            mapItem.ItemId, x, y,
                            (int)place.Coords.x, (int)place.Coords.y, place.Hero.GetEffectRadius());
                    }

                    if (!inRange)
                    {
                        continue;
                    }

                    if (!effect.IsApplicable(mapItem))
                    {
                        continue;
                    }

                    List<IHeroEffect> itemEffects;
                    if (!result.TryGetValue(heroCollectionId, out itemEffects))
                    {
                        itemEffects = result[heroCollectionId] = new List<IHeroEffect>();
                    }

                    itemEffects.Add(effect);
                }
            }

            return result;
        }

        /// <summary>
        /// <returns>itemId -> IHeroEffect[]</returns>
        /// </summary>
        public Dictionary<int, List<IHeroEffect>> GetAffectedItems(HeroModel hero, int x, int y)
        {
            List<HeroEffect> effects;
            // A hero that is not cached has its effects built fresh for this call only; they are
            // not stored.
            if (!_heroEffects.TryGetValue(hero.CollectionId, out effects))
            {
                effects = GetEffectsFromHero(hero);
            }

            var result = new Dictionary<int, List<IHeroEffect>>();
            // Each item list is fetched at most once per call and shared by every effect of the
            // same kind; global effects query with radius 0, regular ones with the hero's effect
            // radius.
            int[] regularItems = null;
            int[] globalItems = null;
            foreach (var effect in effects)
            {
                if (effect.Global)
                {
                    if (globalItems == null)
                    {
                        globalItems = _map.BattleMapHelper.getItemsInRadius(x, y, 0);
                    }

                    PopulateAffectedItems(globalItems, effect, result);
                }
                else
                {
                    if (regularItems == null)
                    {
                        regularItems = _map.BattleMapHelper.getItemsInRadius(x, y, hero.GetEffectRadius());
                    }

                    PopulateAffectedItems(regularItems, effect, result);
                }
            }

            return result;
        }

        HeroPlaceModel GetHeroPlace(int heroCollectionId)
        {
            var mapItemModel = _heroes.CurrentLocationHeroes[heroCollectionId];
            return _map.GetMapItem<HeroPlaceModel>(mapItemModel.Data.mapItemId.Value);
        }

        /// <summary>
        /// Appends the effect to each item it applies to, so one item can collect several effects
        /// from the same hero.
        /// </summary>
        void PopulateAffectedItems(int[] itemIds, HeroEffect effect
            , Dictionary<int, List<IHeroEffect>> result)
        {
            foreach (var itemId in itemIds)
            {
                var itemModel = _map.GetMapItem<IMapItemModel>(itemId);
                if (!effect.IsApplicable(itemModel))
                {
                    continue;
                }

                List<IHeroEffect> itemEffects;
                if (!result.TryGetValue(itemId, out itemEffects))
                {
                    itemEffects = result[itemId] = new List<IHeroEffect>();
                }

                itemEffects.Add(effect);
            }
        }

        /// <summary>
        /// A level of -1 marks a non-slot skill, whose power comes from CalculateSkillPowerForView;
        /// slot skills pass their level to the slot power calculation.
        /// </summary>
        void AddEffects(ref List<HeroEffect> list, HeroModel hero, string skillId, int level = -1)
        {
            var rangeEffects = GetRangeBuildingBoostSkillDefs(hero.GetSkillDef(skillId));
            foreach (var pair in rangeEffects)
            {
                // The hero skill effect index selects the battle skill effect at the same index;
                // the as cast yields null when that effect is not a RangeSkill.
                var battleDef = GetBattleBuildingBoostDef(_logic, skillId, pair.Key);
                if (level == -1)
                    list.Add(new HeroSkillEffect(pair.Value, battleDef, hero.CalculateSkillPowerForView(skillId, pair.Key)));
                else
                    list.Add(new HeroSkillEffect(pair.Value, battleDef, hero.CalculateSlotSkillPowerForView(skillId, level, pair.Key)));
            }
        }

        List<HeroEffect> GetEffectsFromHero(HeroModel hero)
        {
            var result = new List<HeroEffect>();

            // Effects are gathered in order: main skill, rare skill if set, slot skills if any,
            // then ability set bonuses.
            AddEffects(ref result, hero, hero.Def.skillId);
            if (hero.Data.rareSkillId != null)
                AddEffects(ref result, hero, hero.Data.rareSkillId);
            if(hero.SlotSkills != null)
            {
                foreach (var skill in hero.SlotSkills)
                    AddEffects(ref result, hero, skill.SkillId, skill.Level);
            }

            var bonuses = hero.GetAbilitySetBonuses();
            if (bonuses.Length > 0)
            {
                foreach (var bonus in bonuses)
                {
                    result.Add(new BonusEffect(bonus, _logic));
                }
            }

            return result;
        }

        static RangeSkill GetBattleBuildingBoostDef(ISharedLogic logic, string skillId, int effectIndex)
        {
            return logic.GetBattleHeroSkillDef(skillId).effects[effectIndex] as RangeSkill;
        }

        static IEnumerable<Elravan.Common.Pair<int, HeroSkillEffectDef>> GetRangeBuildingBoostSkillDefs(HeroSkillDef skillDef)
        {
            for (int i = 0; i < skillDef.effects.Length; ++i)
            {
                var effect = skillDef.effects[i];
                // Only ranged building boosts are kept, each paired with its original index so the
                // matching battle effect can be found.
                if (DefTools.IsRangedBuildingBoost(effect, true))
                {
                    yield return new Elravan.Common.Pair<int, HeroSkillEffectDef>(i, effect);
                }
            }
        }

        void OnMapItemModelCreated(IMapItemModel mapItem, bool _)
        {
            var heroPlace = mapItem as HeroPlaceModel;
            if (heroPlace != null)
            {
                _heroEffects[heroPlace.Hero.CollectionId] = GetEffectsFromHero(heroPlace.Hero);
                // Both handlers rebuild the cached list from the hero's current skills and
                // bonuses.
                heroPlace.BoostStatsChanged += () => OnHeroSkillsChanged(heroPlace.Hero);
                heroPlace.Hero.AbilitiesChanged += () => OnHeroSkillsChanged(heroPlace.Hero);
            }
        }

        void OnHeroSkillsChanged(HeroModel hero)
        {
            // Rebuilds only heroes still cached, so a change after destruction does not re-add an
            // entry.
            if (_heroEffects.ContainsKey(hero.CollectionId))
                _heroEffects[hero.CollectionId] = GetEffectsFromHero(hero);
        }

        void OnMapItemModelDestroyed(IMapItemModel mapItem)
        {
            var heroPlace = mapItem as HeroPlaceModel;
            if (heroPlace != null)
            {
                _heroEffects.Remove(heroPlace.Hero.CollectionId);
            }
        }

        public void Dispose()
        {
            _map.MapItemModelCreated -= OnMapItemModelCreated;
            _map.MapItemModelDestroyed -= OnMapItemModelDestroyed;
        }

        public interface IHeroEffect
        {
            MapObjectStatsBoost GetStatsBoost(IMapItemModel mapItem);
            Evtedor.Views.Behaviours.MapItemMenuLabels.EffectData GetEffectData();
        }

        private abstract class HeroEffect : IHeroEffect
        {
            public abstract bool Global { get; }

            public abstract MapObjectStatsBoost GetStatsBoost(IMapItemModel mapItem);

            public abstract bool IsApplicable(IMapItemModel mapItem);
            public abstract Evtedor.Views.Behaviours.MapItemMenuLabels.EffectData GetEffectData();
        }

        private class HeroSkillEffect : HeroEffect
        {
            readonly HeroSkillEffectDef _skillDef;
            readonly RangeSkill _battleDef;
            readonly int _power;

            public HeroSkillEffect(HeroSkillEffectDef skillDef, RangeSkill battleDef, int power)
            {
                _skillDef = skillDef;
                _battleDef = battleDef;
                _power = power;
            }

            public override bool Global
            {
                get
                {
                    // False when the def has no ranged building boost or leaves its global flag
                    // unset.
                    return _skillDef.rangeBuildingBoost != null ? _skillDef.rangeBuildingBoost.global.GetValueOrDefault(false) : false;
                }
            }

            public override MapObjectStatsBoost GetStatsBoost(IMapItemModel mapItem)
            {
                // Null means not applicable; IsApplicable relies on this result.
                if (!_battleDef.isApplicableBuildingDefId(mapItem.DefId))
                    return null;

                var boost = new MapObjectStatsBoost();
                var buildingBoost = _battleDef as BuildingBoost;
                // A RangeSkill that is not a BuildingBoost yields an empty boost, which still
                // counts as applicable.
                if (buildingBoost == null)
                    return boost;

                // Fills the boost scaled by the power computed when the effect was built; it is
                // then rejected if the item cannot take this skill boost.
                buildingBoost.mod(boost, _power);
                if (!mapItem.IsSkillBoostApplicable(boost))
                    return null;

                return boost;
            }

            public override bool IsApplicable(IMapItemModel mapItem)
            {
                // Applicability is decided by computing the full boost and discarding it.
                return GetStatsBoost(mapItem) != null;
            }

            public override Views.Behaviours.MapItemMenuLabels.EffectData GetEffectData()
            {
                // Skill effects supply no menu label data; only set bonus effects do.
                return null;
            }
        }

        private class BonusEffect : HeroEffect
        {
            HeroAbilitySetBonusDef _bonusDef;
            readonly List<HeroAbilityEffectDef> _effects;

            public BonusEffect(lanvetor.evtedor.defData.HeroAbilityBonusData bonus, ISharedLogic logic)
            {
                _bonusDef = logic.Defs.heroAbilitySetBonuses[bonus.id];
                _effects = new List<HeroAbilityEffectDef>();

                // The bonus rank selects which rank's effect ids are resolved into effect defs.
                var rankDef = Evtedor.Utils.Utils.GetByIndexOrLast(_bonusDef.ranks, bonus.rank);
                foreach (var effectId in rankDef.effects)
                {
                    _effects.Add(logic.Defs.heroAbilityEffects[effectId]);
                }
            }

            public override bool Global
            {
                get
                {
                    return false;
                }
            }

            public override MapObjectStatsBoost GetStatsBoost(IMapItemModel mapItem)
            {
                // Set bonuses contribute no stat boost here; they are shown only through
                // GetEffectData.
                return null;
            }

            public override bool IsApplicable(IMapItemModel itemModel)
            {
                // Non-battle items never qualify; battle items qualify when any rank effect
                // applies to their def.
                if (!itemModel.MapItemDef.IsBattle())
                {
                    return false;
                }

                return _effects.Any(x => DefTools.IsApplicable(x, itemModel.MapItemDef));
            }

            public override Views.Behaviours.MapItemMenuLabels.EffectData GetEffectData()
            {
                return new Views.Behaviours.MapItemMenuLabels.EffectData
                {
                    Icon = _bonusDef.icon,
                    Text = _bonusDef.name
                };
            }
        }
    }
}
