/*
 * Builds the labelled rows (ItemDetailsEntry) that describe a map item at a level, both for an
 * info view and for an upgrade view that compares a level with the one after it. The static Create
 * looks up the item's def by id and picks a nested subclass by the def's runtime type. Each
 * subclass calls the base method first, which contributes the health row, and then appends rows
 * for its own level fields. Levels are read by index from the def and cast to the level type. Hero
 * boosts, clan stats and perks become increase data on a row, and upgrade rows carry the
 * difference between the next level and the current one.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using lanvetor;
using lanvetor.evtedor.defData;
using evtedor.battle;
using evtedor.modules.perks;
using UnityEngine;

using System.Linq;
using Evtedor.Extension;
using Evtedor.Models;
using Evtedor.Perks;
using Evtedor.Utils;
using Locale = Elravan.Locale;


namespace Evtedor.Gui.Data.MapItemDetails
{
	public partial class MapItemDetails<T> : IMapItemDetails where T : MapItemLevelDef
	{
		/// <summary>
		/// Id the def was looked up by; resource storages pass it again to the level's capacity and
		/// perk queries.
		/// </summary>
		protected string _defId;
		/// <summary>
		/// Def taken from logic.Defs.mapItems; GetLevel indexes its levels, and subclasses cast it
		/// to their own def type to read item-wide values such as attack time, burst reload or dot
		/// percent.
		/// </summary>
		protected MapItemDef _def;
		/// <summary>
		/// Source of Defs for lookups and of Queries for skill power and unit research levels.
		/// </summary>
		protected Evtedor.SharedLogic.ISharedLogic _logic;
		/// <summary>
		/// Chooses which perk provider applies; see GetPerkProvider.
		/// </summary>
		protected Evtedor.Perks.PerkManager _perkManager;
		
        /// <summary>
        /// The type tests run top to bottom and the first match wins. ClanHeadquartersDef is tested
        /// ahead of HeadquartersDef, and TeslaTowerDef and NeuroMachinegunDef ahead of TowerDef, so
        /// moving a test can change which details class a def gets. Nested classes are created
        /// inside MapItemDetails&lt;T&gt;, so the caller's T is also the outer type argument of
        /// every class built here.
        /// </summary>
        public static IMapItemDetails Create(string mapItemDefId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager)
        {
            var mapItemDef = logic.Defs.mapItems[mapItemDefId];

            if (mapItemDef is BlackMarketDef)
            {
                return new BlackMarketDetails(mapItemDefId, logic, perkManager);
            }
            if (mapItemDef is BuildersBaseDef)
            {
                return new BuildersBaseDetails(mapItemDefId, logic, perkManager);
            }
            if (mapItemDef is CommandPostDef)
            {
                return new CommandPostDetails(mapItemDefId, logic, perkManager);
            }
            if (mapItemDef is DockDef)
            {
                return new DockDetails(mapItemDefId, logic, perkManager);
            }
            if (mapItemDef is ClanHeadquartersDef)
            {
                // Clan headquarters get plain storage details over HeadquartersLevelDef, so they
                // show health and capacity rows but no reputation limits.
                return new ResStorageDetails<HeadquartersLevelDef>(mapItemDefId, logic, perkManager);
            }
            if (mapItemDef is HeadquartersDef)
            {
                return new HeadquartersDetails(mapItemDefId, logic, perkManager);
            }
            if (mapItemDef is MineDef)
            {
                return new MineDetails(mapItemDefId, logic, perkManager);
            }
            if (mapItemDef is ResGeneratorDef)
            {
                return new ResGeneratorDetails(mapItemDefId, logic, perkManager);
            }
            if (mapItemDef is ResourceStorageDef)
            {
                return new ResStorageDetails<ResourceStorageLevelDef>(mapItemDefId, logic, perkManager);
            }
            if (mapItemDef is RocketLauncherDef)
            {
                return new RocketLauncherDetails(mapItemDefId, logic, perkManager);
            }
            if (mapItemDef is TeslaTowerDef || mapItemDef is NeuroMachinegunDef)
            {
                // TimeTowerDetails casts _def to TowerDef for its attack time, so both of these
                // def types must be TowerDefs for its methods to run.
                return new TimeTowerDetails(mapItemDefId, logic, perkManager);
            }
            if (mapItemDef is TowerDef)
            {
                return new SniperTowerDetails(mapItemDefId, logic, perkManager);
            }
            if (mapItemDef is SafeBoxDef)
            {
                return new SafeBoxDetails(mapItemDefId, logic, perkManager);
            }
            if (mapItemDef is WeaponStorageDef)
            {
                return new WeaponStorageDetails(mapItemDefId, logic, perkManager);
            }
            if (mapItemDef is TrainingGroundDef)
            {
                return new TrainingGroundDetails(mapItemDefId, logic, perkManager);
            }
            if (mapItemDef is StatueMapItemDef)
            {
                return new StatueDetails(mapItemDefId, logic, perkManager);
            }

            // Any other def falls back to the health-only base class with the caller's T, and
            // GetLevel then casts each level to that T, so T has to match the def's level objects.
            return new MapItemDetails<T>(mapItemDefId, logic, perkManager);
        }
        
		/// <summary>
		/// Protected, so instances come from Create or from the nested subclasses. The def is
		/// fetched again here rather than passed in from Create.
		/// </summary>
		protected MapItemDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager)
		{
			_defId = defId;
			_def = logic.Defs.mapItems[defId];
			_logic = logic;
			_perkManager = perkManager;
		}

		/// <summary>
		/// The base info view adds at most one row: health, and only when the level's health is
		/// positive. Items with no health get an empty list here, and subclasses append to it. Only
		/// hero stats feed the health bonus; clanStats is not read in this method.
		/// </summary>
		public virtual List<ItemDetailsEntry> GetInfoDetails(int level, List<KeyValuePair<string, MapObjectStatsBoost>> affectingHeroStats, MapObjectStatsBoost clanStats)
		{
			List<ItemDetailsEntry> details = new List<ItemDetailsEntry>();

			T levelDef = GetLevel(level);

            if (levelDef.health > 0)
            {
                SkillIncreaseData skillIncreaseData = null;
                // All affecting heroes' boosts are merged into one boost whose health is a
                // percentage of the level's health.
                MapObjectStatsBoost heroBoost = DefTools.MergeHeroBoosts(
                    affectingHeroStats.Select(kvp => kvp.Value),
                    _logic.Defs);

                // GetPerksWithParam writes a perk value for this def type into the ref variable
                // and returns the perks that make it up; the return may be null, which the null
                // check below allows for.
                float defSkillIncreaseDataPerk = 0f;
                var perkProvider = GetPerkProvider();
                var healthPerks = PerkSource.GetPerksWithParam(
                    _def.type,
                    ref defSkillIncreaseDataPerk,
                    perkProvider.getBuildingHealthPerk);

                // The perk value is a fraction of health, so this turns it into hit points: a
                // fraction of 0.1 on 2000 health gives 200.
                defSkillIncreaseDataPerk *= levelDef.health;
                
                // Increase data is built only if heroes or perks actually add health; otherwise
                // the row shows the plain value with no bonus.
                if (heroBoost.health > 0 || defSkillIncreaseDataPerk > 0)
                {
                    // heroBoost.health is a percentage: 2000 health with a 15 boost gives 2000 ×
                    // 0.15 = 300.
                    var skillModifiers = levelDef.health * (heroBoost.health / 100f);
                    // Each hero with a positive health boost becomes a pair of its key and its
                    // fraction, 15 becoming 0.15; heroes without one are left out of the
                    // breakdown.
                    var perksModifiers = affectingHeroStats
                        .Where(stat => stat.Value.health > 0)
                        .Select(kvp => new Pair<string, float>(kvp.Key, kvp.Value.health / 100f));
                    // The per-hero fractions go into a collection built on the base health and the
                    // SmartRound formatter.
                    var totalHeroIncrease = new HeroSkillBonusCollection(levelDef.health, Formatter.SmartRound);
                    totalHeroIncrease.Add(perksModifiers);
                    // Each perk's fraction is scaled to hit points for the breakdown in the same
                    // way as the total above; a null perk list stays null.
                    List<Pair<string, float>> defSpecHealthIncreasePerks = healthPerks == null ? null : healthPerks.Select(inc => new Pair<string, float>(inc.Key, inc.Value * levelDef.health)).ToList();
                    // The bonus total is hero amount plus perk amount, rounded: 300 + 200 = 500 in
                    // the running example.
                    skillIncreaseData = new SkillIncreaseData(Formatter.SmartRound(skillModifiers + defSkillIncreaseDataPerk), defSpecHealthIncreasePerks, totalHeroIncrease, Formatter.SmartRound);
                }

                // The row's value is the level's own health; every bonus lives only in the
                // increase data.
                details.Add(new ItemDetailsEntry(Locale.Locale.TryGet("health"), "health", Formatter.SplitNumber(levelDef.health), Locale.Locale.TryGet("tooltip_building_health"), skillIncreaseData));
            }
			
			return details;
		}
        /// <summary>
        /// Perks come from one of three providers, checked in this order. A def with an
        /// expireDuration counts as temporary and gets the empty provider, so no perk bonus shows
        /// for it. Otherwise the clan provider is used while the game state is a carrier one, and
        /// the target provider in every other case.
        /// </summary>
        protected virtual IPerksProvider GetPerkProvider()
        {
            var isTemporary = _def.expireDuration.HasValue;
            if (isTemporary)
            {
                return _perkManager.GetEmptyPerkProvider();
            }
            if (GameStateTools.IsCarrier(GameStateManager.GameState))
            {
                return _perkManager.GetClanPerkProvider();
            }   
            
            return _perkManager.GetTargetPerkProvider();
            
        }

		/// <summary>
		/// nextLevel must be at least 1, because the current level is read at nextLevel - 1 and
		/// both levels must exist. The row shows the current health, with a delta only when the
		/// next level has more. For 1500 then 1800, it shows 1500 with 300 as the increase.
		/// </summary>
		public virtual List<ItemDetailsEntry> GetUpgradeDetails(int nextLevel)
		{
			InfoDetailsIncreaseData healthIncreaseData = null;

			T currentLevelDef = GetLevel(nextLevel - 1);
			T nextLevelDef = GetLevel(nextLevel);
			int value = nextLevelDef.health - currentLevelDef.health;
			if (value > 0)
			{
                // The formatted string is assigned straight to InfoDetailsIncreaseData through its
                // conversion from string.
                healthIncreaseData = Formatter.SplitNumber(value);
			}

		    List<ItemDetailsEntry> details = new List<ItemDetailsEntry>();

            // The row appears if the item has health now or gains it; a level whose health stays
            // at zero adds nothing, and a drop shows the current value with no delta.
            if (currentLevelDef.health > 0 || healthIncreaseData != null)
            {
		        details.Add(new ItemDetailsEntry(Locale.Locale.TryGet("health"), "health", Formatter.SplitNumber(currentLevelDef.health), Locale.Locale.TryGet("tooltip_building_health"), healthIncreaseData));	    
            }

            return details;
		}

		/// <summary>
		/// level is used as an index into the def's levels. The cast to T is an explicit reference
		/// cast, so it throws if the stored level is not a T.
		/// </summary>
		protected T GetLevel(int level)
		{
            return (T) _def.levels[level];
		}

        #region Nested Classes

        /// <summary>
        /// Black market details add one reputation limit row per reputation type after the health
        /// rows.
        /// </summary>
        class BlackMarketDetails : MapItemDetails<BlackMarketLevelDef>
        {
            public BlackMarketDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager) : base(defId, logic, perkManager)
            {
            }



            public override List<ItemDetailsEntry> GetInfoDetails(int level, List<KeyValuePair<string, MapObjectStatsBoost>> affectingHeroStats, MapObjectStatsBoost clanStats)
            {
                List<ItemDetailsEntry> details = base.GetInfoDetails(level, affectingHeroStats, clanStats);
                BlackMarketLevelDef levelDef = GetLevel(level);


                foreach (string reputationType in levelDef.reputationLimits.Keys)
                {
                    int value = levelDef.reputationLimits[reputationType];
                    // The tooltip here is a key built from the reputation type and passed as it
                    // stands, without a Locale lookup.
                    string tooltip = reputationType + "_points";
                    details.Add(new ItemDetailsEntry(Locale.Locale.TryGet("reputation_limit"), reputationType, value.ToString(), tooltip, null));
                }
                
                return details;
            }

            /// <summary>
            /// Lists one reputation limit row per type, showing the current limit. The types come
            /// from the next level when it is present, so a type that appears only at the next
            /// level is listed with a current value of 0.
            /// </summary>
            public override List<ItemDetailsEntry> GetUpgradeDetails(int nextLevel)
            {
                List<ItemDetailsEntry> details = base.GetUpgradeDetails(nextLevel);
                var nextLevelDef = GetLevel(nextLevel);
                var currentLevelDef = GetLevel(nextLevel - 1);

                // Falls back to the current level's limits only when the stored next level is
                // null.
                var dict = nextLevelDef != null ? nextLevelDef.reputationLimits : currentLevelDef.reputationLimits;

                Func<float, string> format = (float f) => Formatter.SplitNumber((long)f);
                foreach (string reputationType in dict.Keys)
                {
                    // A type missing from the current level counts as 0, so a new type with a
                    // limit of 50 shows 0 with +50.
                    int currentValue = 0; currentLevelDef.reputationLimits.TryGetValue(reputationType, out currentValue);
                    int increasePerk = 0;
                    InfoDetailsIncreaseData increaseData = null;
                    if (nextLevelDef != null)
                    {
                        // Only a rise gets a delta; an equal or lower limit shows the current
                        // value alone.
                        var deltaLimit = dict[reputationType] - currentValue;
                        if (deltaLimit > 0)
                        {
                            increaseData = format(deltaLimit);
                        }
                    }
                    else
                    {
                        float defSpecReputationLimitPerk = 0f;
                        // With no next level, a positive perk fraction scales the current limit:
                        // 0.2 on a limit of 100 gives 20, shown over a collection built on the
                        // current value.
                        if (defSpecReputationLimitPerk > 0)
                        {
                            increasePerk = Mathf.RoundToInt(currentValue * defSpecReputationLimitPerk);
                            increaseData = new SkillIncreaseData(
                                                format(increasePerk),
                                                null,
                                                new HeroSkillBonusCollection(currentValue, format),
                                                format);
                        }
                    }

                    // Unlike the info view, the upgrade row uses one fixed tooltip key for every
                    // reputation type.
                    details.Add(new ItemDetailsEntry(Locale.Locale.TryGet("reputation_limit"), reputationType, format(currentValue), "tooltip_reputation_points", increaseData));
                }
                
                return details;
            }
        }

        /// <summary>
        /// Builders base details add a single row with the level's maximum builder count.
        /// </summary>
        class BuildersBaseDetails : MapItemDetails<BuildersBaseLevelDef>
        {
            public BuildersBaseDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager) : base(defId, logic, perkManager)
            {
            }

            public override List<ItemDetailsEntry> GetInfoDetails(int level, List<KeyValuePair<string, MapObjectStatsBoost>> affectingHeroStats, MapObjectStatsBoost clanStats)
            {
                List<ItemDetailsEntry> details = base.GetInfoDetails(level, affectingHeroStats, clanStats);
                BuildersBaseLevelDef levelDef = GetLevel(level);

                details.Add(new ItemDetailsEntry(Locale.Locale.TryGet("builders"), "builders", levelDef.maxBuilders.ToString(), Locale.Locale.TryGet("tooltip_builders_count"), null));

                return details;
            }

            public override List<ItemDetailsEntry> GetUpgradeDetails(int nextLevel)
            {
                List<ItemDetailsEntry> details = base.GetUpgradeDetails(nextLevel);
                BuildersBaseLevelDef nextLevelDef = GetLevel(nextLevel);
                BuildersBaseLevelDef currentLevelDef = GetLevel(nextLevel - 1);

                InfoDetailsIncreaseData increaseData = null;
                // A rise in maxBuilders is shown as plain digits; no change or a drop leaves the
                // increase empty.
                int value = nextLevelDef.maxBuilders - currentLevelDef.maxBuilders;
                if (value > 0)
                {
                    increaseData = value.ToString();
                }
                details.Add(new ItemDetailsEntry(Locale.Locale.TryGet("builders"), "builders", currentLevelDef.maxBuilders.ToString(), Locale.Locale.TryGet("tooltip_builders_count"), increaseData));

                return details;
            }
        }

		/// <summary>
		/// Command post details override only the upgrade view, so their info view shows just the
		/// health row.
		/// </summary>
		class CommandPostDetails : MapItemDetails<CommandPostLevelDef>
		{
            public CommandPostDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager) : base(defId, logic, perkManager)
			{
			}
			
			public override List<ItemDetailsEntry> GetUpgradeDetails(int nextLevel)
			{
				List<ItemDetailsEntry> details = base.GetUpgradeDetails(nextLevel);

				InfoDetailsIncreaseData battleEnergyIncreaseData = null;
				CommandPostLevelDef nextLevelDef = GetLevel(nextLevel);
				CommandPostLevelDef currentLevelDef = GetLevel(nextLevel - 1);

				// The current energy is formatted with SplitNumber, but the rise is shown as plain
				// digits: going from 10 to 12 shows 10 with 2.
				int value = nextLevelDef.energy - currentLevelDef.energy;
				if (value > 0)
				{
				    battleEnergyIncreaseData = value.ToString();
				}

                details.Add(new ItemDetailsEntry(Locale.Locale.TryGet("btl_nrg"), "battle_energy", Formatter.SplitNumber(currentLevelDef.energy), Locale.Locale.TryGet("tooltip_battle_energy"), battleEnergyIncreaseData));

				return details;
			}
		}

		protected abstract partial class DefenseMapItemDetails<V> : MapItemDetails<T>
            where V : TowerLevelDef
		{
            protected DefenseMapItemDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager) : base(defId, logic, perkManager)
			{
			}

			/// <summary>
			/// Damage per second for a level. A null modifier means no boosts, and that plain value
			/// is the baseline the bonuses below are measured against.
			/// </summary>
			protected abstract float CalculateDPS(V levelDef, MapObjectStatsBoost skillModifiers = null);

			/// <summary>
			/// Tooltip for the damage per second row; the bonus is passed so the hint can show it
			/// with a plus sign.
			/// </summary>
			protected abstract string GetDpsHint(V levelDef, float bonus);

			/// <summary>
			/// The damage per second row. The heroes' and the clan's boosts make its bonus, with
			/// each hero's share as a fraction of the plain value.
			/// </summary>
			protected ItemDetailsEntry GetDpsDetails(V levelDef, List<KeyValuePair<string, MapObjectStatsBoost>> affectingHeroStats, MapObjectStatsBoost clanStats)
			{
				// Baseline damage per second with no boosts.
				float dps = CalculateDPS(levelDef);
				// Clan stats join the hero boosts only for the total bonus; they do not appear in
				// the per-hero breakdown.
				var boosts = affectingHeroStats.Select(kvp => kvp.Value).ToList();
				if (clanStats != null)
					boosts.Add(clanStats);
				// The bonus is boosted damage per second minus the plain value: 100 plain and 130
				// boosted give 30.
				float bonus = CalculateDPS(levelDef, DefTools.MergeHeroBoosts(boosts, _logic.Defs)) - dps;

				SkillIncreaseData increaseData = null;
				// The positive dps requirement also guards the division used for each hero's share
				// below.
				if (bonus > 0 && dps > 0)
				{
					var heroBonuses = new HeroSkillBonusCollection(dps, Formatter.SmartRound);
					// Each hero is measured on its own: a hero whose boost alone raises 100 to 110
					// gets a share of 110 / 100 - 1 = 0.1. Heroes whose share is not positive are
					// dropped.
					heroBonuses.Add(affectingHeroStats
						.Select(kvp => new Pair<string, float>(kvp.Key, CalculateDPS(levelDef, DefTools.MergeHeroBoosts(new[] { kvp.Value }, _logic.Defs)) / dps - 1f))
						.Where(p => p.Value > 0));
					increaseData = new SkillIncreaseData(Formatter.SmartRound(bonus), null, heroBonuses, Formatter.SmartRound);
				}

				// The shown value is the plain damage per second, truncated to a whole number; the
				// hint receives the unrounded bonus.
				return new ItemDetailsEntry(Locale.Locale.TryGet("damage_per_second"), "damage", Formatter.SplitNumber((long)dps), GetDpsHint(levelDef, bonus), increaseData);
			}
		}

		/// <summary>
		/// Dock details show one capacity row per resource in both views; neither view reads hero
		/// or clan stats.
		/// </summary>
		class DockDetails : MapItemDetails<DockLevelDef>
		{
            public DockDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager) : base(defId, logic, perkManager)
			{
			}

			public override List<ItemDetailsEntry> GetInfoDetails(int level, List<KeyValuePair<string, MapObjectStatsBoost>> affectingHeroStats, MapObjectStatsBoost clanStats)
			{
				List<ItemDetailsEntry> details = base.GetInfoDetails(level, affectingHeroStats, clanStats);

				var levelDef = GetLevel(level);
			    // A null next level selects the info path in AddDetailsInfo.
			    AddDetailsInfo(details, levelDef, null);

                return details;
            }

			public override List<ItemDetailsEntry> GetUpgradeDetails(int nextLevel)
			{
				List<ItemDetailsEntry> details = base.GetUpgradeDetails(nextLevel);

				var currentLevelDef = GetLevel(nextLevel - 1);
                var nextLevelDef = GetLevel(nextLevel);
                // In the upgrade view, the capacity shown is the current level's, and the delta
                // comes from the next level.
                AddDetailsInfo(details, currentLevelDef, nextLevelDef);

				return details;
			}

			/// <summary>
			/// Resource keys come from the next level's capacity when one is given, so the upgrade
			/// view also lists resources that only the next level holds. Their base capacity then
			/// comes from GetBaseCapacity on the current level.
			/// </summary>
			private void AddDetailsInfo(List<ItemDetailsEntry> infos, DockLevelDef levelDef, DockLevelDef nextLevelDef)
			{
			    var resources = levelDef.capacity;
                if (nextLevelDef != null)
                {
                    resources = nextLevelDef.capacity;
                }

                Func<float, string > format = (float f) => Formatter.SplitNumber((long)f);

				// Capacities are wrapped in PlayerResources so the rows follow its sorted order.
				var resList = PlayerResources.Create(resources).GetDataSorted();
				foreach (var resPair in resList)
				{
                    // In the info view, a resource that the level's own capacity lacks is skipped;
                    // in the upgrade view it stays so a new resource can be shown.
                    if (!levelDef.capacity.ContainsKey(resPair.Key) && nextLevelDef == null) continue;
				    var baseCap = levelDef.GetBaseCapacity(resPair.Key);

                    long deltaCap = 0;
                    InfoDetailsIncreaseData increaseData = null;
                    if (nextLevelDef != null)
                    {
                        // The delta is the next capacity minus the current base: 1000 rising to
                        // 1500 shows +500; no rise shows no delta.
                        var valueToLevel = resources[resPair.Key] - baseCap;
                        if (valueToLevel > 0)
                        {
                            increaseData = format(valueToLevel);
                        }
                    }
                    else
                    {
                        // In the info view, a positive perk fraction is applied to the base
                        // capacity and rounded: 0.1 on 1000 gives 100.
                        var perkVal = GetPerkValue(resPair.Key);
                        if (perkVal > 0)
                        {
                            deltaCap = (long)Math.Round(baseCap * perkVal);
                            increaseData = new SkillIncreaseData(format(deltaCap), null, new HeroSkillBonusCollection(baseCap, format), format);
                        }
                    }

				    // The row value is always the base capacity; any perk or level gain is only in
				    // the increase data.
				    infos.Add(new ItemDetailsEntry(Locale.Locale.TryGet("capacity"), resPair.Key, Formatter.SplitNumber(baseCap), Locale.Locale.TryGet("tooltip_boat_capacity"), increaseData));
                }
            }
            private float GetPerkValue(string resource)
			{
				return 0f;
            }
        }

		#region Resource storages

		#region Resource generator

		partial class ResGeneratorDetails : MapItemDetails<ResGeneratorLevelDef>
		{
            public ResGeneratorDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager) : base(defId, logic, perkManager)
			{
			}

			public override List<ItemDetailsEntry> GetInfoDetails(int level, List<KeyValuePair<string, MapObjectStatsBoost>> affectingHeroStats, MapObjectStatsBoost clanStats)
			{
				List<ItemDetailsEntry> details = base.GetInfoDetails(level, affectingHeroStats, clanStats);
				
				var levelDef = GetLevel(level);

				AddDetailsInfo(details, levelDef, clanStats);

				return details;
			}

			public override List<ItemDetailsEntry> GetUpgradeDetails(int nextLevel)
			{
				List<ItemDetailsEntry> details = base.GetUpgradeDetails(nextLevel);
				var nextLevelDef = GetLevel(nextLevel);
				var currentLevelDef = GetLevel(nextLevel - 1);

				// The upgrade view compares the current level with the next for both capacity and
				// rate.
				AddNextLevelDetailsInfo(details, currentLevelDef, nextLevelDef);

				return details;
			}

			/// <summary>
			/// The info view lists the level's capacity and rate rows; clan stats boost no
			/// resource generation, so they add nothing here.
			/// </summary>
			private void AddDetailsInfo(List<ItemDetailsEntry> infos, ResGeneratorLevelDef levelDef, MapObjectStatsBoost clanStats)
			{
				// Every capacity row comes first and every rate row after, each in the order its
				// dictionary yields its entries.
				foreach (var cap in levelDef.capacity)
					infos.Add(new ItemDetailsEntry(Locale.Locale.TryGet("generator_capacity"), cap.Key, Formatter.SplitNumber(cap.Value), Locale.Locale.TryGet("tooltip_generator_capacity")));
				foreach (var rate in levelDef.rate)
					infos.Add(new ItemDetailsEntry(string.Format(Locale.Locale.TryGet("formatted_rate"), Locale.Locale.TryGet(rate.Key)), rate.Key, Formatter.SplitNumber(rate.Value), Locale.Locale.TryGet("tooltip_resource_rate")));
			}

			/// <summary>
			/// Capacity rows come from the next level's resources, with a missing current value
			/// counted as 0. A resource whose capacity does not change gets no row, while a drop
			/// does get a row with a negative delta. Going from 500 to 800 shows 500 with 300.
			/// </summary>
			private void AddNextLevelDetailsInfo(List<ItemDetailsEntry> infos, ResGeneratorLevelDef levelDef, ResGeneratorLevelDef nextLevelDef)
			{
				var storageCap = nextLevelDef.capacity;
				foreach (string resId in storageCap.Keys)
				{
					int curCapacity = 0;
					levelDef.capacity.TryGetValue(resId, out curCapacity);
					int delta = storageCap[resId] - curCapacity;

				    // Unchanged capacities are left out entirely rather than shown without a
				    // delta.
				    if (delta == 0) continue;

				    string deltaStr = Formatter.SplitNumber(delta);
				    infos.Add(new ItemDetailsEntry(Locale.Locale.TryGet("generator_capacity"), resId, Formatter.SplitNumber(curCapacity), Locale.Locale.TryGet("tooltip_generator_capacity"), deltaStr));
				}

				var resourceRate = nextLevelDef.rate;
				// Rate rows follow the current level's resources, so a rate that exists only at
				// the next level is not listed. A rate missing from the next level counts as no
				// change.
				foreach (var curRes in levelDef.rate)
				{
					int deltaRate = 0;
					if (resourceRate.ContainsKey(curRes.Key))
					{
                        deltaRate = resourceRate[curRes.Key] - curRes.Value;
					}
				    // Every current rate gets a row, but a delta appears only when the rate rises.
				    infos.Add(new ItemDetailsEntry(string.Format(Locale.Locale.TryGet("formatted_rate"), Locale.Locale.TryGet(curRes.Key)), curRes.Key, Formatter.SplitNumber(curRes.Value), Locale.Locale.TryGet("tooltip_resource_rate"), deltaRate > 0 ? Formatter.SplitNumber(deltaRate) : null));
				}
			}

			/// <summary>
			/// Adds up the power of a hero skill's resource generation effects for the rates this
			/// level produces. Each effect with a resGenIncrease counts once for every matching
			/// rate resource, and a null resourceId matches all of them. The power for each
			/// resource is added to resIncreases, and the running total is returned. With rates for
			/// two resources and one effect with no resourceId, the power goes to both keys and is
			/// counted twice in the total.
			/// </summary>
			private double CalcSkillPower(ResGeneratorLevelDef levelDef, ref Dictionary<string, double> resIncreases, string skillId, int fusion = -1, int level = -1)
			{
			    double res = 0;

			    var effectDefData = _logic.Defs.heroSkills[skillId].effects;
			    // The index counts every effect, including those skipped below, so it matches the
			    // effect's position in the skill's list as passed to the power queries.
			    var effect_ndx = -1;

			    foreach (var effect in effectDefData)
			    {
			        effect_ndx++;

			        var resGenIncrease = effect.resGenIncrease;
			        if (resGenIncrease == null)
			        {
			            continue;
			        }
                    
			        foreach (var curRes in levelDef.rate.Keys)
			        {
			            if (resGenIncrease.resourceId != null && resGenIncrease.resourceId != curRes)
			            {
			                continue;
			            }

			            double increase = 0;
			            // A fusion value other than -1 selects the fusion-based power query;
			            // otherwise the slot query is used with the given level.
			            if (fusion != -1)
			            {
			                increase = _logic.Queries.CalculateSkillPower(skillId, fusion, effect_ndx);
			            }
			            else
			            {
			                increase = _logic.Queries.CalculateSlotSkillPower(skillId, level, effect_ndx);
			            }
			            // The first effect for a resource creates its entry, and later effects add
			            // to it.
			            if (!resIncreases.ContainsKey(curRes))
			            {
			                resIncreases[curRes] = increase;
			            }
			            else
			            {
			                resIncreases[curRes] += increase;
			            }

			            res += increase;
			        }
			    }

			    return res;
			}
		}
		#endregion

        /// <summary>
        /// Describes resource storages like HQ, ResourceStorage and SafeBox
        /// </summary>
        class ResStorageDetails<V> : MapItemDetails<V> where V : ResourceStorageLevelDef
        {
            public ResStorageDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager) : base(defId, logic, perkManager)
            {
            }

            public override List<ItemDetailsEntry> GetInfoDetails(int level, List<KeyValuePair<string, MapObjectStatsBoost>> affectingHeroStats, MapObjectStatsBoost clanStats)
            {
                List<ItemDetailsEntry> details = base.GetInfoDetails(level, affectingHeroStats, clanStats);
                
                var levelDef = GetLevel(level);
                // The null next level makes AddDetailsInfo take the info path with perk bonuses.
                AddDetailsInfo(details, levelDef, null);

                return details;
            }

            public override List<ItemDetailsEntry> GetUpgradeDetails(int nextLevel)
            {
                List<ItemDetailsEntry> details = base.GetUpgradeDetails(nextLevel);
                var curLeveldef = GetLevel(nextLevel - 1);
                var nextLevelDef = GetLevel(nextLevel);
                // The upgrade view shows the current capacity with the rise to the next level.
                AddDetailsInfo(details, curLeveldef, nextLevelDef);

                return details;
            }

            /// <summary>
            /// Shows one capacity row per resource, sorted with the MixedResources comparer. When a
            /// next level is given, resources come from it and each delta is the next capacity
            /// minus the current base. Otherwise each delta is the perk gain on top of the base
            /// capacity.
            /// </summary>
            void AddDetailsInfo(List<ItemDetailsEntry> infos, ResourceStorageLevelDef levelDef, ResourceStorageLevelDef nextLevelDef)
            {
                var capacity = levelDef.capacity;
                if (nextLevelDef != null)
                {
                    capacity = nextLevelDef.capacity;
                }

                // The provider follows GetPerkProvider, so a temporary item gets no perk gain
                // here.
                var curPerks = GetPerkProvider();

                Func<float, string> format = (float f) => Formatter.SplitNumber((long)f);
                var sortedCaps =
                    capacity
                        .OrderBy(p => p.Key, Comparers.MixedResources)
                        .ToDictionary(p => p.Key, p => p.Value);

                foreach (var resPair in sortedCaps)
                {                
                    // In the info view, resources absent from this level's capacity are skipped;
                    // in the upgrade view, resources new at the next level are kept.
                    if (!levelDef.capacity.ContainsKey(resPair.Key) && nextLevelDef == null) continue;
                    int baseCap = levelDef.GetBaseCapacity(resPair.Key);
                    InfoDetailsIncreaseData increaseData = null;
                    if (nextLevelDef != null)
                    {
                        // The value comes from the sorted copy, which holds the next level's
                        // capacities here: 10000 rising to 15000 shows +5000.
                        var valueToLevel = sortedCaps[resPair.Key] - baseCap;
                        if (valueToLevel > 0)
                        {
                            increaseData = format(valueToLevel);
                        }
                    }
                    else
                    {
                        // GetCapacity gives the capacity with perks applied. The difference from
                        // the base is the perk gain: 12000 against 10000 shows +2000, with the
                        // contributing perks from GetCapacityPerks.
                        var caps = levelDef.GetCapacity(resPair.Key, _logic, _defId, curPerks);
                        var deltaCap = caps - baseCap;

                        if (deltaCap > 0)
                        {
                            increaseData = new SkillIncreaseData(
                                                            format(deltaCap),
                                                            levelDef.GetCapacityPerks(resPair.Key, _logic, _defId, curPerks),
                                                            new HeroSkillBonusCollection(baseCap, format),
                                                            format);
                        }
                    }

                    // The tooltip comes from GetHint, so a subclass can change it for every
                    // capacity row.
                    infos.Add(new ItemDetailsEntry(Locale.Locale.TryGet("capacity"), resPair.Key, Formatter.SplitNumber(baseCap), GetHint(), increaseData));
                }
            }


            /// <summary>
            /// Tooltip for capacity rows; safe boxes override it.
            /// </summary>
            protected virtual string GetHint()
            {
                return Locale.Locale.TryGet("tooltip_storage_capacity");
            }
        }

		#endregion

		/// <summary>
		/// Headquarters details add reputation limits after the health and capacity rows of a
		/// resource storage.
		/// </summary>
		class HeadquartersDetails : ResStorageDetails<HeadquartersLevelDef>
		{
            public HeadquartersDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager) : base(defId, logic, perkManager)
			{
			}

			public override List<ItemDetailsEntry> GetInfoDetails(int level, List<KeyValuePair<string, MapObjectStatsBoost>> affectingHeroStats, MapObjectStatsBoost clanStats)
			{
				List<ItemDetailsEntry> details = base.GetInfoDetails(level, affectingHeroStats, clanStats);

				// Clan headquarters defs get no reputation rows in the info view.
				if (!(_def is ClanHeadquartersDef))
				{
                    HeadquartersDetails.AddReputationLimitsInfo(details, GetLevel(level));
				}

				return details;
			}

			public override List<ItemDetailsEntry> GetUpgradeDetails(int nextLevel)
			{
				List<ItemDetailsEntry> details = base.GetUpgradeDetails(nextLevel);

                // The upgrade view lists the current level's limits only, with no deltas.
                HeadquartersDetails.AddReputationLimitsInfo(details, GetLevel(nextLevel - 1));

				return details;
			}
			
			/// <summary>
			/// One row per reputation type with its limit; the tooltip is a key built from the
			/// type, passed without a Locale lookup.
			/// </summary>
			static void AddReputationLimitsInfo(List<ItemDetailsEntry> list, HeadquartersLevelDef levelDef)
			{
				foreach (var reputationType in levelDef.reputationLimits.Keys)
				{
					int value = levelDef.reputationLimits[reputationType];
					string tooltip = reputationType + "_points";
					list.Add(new ItemDetailsEntry(Locale.Locale.TryGet("reputation_limit"), reputationType, value.ToString(), tooltip, null));	
				}
			}
		}

		/// <summary>
		/// Mine details add a damage row only in the upgrade view.
		/// </summary>
		class MineDetails : MapItemDetails<MineLevelDef>
		{
            public MineDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager) : base(defId, logic, perkManager)
			{
			}

			public override List<ItemDetailsEntry> GetUpgradeDetails(int nextLevel)
			{
				List<ItemDetailsEntry> details = base.GetUpgradeDetails(nextLevel);

				var nextLevelDef = GetLevel(nextLevel);
				var currentLevelDef = GetLevel(nextLevel - 1);

				InfoDetailsIncreaseData damageIncreaseData = null;
				int damageIncrease = nextLevelDef.damage - currentLevelDef.damage;
                
                if (damageIncrease > 0)
				{
					damageIncreaseData = Formatter.SplitNumber(damageIncrease);
				}

                // The shown value comes from GetTooltipValueStringWithDelta with both levels'
                // damage, while the separate increase appears only when damage rises.
                var damage = Utils.Utils.GetTooltipValueStringWithDelta(nextLevelDef.damage, currentLevelDef.damage);

                details.Add(new ItemDetailsEntry(Locale.Locale.TryGet("damage"), "damage", damage, Locale.Locale.TryGet("tooltip_damage"), damageIncreaseData));

				return details;
			}

			/// <summary>
			/// Adds a percentage boost to the level's damage, truncated to a whole number: 250
			/// damage with a boost of 10 gives 25, so 275. A null modifier returns the damage
			/// unchanged.
			/// </summary>
			float CalculateDPS(MineLevelDef levelDef, MapObjectStatsBoost skillModifiers = null)
			{
				var modifier_perk = 0;
				int res = levelDef.damage;

				if (skillModifiers != null)
				{
					modifier_perk = (int)(res * skillModifiers.damage / 100d);
				}
				
				return res + modifier_perk;
			}
		}

		#region Towers
		/// <summary>
		/// Serves tesla towers and neuro machineguns: a damage per second row plus a stun duration
		/// row.
		/// </summary>
		class TimeTowerDetails : DefenseMapItemDetails<TimeTowerLevelDef>
		{
            public TimeTowerDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager) : base(defId, logic, perkManager)
			{
			}

			public override List<ItemDetailsEntry> GetInfoDetails(int level, List<KeyValuePair<string, MapObjectStatsBoost>> affectingHeroStats, MapObjectStatsBoost clanStats)
			{
				List<ItemDetailsEntry> details = base.GetInfoDetails(level, affectingHeroStats, clanStats);

				var levelDef = GetLevel(level) as TimeTowerLevelDef;
                
				details.Add(GetDpsDetails(levelDef, affectingHeroStats, clanStats));
				// Durations are stored in milliseconds and shown in seconds: 2500 shows as 2.5.
				// This tooltip key is passed as it stands, without a Locale lookup.
				details.Add(new ItemDetailsEntry(Locale.Locale.TryGet("timegun_stun_duration_label"), "duration", Formatter.FloatToString(levelDef.duration / 1000f), "timegun_stun_duration_tooltip", null));

				return details;
			}

			public override List<ItemDetailsEntry> GetUpgradeDetails(int nextLevel)
			{
				List<ItemDetailsEntry> details = base.GetUpgradeDetails(nextLevel);

				var nextLevelDef = GetLevel(nextLevel) as TimeTowerLevelDef;
				var currentLevelDef = GetLevel(nextLevel - 1) as TimeTowerLevelDef;

				// Current damage per second, unboosted and truncated.
				int damagePerSecond = (int)CalculateDPS(currentLevelDef);

				InfoDetailsIncreaseData damageIncreaseData = null;
				// The next level's value comes straight from DefTools with the def's attack time,
				// which is the same unboosted calculation; only a positive difference becomes the
				// increase.
				int damageIncrease = (int)DefTools.CalculateDPS(nextLevelDef.damage, ((TowerDef)_def).attackTime) - damagePerSecond;
				if (damageIncrease > 0)
				{
                    damageIncreaseData = Formatter.SplitNumber(damageIncrease);
				}

				var damage = Utils.Utils.GetTooltipValueStringWithDelta(nextLevelDef.damage, currentLevelDef.damage);
				
				// The hint receives the damage with its level delta, the attack time in seconds,
				// and an empty bonus.
				details.Add(new ItemDetailsEntry(Locale.Locale.TryGet("damage_per_second"), "damage", Formatter.SplitNumber(damagePerSecond), Locale.Locale.TryGet("tooltip_damage_per_second", damage, Formatter.FloatToString(((TowerDef)_def).attackTime / 1000f), string.Empty), damageIncreaseData));

				if (nextLevelDef != null)
				{
					// The duration delta is shown in seconds whatever its sign, so an unchanged
					// duration shows 0.
					int deltaDuration = nextLevelDef.duration - currentLevelDef.duration;
					details.Add(new ItemDetailsEntry(Locale.Locale.TryGet("timegun_stun_duration_label"), "duration", Formatter.FloatToString(currentLevelDef.duration / 1000f), "timegun_stun_duration_tooltip", Formatter.FloatToString(deltaDuration / 1000f)));
				}

				return details;
			}

			/// <summary>
			/// A positive bonus is prefixed with a plus sign; otherwise the bonus part of the hint
			/// is empty.
			/// </summary>
			protected override string GetDpsHint(TimeTowerLevelDef levelDef, float bonus)
			{
				string deltaDamageStr = bonus > 0 ? "+" + Formatter.FloatToString(bonus) : string.Empty;
				return Locale.Locale.TryGet("tooltip_damage_per_second", levelDef.damage, Formatter.FloatToString(((TowerDef)_def).attackTime / 1000f), deltaDamageStr);
			}

			protected override float CalculateDPS(TimeTowerLevelDef levelDef, MapObjectStatsBoost skillModifiers = null)
			{
				return DefTools.CalculateDPS(levelDef.damage, ((TowerDef)_def).attackTime, skillModifiers);
			}
		}

        /// <summary>
        /// Flame gun details reuse the time tower level type but read attack time and dot percent
        /// from a FlameGunDef, so _def must be one. They extend the damage per second hint with
        /// damage-over-time figures.
        /// </summary>
        class FlameGunDetails : DefenseMapItemDetails<TimeTowerLevelDef>
        {
            public FlameGunDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager)
                : base(defId, logic, perkManager)
            {
            }

            public override List<ItemDetailsEntry> GetInfoDetails(int level, List<KeyValuePair<string, MapObjectStatsBoost>> affectingHeroStats, MapObjectStatsBoost clanStats)
            {
                return base.GetInfoDetails(level, affectingHeroStats, clanStats);
            }

            public override List<ItemDetailsEntry> GetUpgradeDetails(int nextLevel)
            {
                List<ItemDetailsEntry> details = base.GetUpgradeDetails(nextLevel);

                var currentLevelDef = GetLevel(nextLevel - 1) as TimeTowerLevelDef;
                var nextLevelDef = GetLevel(nextLevel) as TimeTowerLevelDef;

                // Current damage per second, unboosted and truncated, as the base for the increase
                // and the dot damage.
                int damagePerSecond = (int)CalculateDPS(currentLevelDef);

                InfoDetailsIncreaseData damageIncreaseData = null;
                int damageIncrease = (int)DefTools.CalculateDPS(nextLevelDef.damage, ((FlameGunDef)_def).attackTime) - damagePerSecond;
                if (damageIncrease > 0)
                {
                    damageIncreaseData = Formatter.SplitNumber(damageIncrease);
                }

                var damage = Utils.Utils.GetTooltipValueStringWithDelta(nextLevelDef.damage, currentLevelDef.damage);
                // Durations are divided by 1000 as whole numbers here, so 2500 ms becomes 2 in the
                // hint.
                var duration = Utils.Utils.GetTooltipValueStringWithDelta(nextLevelDef.duration / 1000, currentLevelDef.duration / 1000);

                // The hint receives damage, attack time, duration, an empty bonus, and the dot
                // damage and dot bonus for the current level.
                details.Add(new ItemDetailsEntry(Locale.Locale.TryGet("damage_per_second"), "damage", Formatter.SplitNumber(damagePerSecond), Locale.Locale.TryGet("tooltip_damage_per_second_dot", damage, Formatter.FloatToString(((FlameGunDef)_def).attackTime / 1000f), duration, string.Empty, GetDotDamage(currentLevelDef), GetDotBonus(damageIncrease)), damageIncreaseData));

                return details;
            }

            /// <summary>
            /// The dot damage is the plain damage per second times dotPercent as a percentage: 40
            /// with a dotPercent of 25 gives 10. It is formatted with float ToString, not
            /// Formatter.
            /// </summary>
            private string GetDotDamage(TimeTowerLevelDef levelDef)
            {
                return (CalculateDPS(levelDef)*(((FlameGunDef)_def).dotPercent/100f)).ToString();
            }

            /// <summary>
            /// An increase of zero or less gives an empty string. Otherwise the same percentage of
            /// it is shown with a plus sign: 20 with a dotPercent of 25 gives "+5".
            /// </summary>
            private string GetDotBonus(float damageBonus)
            {
                if (damageBonus <= 0)
                {
                    return string.Empty;
                }

                return "+" + (damageBonus * ((FlameGunDef) _def).dotPercent/100f );
            }

            protected override float CalculateDPS(TimeTowerLevelDef levelDef, MapObjectStatsBoost skillModifiers = null)
            {
                return DefTools.CalculateDPS(levelDef.damage, ((FlameGunDef)_def).attackTime, skillModifiers);
            }

            protected override string GetDpsHint(TimeTowerLevelDef levelDef, float bonus)
            {
                string deltaDamageStr = bonus > 0 ? "+" + Formatter.FloatToString(bonus) : string.Empty;
                return Locale.Locale.TryGet("tooltip_damage_per_second_dot", levelDef.damage, Formatter.FloatToString(((FlameGunDef)_def).attackTime / 1000f), Formatter.FloatToString(levelDef.duration / 1000f), deltaDamageStr, GetDotDamage(levelDef), GetDotBonus(bonus));
            }
        }

		/// <summary>
		/// Serves every TowerDef that Create does not send to TimeTowerDetails, adding a damage per
		/// second row after health.
		/// </summary>
		class SniperTowerDetails : DefenseMapItemDetails<TowerLevelDef>
		{
            public SniperTowerDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager) : base(defId, logic, perkManager)
			{
			}

			public override List<ItemDetailsEntry> GetInfoDetails(int level, List<KeyValuePair<string, MapObjectStatsBoost>> affectingHeroStats, MapObjectStatsBoost clanStats)
			{
				List<ItemDetailsEntry> details = base.GetInfoDetails(level, affectingHeroStats, clanStats);

				var levelDef = GetLevel(level) as TowerLevelDef;
				details.Add(GetDpsDetails(levelDef, affectingHeroStats, clanStats));

				return details;
			}

			public override List<ItemDetailsEntry> GetUpgradeDetails(int nextLevel)
			{
				List<ItemDetailsEntry> details = base.GetUpgradeDetails(nextLevel);

				var nextLevelDef = GetLevel(nextLevel) as TowerLevelDef;
				var currentLevelDef = GetLevel(nextLevel - 1) as TowerLevelDef;

				// Current damage per second, unboosted and truncated; the increase is the next
				// level's unboosted value minus it.
				int damagePerSecond = (int)CalculateDPS(currentLevelDef);
				
				InfoDetailsIncreaseData damageIncreaseData = null;
				int damageIncrease = (int)DefTools.CalculateDPS(nextLevelDef.damage, ((TowerDef)_def).attackTime) - damagePerSecond;
				if (damageIncrease > 0)
				{
                    damageIncreaseData = Formatter.SplitNumber(damageIncrease);
				}
				
				var damage = Utils.Utils.GetTooltipValueStringWithDelta(nextLevelDef.damage, currentLevelDef.damage);
				// The hint receives the damage with its level delta, the attack time in seconds,
				// and an empty bonus.
				details.Add(new ItemDetailsEntry(Locale.Locale.TryGet("damage_per_second"), "damage", Formatter.SplitNumber(damagePerSecond), Locale.Locale.TryGet("tooltip_damage_per_second", damage, Formatter.FloatToString(((TowerDef)_def).attackTime / 1000f), string.Empty), damageIncreaseData));

				return details;
			}

			protected override string GetDpsHint(TowerLevelDef levelDef, float bonus)
			{
				string deltaDamageStr = bonus > 0 ? "+" + Formatter.FloatToString(bonus) : string.Empty;
				return Locale.Locale.TryGet("tooltip_damage_per_second", levelDef.damage, Formatter.FloatToString(((TowerDef)_def).attackTime / 1000f), deltaDamageStr);
			}

			protected override float CalculateDPS(TowerLevelDef levelDef, MapObjectStatsBoost skillModifiers = null)
			{
				return DefTools.CalculateDPS(levelDef.damage, ((TowerDef)_def).attackTime, skillModifiers);
			}
		}

		/// <summary>
		/// Info for Rocket
		/// </summary>
		class RocketLauncherDetails : DefenseMapItemDetails<RocketLauncherLevelDef>
		{
            /// <summary>
            /// Rocket launcher damage per second also depends on the level's burst and the def's
            /// burst reload.
            /// </summary>
            public RocketLauncherDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager) : base(defId, logic, perkManager)
			{
			}

			public override List<ItemDetailsEntry> GetInfoDetails(int level, List<KeyValuePair<string, MapObjectStatsBoost>> affectingHeroStats, MapObjectStatsBoost clanStats)
			{
				List<ItemDetailsEntry> details = base.GetInfoDetails(level, affectingHeroStats, clanStats);

				var levelDef = GetLevel(level) as RocketLauncherLevelDef; 
			    details.Add(GetDpsDetails(levelDef, affectingHeroStats, clanStats));

				return details;
			}
			
			public override List<ItemDetailsEntry> GetUpgradeDetails(int nextLevel)
			{
				List<ItemDetailsEntry> details = base.GetUpgradeDetails(nextLevel);

			    var nextLevelDef = GetLevel(nextLevel) as RocketLauncherLevelDef; 
				var currentLevelDef = GetLevel(nextLevel - 1) as RocketLauncherLevelDef; 

				// Current unboosted damage per second, truncated; the burst overload of
				// CalculateDPS below is used as a whole number directly.
				int damagePerSecond = (int)CalculateDPS(currentLevelDef);
				
				InfoDetailsIncreaseData damageIncreaseData = null;
				int damageIncrease = DefTools.CalculateDPS(nextLevelDef.damage, nextLevelDef.burst, ((RocketLauncherDef)_def).attackTime, ((RocketLauncherDef)_def).burstReload) - damagePerSecond;
				if (damageIncrease > 0)
				{
                    damageIncreaseData = Formatter.SplitNumber(damageIncrease);
				}

				var damage = Utils.Utils.GetTooltipValueStringWithDelta(nextLevelDef.damage, currentLevelDef.damage);
				// Burst size is shown with its level delta in the hint, next to the damage.
				var burst = Utils.Utils.GetTooltipValueStringWithDelta(nextLevelDef.burst, currentLevelDef.burst);

				// The burst hint shows the reload in seconds rather than the attack time.
				details.Add(new ItemDetailsEntry(Locale.Locale.TryGet("damage_per_second"), "damage", Formatter.SplitNumber(damagePerSecond), Locale.Locale.TryGet("tooltip_damage_per_second_burst", damage, burst, Formatter.FloatToString(((RocketLauncherDef)_def).burstReload / 1000f), string.Empty), damageIncreaseData));

				return details;
			}

			protected override float CalculateDPS(RocketLauncherLevelDef levelDef, MapObjectStatsBoost skillModifiers = null)
			{
				var def = ((RocketLauncherDef)_def);
				return DefTools.CalculateDPS(levelDef.damage, levelDef.burst, def.attackTime, def.burstReload, skillModifiers);
			}

			protected override string GetDpsHint(RocketLauncherLevelDef levelDef, float bonus)
			{
				string deltaDamageStr = bonus > 0 ? "+" + Formatter.FloatToString(bonus) : string.Empty;
				return Locale.Locale.TryGet("tooltip_damage_per_second_burst", levelDef.damage, levelDef.burst, Formatter.FloatToString(((RocketLauncherDef)_def).burstReload / 1000f), deltaDamageStr);
			}
		}
		#endregion

		/// <summary>
		/// Safe box details add a protection percentage to the storage rows and give capacity rows
		/// their own tooltip.
		/// </summary>
		class SafeBoxDetails : ResStorageDetails<SafeBoxLevelDef>
		{
            public SafeBoxDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager) : base(defId, logic, perkManager)
			{
			}

			public override List<ItemDetailsEntry> GetInfoDetails(int level, List<KeyValuePair<string, MapObjectStatsBoost>> affectingHeroStats, MapObjectStatsBoost clanStats)
			{
				var details = base.GetInfoDetails(level, affectingHeroStats, clanStats);
				
				var levelDef = GetLevel(level);
				// Protection is shown as the number with a percent sign appended.
				details.Add(new ItemDetailsEntry(Locale.Locale.TryGet("protection"), "protection", levelDef.protection + "%", Locale.Locale.TryGet("tooltip_safe_percent"), null));

				return details;
			}

			public override List<ItemDetailsEntry> GetUpgradeDetails(int nextLevel)
			{
				var details = base.GetUpgradeDetails(nextLevel);
				var nextLevelDef = GetLevel(nextLevel);
				var currentLevelDef = GetLevel(nextLevel - 1);

			    var deltaValue = nextLevelDef.protection - currentLevelDef.protection;
                // A rise in protection is shown as a delta; no change or a drop leaves it empty.
                details.Add(new ItemDetailsEntry(Locale.Locale.TryGet("protection"), "protection", currentLevelDef.protection + "%", Locale.Locale.TryGet("tooltip_safe_percent"), deltaValue > 0 ? Formatter.SplitNumber(deltaValue) : null));

				return details;
			}

            /// <summary>
            /// Replaces the storage capacity tooltip for safe boxes.
            /// </summary>
            protected override string GetHint()
            {
                return Locale.Locale.TryGet("tooltip_safe_capacity");
            }
		}

		/// <summary>
		/// Weapon storage details describe the unit mutator the storage uses, compared with the
		/// unmutated unit at the player's research level.
		/// </summary>
		class WeaponStorageDetails : MapItemDetails<MapItemLevelDef>
		{
            public WeaponStorageDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager) : base(defId, logic, perkManager)
			{
			}

			public override List<ItemDetailsEntry> GetInfoDetails(int level, List<KeyValuePair<string, MapObjectStatsBoost>> affectingHeroStats, MapObjectStatsBoost clanStats)
			{
			    var details = base.GetInfoDetails(level, affectingHeroStats, clanStats);
				AddDetailsInfo(details);
                return details;
			}


		    /// <summary>
		    /// The mutator and its unit are looked up by id from the storage def. The first row
		    /// names the unit, and further rows appear only where the mutator changes a stat.
		    /// </summary>
		    private void AddDetailsInfo(List<ItemDetailsEntry> list)
			{
				var weaponStorageDef = (WeaponStorageDef)_def;
				var unitMutatorDef = _logic.Defs.unitMutators[weaponStorageDef.unitMutatorId];
				var unitDef = _logic.Defs.units[unitMutatorDef.unitId];

                list.Add(new ItemDetailsEntry(Locale.Locale.TryGet("unit_mutator_id_label"), "units", Locale.Locale.TryGet(unitDef.name), Locale.Locale.TryGet("unit_mutator_id_hint"), null));
				
				// The research level is used as an index into both the mutator's and the unit's
				// level lists, so both must reach that level.
				int unitResearchLevel = _logic.Queries.GetUnitResearchLevel(unitMutatorDef.unitId);
				if (unitMutatorDef.levels != null)
				{
					// Each stat row appears only when both values are present and differ;
					// PercentTo receives the mutator's value and the unit's value.
					if (IsDifferent(unitMutatorDef.levels[unitResearchLevel].health, unitDef.levels[unitResearchLevel].health))
					{
                        string deltaHealthStr = Formatter.PercentTo((int)unitMutatorDef.levels[unitResearchLevel].health, unitDef.levels[unitResearchLevel].health);
                        list.Add(new ItemDetailsEntry(Locale.Locale.TryGet("unit_mutator_health_increase"), "health_increase", deltaHealthStr, Locale.Locale.TryGet("unit_mutator_health_increase_hint"), null));
					}

					if (IsDifferent(unitMutatorDef.levels[unitResearchLevel].damage, unitDef.levels[unitResearchLevel].damage))
					{
                        string deltaDamageStr = Formatter.PercentTo((int)unitMutatorDef.levels[unitResearchLevel].damage, unitDef.levels[unitResearchLevel].damage);
                        list.Add(new ItemDetailsEntry(Locale.Locale.TryGet("unit_mutator_damage_increase"), "damage_increase", deltaDamageStr, Locale.Locale.TryGet("unit_mutator_damage_increase_hint"), null));
				    }

					if (IsDifferent(unitMutatorDef.levels[unitResearchLevel].heal, unitDef.levels[unitResearchLevel].heal))
					{
                        // heal and hitHeal are read with .Value only after IsDifferent has
                        // confirmed that both sides have a value.
                        string deltaHealStr = Formatter.PercentTo((int)unitMutatorDef.levels[unitResearchLevel].heal, unitDef.levels[unitResearchLevel].heal.Value);
                        list.Add(new ItemDetailsEntry(Locale.Locale.TryGet("unit_mutator_heal_increase"), "health_increase", deltaHealStr, Locale.Locale.TryGet("unit_mutator_heal_increase_hint"), null));
				    }

					if (IsDifferent(unitMutatorDef.levels[unitResearchLevel].hitHeal, unitDef.levels[unitResearchLevel].hitHeal))
					{
                        string deltaHittHealStr = Formatter.PercentTo((int)unitMutatorDef.levels[unitResearchLevel].hitHeal, unitDef.levels[unitResearchLevel].hitHeal.Value);
                        list.Add(new ItemDetailsEntry(Locale.Locale.TryGet("unit_mutator_hitheal_increase"), "damage_increase", deltaHittHealStr, Locale.Locale.TryGet("unit_mutator_hitheal_increase_hint"), null));
				    }
				}

				if (unitMutatorDef.abilityEffects != null)
				{
					foreach (var effectId in unitMutatorDef.abilityEffects)
					{
                        // Each ability effect of the mutator adds its own row, built by the unit
                        // info entry helper.
                        list.Add(InfoDialogEntry.InfoDialogUnitEntry.CreateAbilityEffectDetailsEntry(effectId, _logic, true));
					}
				}
			}

			/// <summary>
			/// A pair where either side is missing never counts as different: (5, null) gives
			/// false, (5, 6) gives true, (5, 5) gives false.
			/// </summary>
			private bool IsDifferent(int? value1, int? value2)
			{
				return (value1.HasValue && value2.HasValue) ? (value1.Value != value2.Value) : false;
			}
		}

		/// <summary>
		/// Training ground details use the base info view and replace the upgrade view.
		/// </summary>
		class TrainingGroundDetails : MapItemDetails<TrainingGroundLevelDef>
		{
            public TrainingGroundDetails(string defId, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.Perks.PerkManager perkManager) : base(defId, logic, perkManager)
			{
			}

			/// <summary>
			/// Does not call the base, so the upgrade view has no health row, only unit capacity.
			/// Going from 20 to 25 shows 20 with 5, and no rise shows no delta.
			/// </summary>
			public override List<ItemDetailsEntry> GetUpgradeDetails(int nextLevel)
			{
				var currentLevelDef = GetLevel(nextLevel - 1);
                var nextLevelDef = GetLevel(nextLevel);

				int deltaCapacity = nextLevelDef.capacity - currentLevelDef.capacity;

                return new List<ItemDetailsEntry>
				{
                    new ItemDetailsEntry(Locale.Locale.TryGet("units_capacity"), "units", currentLevelDef.capacity.ToString(), Locale.Locale.TryGet("tooltip_trainingground_capacity"), deltaCapacity > 0 ? deltaCapacity.ToString() : null),
				};
			}
		}

        #endregion
	}
}
