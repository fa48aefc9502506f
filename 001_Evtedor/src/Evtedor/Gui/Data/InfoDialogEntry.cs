/*
 * Builds the rows of an info dialog for a unit, an action or a mine at a given level, each row an
 * ItemDetailsEntry with a title, icon id, value, tooltip and optional increase data. The static
 * Create picks a concrete entry from the runtime type of the def, and for actions also from the
 * def id. Each constructor stores the def and level, then calls SetUpgrade so the upgrade cost and
 * start command are read from the shared logic once. GetDetails with showIncrease describes the
 * gain to the next level and leaves out stats that do not grow, while showBonus adds hero skill
 * and perk bonuses. Derived entries build their own rows first and then append the rows of the
 * class they extend.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.HeroAbilities;
using Evtedor.Utils;
using RSG;
using Evtedor.Perks;
using evtedor.modules.perks;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using AbilityEffectId = System.String;
using ActionDefId = System.String;
using BuildingDefId = System.String;
using DefId = System.String;
using EffectDefId = System.String;
using HeroDefId = System.String;
using PaletteDefId = System.String;
using ResearchDefId = System.String;
using UnitDefId = System.String;
using UpgradableDefId = System.String;

namespace Evtedor.Gui.Data
{
    /// <summary>
    /// Base of every dialog entry; the concrete types are nested below and are reached through
    /// Create.
    /// </summary>
    public abstract class InfoDialogEntry
    {
        /// <summary>
        /// Holds null until SetUpgrade receives a non-null upgrade; StartUpgrade calls it with this
        /// entry's DefId and null as the trailing callback.
        /// </summary>
        protected Action<string, bool, bool, Action> StartUpgradeFunc;

        /// <summary>
        /// Gives the entries defs, player data, the time provider, queries and commands; derived
        /// entries read it both in their constructors and in GetDetails.
        /// </summary>
        protected SharedLogic.ISharedLogic _logic;

        /// <summary>
        /// Private, yet the nested entry types read it, since nested types may use private members
        /// of the type that encloses them.
        /// </summary>
        private PerkManager _perkManager;

        /// <summary>
        /// Unit entries override this to return true; every other entry keeps false.
        /// </summary>
        public virtual bool Rotatable { get { return false; } }

        /// <summary>
        /// showIncrease asks for next-level differences, and showBonus asks for hero and perk bonus
        /// breakdowns; the overrides below check both flags.
        /// </summary>
        public abstract List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showHeroBonus);

        /// <summary>
        /// Stores only identity and display text; the upgrade properties keep their defaults (0 or
        /// null) until a derived constructor calls SetUpgrade.
        /// </summary>
        public InfoDialogEntry(string defId, string name, int level, string desc, string prefabId, SharedLogic.ISharedLogic logic, PerkManager perkManager)
        {
            this._logic = logic;
            this._perkManager = perkManager;
            this.DefId = defId;
            this.Level = level;
            this.Name = name;
            this.Desc = desc;
            this.PrefabId = prefabId;
        }

        public string DefId { get; private set; }

        public string Name { get; private set; }

        public string Desc { get; private set; }

        public string PrefabId { get; private set; }

        public int Level { get; private set; }

        /// <summary>
        /// This value and the cost properties below are written only by SetUpgrade, so they stay 0
        /// or null for entries whose level has no upgrade.
        /// </summary>
        public int UpgradeDuration { get; private set; }

        public Dictionary<string, int> OldUpgradeCost { get; private set; }

        public Dictionary<string, int> UpgradeCost { get; private set; }

        public int InstantUpgradeCost { get; private set; }

        public int OldInstantUpgradeCost { get; private set; }

        public int Discount { get; private set; }

        public RestrictionsDef UpgradeRestriction { get; private set; }

        /// <summary>
        /// The upgrade from this entry's level: its duration and restriction, its price as the shared
        /// logic gives it (a research sale's discount applied) and the command that starts it. A top
        /// level has no upgrade, and the entry none of these.
        /// </summary>
        protected void SetUpgrade(UpgradeDef upgrade, Func<CostData> price, Action<string, bool, bool, Action> startUpgrade)
        {
            // Returning early also leaves StartUpgradeFunc null, so a later StartUpgrade call does
            // nothing.
            if (upgrade == null)
            {
                return;
            }
            UpgradeDuration = (int)upgrade.duration;
            UpgradeRestriction = upgrade.restriction;
            // The price delegate runs only after the null check, so no cost query is made for a
            // level that has no upgrade.
            var cost = price();
            UpgradeCost = cost.cost;
            OldUpgradeCost = cost.oldCost;
            InstantUpgradeCost = cost.instantCost;
            OldInstantUpgradeCost = cost.oldInstantCost;
            Discount = cost.discount;
            StartUpgradeFunc = startUpgrade;
        }

        /// <summary>
        /// instantly and spendReal go unchanged to the stored command; nothing happens when
        /// SetUpgrade did not store one.
        /// </summary>
        public void StartUpgrade(bool instantly, bool spendReal)
        {
            if (this.StartUpgradeFunc != null)
            {
                this.StartUpgradeFunc(this.DefId, instantly, spendReal, null);
            }
        }

        /// <summary>
        /// Tries UnitDef, then ActionDef, then MineDef, and returns null for any other def type;
        /// squadId is passed only to unit entries, whose hero bonuses depend on the squad.
        /// </summary>
        public static InfoDialogEntry Create(object def, DefId defId, int level, int squadId, SharedLogic.ISharedLogic logic, PerkManager perkManager)
        {
            UnitDef unitDef = def as UnitDef;
            if (unitDef != null)
            {
                return InfoDialogUnitEntry.Create(unitDef, defId, level, squadId, logic, perkManager);
            }
            ActionDef actionDef = def as ActionDef;
            if (actionDef != null)
            {
                return InfoDialogActionEntry.Create(actionDef, defId, level, logic, perkManager);
            }
            MineDef mineDef = def as MineDef;
            if (mineDef != null)
            {
                return new InfoDialogMineEntry(mineDef, defId, level, logic, perkManager);
            }
            return null;
        }

        /// <summary>
        /// Chooses one kind of increase: a level difference if one is given, otherwise a skill or
        /// perk bonus, otherwise null. The formatter turns a number into the text the dialog shows.
        /// </summary>
        protected InfoDetailsIncreaseData GetIncreaseData(int? upgradeIncrease, float? bonusIncrease, Func<float, string> formatter, List<Pair<string, float>> perkBonuses, HeroSkillBonusCollection heroBonuses)
        {
            if (upgradeIncrease != null)
            {
                // A level difference takes precedence, so bonus arguments are ignored in increase
                // mode. The formatted string becomes an InfoDetailsIncreaseData through an
                // implicit conversion from string.
                return formatter(upgradeIncrease.Value);
            }

            // A zero or negative bonusIncrease counts as no hero skill bonus.
            var heroSkillBonus = bonusIncrease != null && bonusIncrease.Value > 0;

            // A non-null perk list counts even when it is empty, so an empty list still produces
            // SkillIncreaseData.
            var perkBonus = perkBonuses != null;
            var heroSkillsBonusWithoutSkill = heroBonuses != null && heroBonuses.GetTotalBonusMultiplier() > 0f;

            if (heroSkillBonus || perkBonus || heroSkillsBonusWithoutSkill)
            {
                float incValue = 0f;

                // A positive bonusIncrease stands alone, and perk and collection values are summed
                // only without it. Example: bonusIncrease 12 with perks [3] gives 12;
                // bonusIncrease null, perks [3] and a collection total of 5 give 8.
                if (heroSkillBonus)
                {
                    incValue += bonusIncrease.Value;
                }
                else
                {
                    if (perkBonus)
                        foreach (var perk in perkBonuses)
                            incValue += perk.Value;

                    if (heroSkillsBonusWithoutSkill)
                        incValue += heroBonuses.GetTotalBonusValue();
                }

                // Besides the formatted total, the result keeps the perk list, the hero bonus
                // collection and the formatter, so the breakdown can be shown per source.
                var skillIncrease = new SkillIncreaseData(formatter(incValue), perkBonuses, heroBonuses, formatter);
                return skillIncrease;
            }

            // Null tells the caller the row has no increase to show.
            return null;
        }

        /// <summary>
        /// Plain action entry, used for any action id not matched in Create; the specialised action
        /// entries extend it and append its rows after their own.
        /// </summary>
        private class InfoDialogActionEntry : InfoDialogEntry
        {
            protected readonly ActionDef _def;

            public InfoDialogActionEntry(ActionDef def, string defId, int level, SharedLogic.ISharedLogic logic,
                PerkManager perkManager) : base(defId, def.name, level, def.desc, def.prefabId, logic, perkManager)
            {
                _def = def;
                // An action without a levels array gets no upgrade; otherwise level must be a
                // valid index into levels.
                SetUpgrade(def.levels != null ? def.levels[level].upgrade : null, () => logic.Queries.GetActionUpgradeCost(defId, level), logic.Commands.StartActionUpgrade);
            }

            public static InfoDialogEntry Create(ActionDef def, string defId, int level, SharedLogic.ISharedLogic logic,
                PerkManager perkManager)
            {
                // Matches on the literal def id: napalm and artillery share the rockets entry,
                // freeze and smoke share the time entry, and any other id gets a plain action
                // entry.
                switch (defId)
                {
                    case "medkit":
                        return new InfoDialogMedkitEntry(def, defId, level, logic, perkManager);
                    case "napalm":
                    case "artillery":
                        return new InfoDialogRocketsEntry(def, defId, level, logic, perkManager);
                    case "flare":
                        return new InfoDialogFlareEntry(def, defId, level, logic, perkManager);
                    case "freeze":
                    case "smoke":
                        return new InfoDialogTimeEntry(def, defId, level, logic, perkManager);
                    case "enrage":
                        return new InfoDialogEnrageEntry(def, defId, level, logic, perkManager);
                    case "paratroops":
                        return new InfoDialogParatroopsEntry(def, defId, level, logic, perkManager);
                    default:
                        return new InfoDialogActionEntry(def, defId, level, logic, perkManager);
                }
            }

            public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
            {
                var res = new List<ItemDetailsEntry>();

                // Unlike the constructor, this indexes levels with no null check, so it needs a
                // levels array that holds Level.
                ActionLevelDef levelData = _def.levels[Level];

                if (showIncrease)
                {
                    // Only increase mode adds a row here, showing the experience given by this
                    // level's upgrade as text; the value slot is null and the figure goes in the
                    // increase slot.
                    res.Add(new ItemDetailsEntry(Locale.TryGet("experience"), "experience", null, Locale.TryGet("tooltip_experience"), levelData.upgrade.exp + ""));
                }

                return res;
            }

            /// <summary>
            /// Adds up a skill's power for the given stat over effects whose abilMultBoost targets
            /// this action, where a null abil means any action. A fusion counter selects
            /// CalculateSkillPower for the hero's own or rare skill; otherwise the slot level
            /// selects CalculateSlotSkillPower.
            /// </summary>
            private double CalcSkillPower(SharedLogic.ISharedLogic logic, string stat, string skillId, int fusion = -1, int level = -1)
            {
                double power = 0.0;
                // The effect list comes from the field _logic while the power queries use the
                // logic argument; the callers pass the same logic object.
                var effects = _logic.Defs.heroSkills[skillId].effects;
                var effectIndex = 0;
                foreach (var e in effects)
                {
                    var boostDef = e.abilMultBoost;
                    if (boostDef != null)
                    {
                        if (boostDef.abil == null || boostDef.abil == DefId)
                        {
                            if (boostDef.stat == stat)
                            {
                                if (fusion != -1)
                                {
                                    power += logic.Queries.CalculateSkillPower(skillId, fusion, effectIndex);
                                }
                                else
                                {
                                    power += logic.Queries.CalculateSlotSkillPower(skillId, level, effectIndex);
                                }
                            }
                        }
                    }

                    // The index grows for every effect, matching or not, so it stays the effect's
                    // position in the skill's effect array, which the power queries take.
                    effectIndex++;
                }

                return power;
            }


            /// <summary>
            /// Collects, for every squad of the player that has a hero, that hero's power for the
            /// stat from its main skill, its rare skill and its slot skills. Result pairs are (hero
            /// display name, power), and only positive powers are added. An empty list comes back
            /// when logic or the player data is null.
            /// </summary>
            protected List<KeyValuePair<string, float>> GetSkillStatIncreases(SharedLogic.ISharedLogic logic, string stat)
            {
                var result = new List<KeyValuePair<string, float>>();
                if (logic != null && logic.Data.self != null)
                {
                    foreach (var squad in logic.Data.self.squads.Values)
                    {
                        if (squad.heroId == null)
                            continue;

                        var hero = logic.Data.self.heroes[squad.heroId.Value];
                        // A hero whose death end time is still in the future is skipped until it
                        // revives.
                        if (hero.deathEndTime != null && hero.deathEndTime > logic.TimeProvider.GetTime())
                            continue;

                        var heroDef = logic.Defs.heroes[hero.defId];
                        // The main and rare skills use the hero's fusion counter, while slot
                        // skills use the slot level instead.
                        double power = CalcSkillPower(logic, stat, heroDef.skillId, hero.fusionCounter);

                        if (hero.rareSkillId != null)
                        {
                            power += CalcSkillPower(logic, stat, hero.rareSkillId, hero.fusionCounter);
                        }

                        if (hero.skillSlots != null)
                        {
                            foreach (SlotSkillItem slot in hero.skillSlots)
                            {
                                power += CalcSkillPower(logic, stat, slot.skillId, level: slot.level);
                            }
                        }

                        if (power > 0)
                        {
                            result.Add(new KeyValuePair<string, float>(heroDef.name, (float) power));
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Adds move and shot speedup percentages in front of the duration row; a missing value
        /// shows as +0%. These two rows appear in both modes, since they have no level comparison.
        /// </summary>
        private class InfoDialogEnrageEntry : InfoDialogTimeEntry
        {
            public InfoDialogEnrageEntry(ActionDef def, string defId, int level, SharedLogic.ISharedLogic logic,
                PerkManager perkManager) : base(def, defId, level, logic, perkManager)
            {
            }

            public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
            {
                List<ItemDetailsEntry> result = new List<ItemDetailsEntry>();

                // The first row is built as "+" followed by the value and "%", so a move speedup
                // of 20 reads "+20%".
                result.Add(new ItemDetailsEntry(Locale.TryGet("move_speedup"), "speed", "+" + _def.moveSpeedup.GetValueOrDefault() + "%",
                    Locale.TryGet("tooltip_move_speedup"), null));
                result.Add(new ItemDetailsEntry(Locale.TryGet("shot_speedup"), "damage", "+" + _def.shotSpeedup.GetValueOrDefault() + "%",
                    Locale.TryGet("tooltip_shot_speedup"), null));

                result.AddRange(base.GetDetails(showIncrease, showBonus));
                return result;
            }
        }

        /// <summary>
        /// Shows the action's cooldown, with hero skills that boost the "cooldown" stat shown as a
        /// reduction; the duration rows of the base follow.
        /// </summary>
        private class InfoDialogFlareEntry : InfoDialogTimeEntry
        {
            private readonly List<KeyValuePair<string, float>> _skillCooldownDecreases;

            public InfoDialogFlareEntry(ActionDef def, string defId, int level, SharedLogic.ISharedLogic logic,
                PerkManager perkManager) : base(def, defId, level, logic, perkManager)
            {
                // Read once when the entry is built, so bonuses reflect heroes as they were at
                // that moment.
                _skillCooldownDecreases = GetSkillStatIncreases(logic, "cooldown");
            }

            public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
            {
                var result = new List<ItemDetailsEntry>();

                ActionLevelDef current = _def.levels[Level];
                // At the top level next is the current level, which makes the increase 0 and hides
                // the cooldown row in increase mode.
                ActionLevelDef next = (Level < _def.levels.Length - 1) ? _def.levels[Level + 1] : current;


                // A level without a cooldown value gets no cooldown row at all.
                if (current.cooldown != null)
                {
                    int cooldown = current.cooldown.Value;
                    int? upgradeIncrease = null;
                    if (showIncrease)
                    {
                        // Subtracted the other way round because a lower cooldown is the gain.
                        // Example: 30000 ms now and 25000 ms next gives 5000, which FormatIncrease
                        // shows with a leading minus.
                        upgradeIncrease = cooldown - next.cooldown.Value;
                    }
                    if (!showIncrease || upgradeIncrease.Value > 0)
                    {
                        float? bonusIncrease = null;
                        // The decrease collection gets the current cooldown as its base and the
                        // same minus formatter as the row.
                        var heroBonuses = new HeroSkillDescreaseBonusCollection(cooldown, FormatIncrease);
                        if (showBonus)
                        {
                            // Boosts go through AbilStats built for this level with an empty map;
                            // each hero fraction becomes a whole percent (0.15 becomes 15) before
                            // it is applied.
                            var stats = new evtedor.battle.AbilStats(Level, new haxe.ds.IntMap());
                            evtedor.battle.skills.AbilBoost statBoost = new evtedor.battle.skills.AbilBoostCooldown();

                            _skillCooldownDecreases.ForEach(s => statBoost.mod(stats, Mathf.RoundToInt(s.Value * 100f)));

                            // Reads stats.boost.cooldown as a percent of the cooldown. Example:
                            // with 15 there and a 30000 ms cooldown, bonusIncrease is 4500 ms.
                            bonusIncrease = cooldown*(stats.boost.cooldown/100f);
                            heroBonuses.Add(_skillCooldownDecreases.Select(c => new Pair<string, float>(c.Key, c.Value)).ToList());
                        }

                        // No perk list is passed, and heroBonuses is never null, so without a
                        // positive bonusIncrease the value can come from the collection's total.
                        var increaseData = GetIncreaseData(upgradeIncrease, bonusIncrease, FormatIncrease, null, heroBonuses);

                        result.Add(new ItemDetailsEntry(Locale.TryGet("cooldown"), "cooldown", cooldown.MsToFormatedString(false, true),
                            Locale.TryGet("tooltip_cooldown"), increaseData));
                    }
                }

                result.AddRange(base.GetDetails(showIncrease, showBonus));
                return result;
            }

            /// <summary>
            /// Truncates to whole milliseconds before formatting, so 4500.7 is shown as the time
            /// string for 4500 ms with a minus sign.
            /// </summary>
            private string FormatIncrease(float inc)
            {
                return "-" + ((int)inc).MsToFormatedString(false, true);
            }
        }

        /// <summary>
        /// The medkit's healing is stored in the level's damage field, and hero boosts to the
        /// "damage" stat are treated as healing increases.
        /// </summary>
        private class InfoDialogMedkitEntry : InfoDialogTimeEntry
        {
            private readonly List<KeyValuePair<string, float>> _skillHealingIncreases;

            public InfoDialogMedkitEntry(ActionDef def, string defId, int level, SharedLogic.ISharedLogic logic,
                PerkManager perkManager) : base(def, defId, level, logic, perkManager)
            {
                _skillHealingIncreases = GetSkillStatIncreases(logic, "damage");
            }

            public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
            {
                List<ItemDetailsEntry> result = new List<ItemDetailsEntry>();

                ActionLevelDef current = _def.levels[Level];

                ActionLevelDef next =
                    (Level < _def.levels.Length - 1 ? _def.levels[Level + 1] : current);

                var healAmount = current.damage;

                int? upgradeIncrease = null;
                if (showIncrease)
                {
                    // In increase mode the row stays only if the next level heals more. Example:
                    // 50 now and 65 next gives an increase of 15.
                    upgradeIncrease = next.damage - healAmount;
                }

                if (!showIncrease || upgradeIncrease.Value > 0)
                {
                    float? bonusIncrease = null;
                    var heroBonuses = new HeroSkillBonusCollection(healAmount, Formatter.SmartRound);
                    if (showBonus)
                    {
                        var stats = new evtedor.battle.AbilStats(Level, new haxe.ds.IntMap());
                        evtedor.battle.skills.AbilBoost statBoost = new evtedor.battle.skills.AbilBoostDamage();

                        _skillHealingIncreases.ForEach(s => statBoost.mod(stats, Mathf.RoundToInt(s.Value * 100f)));

                        // stats.boost.damage is a percent. Example: a heal of 50 with boost 20
                        // gives a bonusIncrease of 10.
                        bonusIncrease =  healAmount * (stats.boost.damage / 100f);
                        heroBonuses.Add(_skillHealingIncreases.Select(h => new Pair<string, float>(h.Key, h.Value)).ToList());
                    }

                    // SmartRound formats both the upgrade difference and the bonus; no perk list
                    // is passed.
                    var increaseData = GetIncreaseData(upgradeIncrease, bonusIncrease, Formatter.SmartRound, null, heroBonuses);

                    result.Add(new ItemDetailsEntry(Locale.TryGet("heal_per_second"), "health",
                        Formatter.SplitNumber(healAmount),
                        Locale.TryGet("tooltip_healing"), increaseData));
                }

                result.AddRange(base.GetDetails(showIncrease, showBonus));
                return result;
            }
        }

        /// <summary>
        /// Mine entry, with damage and experience rows and no bonus handling, so showBonus has no
        /// effect on it.
        /// </summary>
        private class InfoDialogMineEntry : InfoDialogEntry
        {
            private MineDef _def;

            /// <summary>
            /// The prefab comes from the level's "idle" state, so that state must exist for the
            /// given level.
            /// </summary>
            public InfoDialogMineEntry(MineDef def, string defId, int level, SharedLogic.ISharedLogic logic,
                PerkManager perkManager) : base(defId, def.name, level, def.desc, def.levels[level].states["idle"].prefabId, logic, perkManager)
            {
                _def = def;
                SetUpgrade(def.levels[level].upgrade, () => logic.Queries.GetMineUpgradeCost(defId, level), logic.Commands.StartMineUpgrade);
            }

            public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
            {
                var result = new List<ItemDetailsEntry>();

                // The as casts give null if a level is not a MineLevelDef; the damage reads below
                // need a real MineLevelDef.
                var mineLevel = _def.levels[Level] as MineLevelDef;
                var nextMineLevel = Level < _def.levels.Length - 1 ? _def.levels[Level + 1] as MineLevelDef : mineLevel;

                var dmg = mineLevel.damage;
                // At the top level next is the current level, so diff is 0 and the damage row is
                // dropped in increase mode.
                var diff = nextMineLevel.damage - dmg;
                if (!showIncrease || diff > 0)
                {
                    result.Add(new ItemDetailsEntry(Locale.TryGet("damage"), "damage", Formatter.SplitNumber(dmg),
                        Locale.TryGet("tooltip_damage"),
                        showIncrease ? Formatter.SplitNumber(diff) : null));
                }

                if (showIncrease)
                {
                    // Reads the current level's upgrade, so it needs a non-null upgrade whenever
                    // increase mode is used.
                    result.Add(new ItemDetailsEntry(Locale.TryGet("experience"), "experience", null,
                        Locale.TryGet("tooltip_experience"), mineLevel.upgrade.exp + ""));
                }

                return result;
            }
        }

        /// <summary>
        /// Unit entry for units whose level heals, showing damage and healing together as
        /// "damage/heal" plus the unit rows of the base, except the DPS row.
        /// </summary>
        private class InfoDialogNurseEntry : InfoDialogUnitEntry
        {
            private readonly Dictionary<string, float> _skillHealingIncreases;

            public InfoDialogNurseEntry(UnitDef def, string defId, int level, int squadId,  SharedLogic.ISharedLogic logic,
                PerkManager perkManager) : base(def, defId, level, squadId, logic, perkManager)
            {
                // Runs after the base constructor has already filled the damage and health skill
                // dictionaries for the same squad.
                _skillHealingIncreases = GetSkillStatIncrease(logic, "heal", squadId);
            }

            public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
            {
                List<ItemDetailsEntry> result = new List<ItemDetailsEntry>();

                var levelInfoProvider = new UnitDefInfoProvider(DefId, Level, _logic);
                // The next provider is clamped to the current level at the top, so every
                // difference is 0 there.
                var nextLevelInfoProvider = new UnitDefInfoProvider(DefId, Level < _def.levels.Length - 1 ? Level + 1 : Level, _logic);

                var health = GetHealthDetails(levelInfoProvider, nextLevelInfoProvider, showIncrease, showBonus);
                if (health != null)
                    result.Add(health);

                var damage = levelInfoProvider.DPS;
                var damageDiff = nextLevelInfoProvider.DPS - damage;
                var healing = levelInfoProvider.HPS;
                var healingDiff = nextLevelInfoProvider.HPS - healing;

                var iPerksProvider = _perkManager.GetSelfPerkProvider();

                // Only damage growth decides whether this row shows in increase mode; a healing
                // gain alone does not keep it.
                if (!showIncrease || damageDiff > 0)
                {
                    float percent = 0f;
                    // The perk lookup fills percent through ref with the perk fraction total; each
                    // per-perk fraction is scaled by damage into an absolute amount.
                    var damagePerks = Evtedor.Perks.PerkSource.GetPerksWithParam(DefId,
                        ref percent,
                        iPerksProvider.getAttackerUnitDamagePerk)
                        .Select(kvp => new Pair<string, float>(kvp.Key, kvp.Value * damage))
                        .ToList();

                    // Skill fractions and the perk fraction are added before multiplying. Example:
                    // damage 100, skills 0.1 and perks 0.05 give a damage bonus of 15.
                    var damageBonus = damage * (_skillDamageIncreases.Sum(d => d.Value) + percent);

                    float healingPercent = 0f;
                    var healingPerks = Evtedor.Perks.PerkSource.GetPerksWithParam(DefId,
                        ref healingPercent,
                        iPerksProvider.getAttackerUnitHealPerk)
                        .Select(kvp => new Pair<string, float>(kvp.Key, kvp.Value * healing))
                        .ToList();

                    // The same rule for healing: healing 40 with skills 0.25 and no perks gives
                    // 10.
                    var healingBonus = healing * (_skillHealingIncreases.Sum(h => h.Value) +  healingPercent);

                    InfoDetailsIncreaseData increaseData = null;

                    if (showIncrease)
                    {
                        // Increase mode shows both differences as "damage/heal"; a gain in damage
                        // only gives, for example, "5/0".
                        increaseData = (Formatter.SmartRound(damageDiff) + "/" + Formatter.SmartRound(healingDiff));
                    }
                    else if (showBonus)
                    {
                        // When neither bonus is positive, increaseData stays null and the row has
                        // no increase text.
                        if (damageBonus > 0 || healingBonus > 0)
                        {
                            // Merges the two per-hero dictionaries into one pair per hero name:
                            // Key is the damage fraction and Value the healing fraction, and a
                            // missing side stays 0.
                            var statBonuses = new Dictionary<string, Pair<float, float>>();

                            foreach (var incPairs in _skillDamageIncreases)
                            {
                                var inc = incPairs.Value;
                                if (!statBonuses.ContainsKey(incPairs.Key))
                                {
                                    statBonuses.Add(incPairs.Key, new Pair<float, float>(inc, 0f));
                                }
                                else
                                {
                                    statBonuses[incPairs.Key].Key += inc;
                                }
                            }

                            foreach (var incPairs in _skillHealingIncreases)
                            {
                                var inc = incPairs.Value;
                                if (!statBonuses.ContainsKey(incPairs.Key))
                                {
                                    statBonuses.Add(incPairs.Key, new Pair<float, float>(0f, inc));
                                }
                                else
                                {
                                    statBonuses[incPairs.Key].Value += inc;
                                }
                            }
                            
                            // Turns each hero's fractions into absolute "damage/heal" text.
                            // Example: damage 100, healing 40 and a hero with (0.1, 0.25) give 10
                            // and 10 before SmartRound formats them.
                            var skillBonuses = statBonuses.Select(incPairs => new Pair<string, string>(incPairs.Key, Formatter.SmartRound(damage * incPairs.Value.Key) + "/" + Formatter.SmartRound(healing * incPairs.Value.Value))).ToList();

                            // Adds the hero fractions to the perk fractions so the tooltip
                            // increase below covers both; this happens only on this bonus path.
                            foreach (var pair in statBonuses)
                            {
                                percent += pair.Value.Key;
                                healingPercent += pair.Value.Value;
                            }

                            // The merged perk strings go to the nurse data, which shows them in
                            // its hint ahead of the hero lines.
                            increaseData = new  NurseSkillIncreaseData(Formatter.SmartRound(damageBonus) + "/" + Formatter.SmartRound(healingBonus), MergeDamageHealPerks(damagePerks, healingPerks), skillBonuses);
                        }
                    }

                    // Gives "+" and value times bonus when the value exists and the bonus is above
                    // 0.001, and an empty string otherwise. Example: damage 20 and a fraction of
                    // 0.15 give "+3".
                    Func<float?, float, string> withIncrease = (value, bonus) => ((value != null && bonus > 0.001f) ? "+" + Formatter.FloatToString(value.Value * bonus) : string.Empty);
                    
                    // The tooltip gets damage per hit, heal per hit, attack time in seconds
                    // (milliseconds / 1000) and the two extra amounts, in that order.
                    string tooltip = Locale.TryGet("tooltip_damage_per_second_nurse", 
                                                    levelInfoProvider.Damage, 
                                                    levelInfoProvider.Heal, 
                                                    Formatter.FloatToString(_def.attackTime/1000f), 
                                                    withIncrease(levelInfoProvider.Damage, percent),
                                                    withIncrease(levelInfoProvider.Heal, healingPercent));


                    result.Add(new ItemDetailsEntry(Locale.TryGet("damage") + "/" + Locale.TryGet("heal_per_second"), "damage", Formatter.SplitNumber(damage) + "/" + Formatter.SplitNumber(healing),
                        tooltip,
                        increaseData));
                }

                // The difference goes in the increase slot only in increase mode; a shorter
                // training time next level hides the row there.
                int trainDuration = levelInfoProvider.TrainDuration;
                int trainDurationDiff = nextLevelInfoProvider.TrainDuration - trainDuration;
                if (!showIncrease || trainDurationDiff > 0)
                {
                    result.Add(new ItemDetailsEntry(Locale.TryGet("train_duration"), "time", trainDuration.MsToFormatedString(false), Locale.TryGet("tooltip_train_duration"), showIncrease ? Formatter.SplitNumber(trainDurationDiff) : null));
                }

                // Only the "bucks" resource of the buy cost is shown; in increase mode the row
                // stays only if the next level costs more.
                int trainCost = levelInfoProvider.BuyCost.GetResource("bucks");
                int trainCostNext = nextLevelInfoProvider.BuyCost.GetResource("bucks");
                if (!showIncrease || trainCostNext > trainCost)
                {
                    result.Add(new ItemDetailsEntry(Locale.TryGet("train_price"), "bucks", Formatter.SplitNumber(trainCost), Locale.TryGet("tooltip_train_cost"), showIncrease ? Formatter.SplitNumber(trainCostNext - trainCost) : null));
                }

                // Space, speed and range do not depend on level, so they appear only in normal
                // mode.
                if (!showIncrease)
                {
                    result.Add(new ItemDetailsEntry(Locale.TryGet("required_space"), "capacity", _def.requiredSpace.ToString(), Locale.TryGet("tooltip_unit_capacity"), null));
                    result.Add(new ItemDetailsEntry(Locale.TryGet("movement_speed"), "speed", Locale.TryGet(_def.moveSpeed.SpeedToString()), Locale.TryGet("tooltip_speed"), null));
                    result.Add(new ItemDetailsEntry(Locale.TryGet("attack_range"), "range", Locale.TryGet(_def.attackRange.AttackRangeToString()), Locale.TryGet("tooltip_attack_range"), null));
                }

                if (showIncrease)
                {
                    result.Add(new ItemDetailsEntry(Locale.TryGet("experience"), "experience", null,
                        Locale.TryGet("tooltip_experience"), levelInfoProvider.UpgradeExp + ""));
                }

                // Ability effect rows are added in both modes.
                AddAbilityEffectEntries(levelInfoProvider, result);

                return result;
            }

            /// <summary>
            /// Joins perk amounts by perk name into "damage/heal" text. With one list null, only
            /// positive values of the other are kept, as "0/x" or "x/0". With both present, every
            /// name is kept, heal names first and then new damage names, and a missing side shows
            /// "0".
            /// </summary>
            private List<Pair<string, string>> MergeDamageHealPerks(List<Pair<string, float>> damagePerks, List<Pair<string, float>> healPerks)            
            {
                if (damagePerks == null && healPerks == null)
                    return new List<Pair<string, string>>();

                if (damagePerks == null)
                    return healPerks.Where(kvp => kvp.Value > 0f).Select(kvp => new Pair<string, string>(kvp.Key, "0/" + kvp.Value)).ToList();

                if (healPerks == null)
                    return damagePerks.Where(kvp => kvp.Value > 0f).Select(kvp => new Pair<string, string>(kvp.Key, kvp.Value + "/0")).ToList();

                // ToDictionary throws if a name appears twice within one list.
                var healPerksDict = healPerks.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                var damagePerksDict = damagePerks.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                var keys = healPerksDict.Keys.ToList();
                keys.AddRange(damagePerksDict.Keys.Where(key => !keys.Contains(key)));

                var result = new List<Pair<string, string>>();

                foreach (var key in keys)
                {
                    string dmgValue = damagePerksDict.ContainsKey(key) ? damagePerksDict[key].ToString() : "0";
                    string healValue = healPerksDict.ContainsKey(key) ? healPerksDict[key].ToString() : "0";

                    result.Add(new Pair<string, string>(key, dmgValue + "/" + healValue));
                }

                return result;
            }

            

            /// <summary>
            /// Hero bonuses go to the base, while the perk lines are held here as ready-made
            /// strings, since the base takes float perk values.
            /// </summary>
            private class NurseSkillIncreaseData : SkillIncreaseData
            {
                public NurseSkillIncreaseData(string value, List<Pair<string, string>> perkBonuses, List<Pair<string, string>> heroBonuses) : base(value, null, heroBonuses)
                {
                    _perkStringBonuses = perkBonuses;
                }

                public NurseSkillIncreaseData(string value, List<Pair<string, string>> perkBonuses, HeroSkillBonusCollection heroBonuses, Func<float, string> formatter) : base(value, null, heroBonuses, formatter)
                {
                    _perkStringBonuses = perkBonuses;
                }

                private readonly List<Pair<string, string>> _perkStringBonuses;

                /// <summary>
                /// Puts one localized line per perk, from the lowercased perk name plus
                /// "_bonus_tooltip" with the "damage/heal" text as its argument, in front of the
                /// base hint, joined by newlines.
                /// </summary>
                public override string Hint
                {
                    get
                    {
                        string finalTip = base.Hint;
                        if (_perkStringBonuses != null && _perkStringBonuses.Count > 0)
                        {
                            var tooltips = new List<string>();

                            tooltips.AddRange(_perkStringBonuses.Select(stat =>
                                Locale.TryGet(stat.Key.ToLower() + "_bonus_tooltip", stat.Value)));

                            finalTip = string.Join("\n", tooltips.ToArray()) + "\n" + finalTip;
                        }

                        return finalTip;
                    }
                }
            }
        }

        /// <summary>
        /// Shows how many troops the action drops, and the health and DPS of the dropped unit when
        /// its def is found.
        /// </summary>
        private class InfoDialogParatroopsEntry : InfoDialogActionEntry
        {
            private readonly UnitDef _unitDef;
            /// <summary>
            /// Pairs of hero name and whole extra troop count, filled once by the constructor.
            /// </summary>
            private readonly List<KeyValuePair<string, int>> _skillCountIncreases = new List<KeyValuePair<string, int>>();

            public InfoDialogParatroopsEntry(ActionDef def, string defId, int level, SharedLogic.ISharedLogic logic,
                PerkManager perkManager) : base(def, defId, level, logic, perkManager)
            {
                // An empty unit id or an id missing from the unit defs leaves _unitDef null, and
                // the unit rows are then skipped.
                if (!string.IsNullOrEmpty(def.unit) && logic.Defs.units.ContainsKey(def.unit))
                {
                    _unitDef = logic.Defs.units[def.unit];
                }

                // Follows the same squad and hero walk as GetSkillStatIncreases, but with whole
                // counts for the fixed "paratroops" stat.
                if (logic != null && logic.Data.self != null)
                {
                    foreach (var squad in logic.Data.self.squads.Values)
                    {
                        if (squad.heroId == null)
                            continue;

                        var hero = logic.Data.self.heroes[squad.heroId.Value];
                        if (hero.deathEndTime != null && hero.deathEndTime > logic.TimeProvider.GetTime())
                            continue;

                        var heroDef = logic.Defs.heroes[hero.defId];

                        int power = CalcSkillPower(logic, heroDef.skillId, hero.fusionCounter);

                        if (hero.rareSkillId != null)
                        {
                            power += CalcSkillPower(logic, hero.rareSkillId, hero.fusionCounter);
                        }

                        if (hero.skillSlots != null)
                        {
                            foreach (var slot in hero.skillSlots)
                            {
                                power += CalcSkillPower(logic, slot.skillId, level: slot.level);
                            }
                        }

                        if (power > 0)
                        {
                            _skillCountIncreases.Add(new KeyValuePair<string, int>(heroDef.name, power));
                        }
                    }
                }
            }

            /// <summary>
            /// Unlike the multiplicative variant, this one reads abilAddBoost and the fixed stat
            /// "paratroops". Each effect's power is truncated to an int before adding, so two
            /// effects of 1.7 give 2, not 3.
            /// </summary>
            private int CalcSkillPower(SharedLogic.ISharedLogic logic, string skillId, int fusion = -1, int level = -1)
            {
                int power = 0;
                var effects = _logic.Defs.heroSkills[skillId].effects;
                var effectIndex = 0;
                foreach (var e in effects)
                {
                    var boostDef = e.abilAddBoost;
                    if (boostDef != null)
                    {
                        if (boostDef.abil == null || boostDef.abil == DefId)
                        {
                            if (boostDef.stat == "paratroops")
                            {
                                if (fusion != -1)
                                {
                                    power += (int) logic.Queries.CalculateSkillPower(skillId, fusion, effectIndex);
                                }
                                else
                                {
                                    power += (int) logic.Queries.CalculateSlotSkillPower(skillId, level, effectIndex);
                                }
                            }
                        }
                    }

                    effectIndex++;
                }

                return power;
            }

            public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
            {
                List<ItemDetailsEntry> result = new List<ItemDetailsEntry>();

                // Needs every level of a paratroops action to have a count; Value throws on a
                // missing one.
                int paratroopsCount = _def.levels[Level].count.Value;
                int nextparatroopsCount = (Level < _def.levels.Length - 1) ? _def.levels[Level + 1].count.Value : paratroopsCount;

                int? upgradeIncrease = null;
                if (showIncrease)
                {
                    upgradeIncrease = nextparatroopsCount - paratroopsCount;
                }

                if (!showIncrease || upgradeIncrease.Value > 0)
                {
                    float? skillIncrease = null;

                    // A discrete collection based on 1, formatting values as whole numbers.
                    var heroSkillBonuses = new HeroSkillDiscreteBonusCollection(1, inc => Formatter.SplitNumber((int)inc));
                    if (showBonus)
                    {
                        var stats = new evtedor.battle.AbilStats(Level, new haxe.ds.IntMap());
                        evtedor.battle.skills.AbilBoost statBoost = new evtedor.battle.skills.AbilBoostCount();
                        // Counts go to the boost without the ×100 scaling the percent boosts use,
                        // since they are whole troops already.
                        _skillCountIncreases.ForEach(s => statBoost.mod(stats, s.Value));

                        // The boosted count is rounded to a whole number and becomes the bonus
                        // increase.
                        skillIncrease = Mathf.RoundToInt(stats.boost.count);
                        heroSkillBonuses.Add(_skillCountIncreases.Select(c => new Pair<string, float>(c.Key, c.Value)).ToList());
                    }

                    var increaseData = GetIncreaseData(upgradeIncrease, skillIncrease, inc => Formatter.SplitNumber((int)inc), null, heroSkillBonuses);

                    result.Add(new ItemDetailsEntry(Locale.TryGet("paratroops_count"), "paratroops", paratroopsCount + "",
                        Locale.TryGet("tooltip_paratroops_count"), increaseData));
                }

                if (_unitDef != null)
                {
                    // Uses the action's Level to index the unit's levels, and clamps with the
                    // action's level count, so the unit def needs at least as many levels as the
                    // action.
                    UnitLevelDef curlevel = _unitDef.levels[Level];
                    UnitLevelDef nextlevel = (Level < _def.levels.Length - 1) ? _unitDef.levels[Level + 1] : curlevel;

                    // Health is shown as plain ToString, unlike the split formatting used for the
                    // difference.
                    var hpDiff = nextlevel.health - curlevel.health;
                    if (!showIncrease || hpDiff > 0)
                    {
                        result.Add(new ItemDetailsEntry(Locale.TryGet("health"), "health", curlevel.health.ToString(),
                            Locale.TryGet("tooltip_unit_health"),
                            showIncrease ? Formatter.SplitNumber(hpDiff) : null));
                    }

                    var damage = DefTools.CalculateDPS(_unitDef, Level);
                    var damageNext = (Level < _def.levels.Length - 1 ? DefTools.CalculateDPS(_unitDef, Level + 1) : damage);
                    var damageDiff = damageNext - damage;

                    if (!showIncrease || damageDiff > 0)
                    {
                        // The tooltip gets an empty string as its extra damage argument, since
                        // paratroop units get no bonus here.
                        result.Add(new ItemDetailsEntry(Locale.TryGet("damage_per_second"), "damage", damage.ToString(),
                            Locale.TryGet("tooltip_damage_per_second", damage, Formatter.FloatToString(_unitDef.attackTime / 1000f),""),
                            showIncrease ? Formatter.SplitNumber(damageDiff) : null));  
                    }
                }

                // Appends the base's experience row after the troop and unit rows.
                result.AddRange(base.GetDetails(showIncrease, showBonus));
                return result;
            }
        }

        /// <summary>
        /// Shows the total damage of a strike, per-shot damage times shot count, with hero "damage"
        /// boosts as the bonus.
        /// </summary>
        private class InfoDialogRocketsEntry : InfoDialogActionEntry
        {
            private List<KeyValuePair<string, float>> _skillDamageIncreases;

            public InfoDialogRocketsEntry(ActionDef def, string defId, int level, SharedLogic.ISharedLogic logic,
                PerkManager perkManager) : base(def, defId, level, logic, perkManager)
            {
                _skillDamageIncreases = GetSkillStatIncreases(logic, "damage");
            }

            public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
            {
                var result = new List<ItemDetailsEntry>();

                ActionLevelDef current = _def.levels[Level];

                ActionLevelDef next = (Level < _def.levels.Length - 1 ? _def.levels[Level + 1] : current);

                // A missing count counts as one shot. Example: damage 200 with count 3 gives 600.
                var totalDamage = current.damage * (current.count != null ? current.count.Value : 1);
                int? upgradeIncrease = null;
                if (showIncrease)
                {
                    // The next total is compared with the current one, so more shots at the same
                    // damage per shot still count as a gain.
                    upgradeIncrease = next.damage * (next.count != null ? next.count.Value : 1) - totalDamage;
                }

                if (!showIncrease || upgradeIncrease.Value > 0)
                {
                    string tooltip;
                    // Salvos of more than one shot get a tooltip naming damage per shot and shot
                    // count, and single shots get the plain damage tooltip.
                    if (current.count != null && current.count > 1)
                    {
                        tooltip = Locale.TryGet("tooltip_damage_burst", current.damage, current.count);
                    }
                    else
                    {
                        tooltip = Locale.TryGet("tooltip_damage");
                    }

                    float? bonusIncrease = null;
                    var heroBonuses = new HeroSkillBonusCollection(totalDamage, Formatter.SmartRound);
                    if (showBonus)
                    {
                        var stats = new evtedor.battle.AbilStats(Level, new haxe.ds.IntMap());
                        evtedor.battle.skills.AbilBoost statBoost = new evtedor.battle.skills.AbilBoostDamage();
                        _skillDamageIncreases.ForEach(s => statBoost.mod(stats, Mathf.RoundToInt(s.Value*100f)));

                        // Percent boost applied to the total. Example: total 600 with boost 10
                        // gives 60.
                        bonusIncrease = totalDamage * (stats.boost.damage / 100f);
                        heroBonuses.Add(_skillDamageIncreases.Select(d => new Pair<string, float>(d.Key, d.Value)).ToList());
                    }

                    var increaseData = GetIncreaseData(upgradeIncrease, bonusIncrease, Formatter.SmartRound, null, heroBonuses);

                    result.Add(new ItemDetailsEntry(Locale.TryGet("damage"), "damage",
                        Formatter.SplitNumber(totalDamage), tooltip, increaseData));
                }

                result.AddRange(base.GetDetails(showIncrease, showBonus));
                return result;
            }
        }

        /// <summary>
        /// Shows how long an action lasts, with hero "duration" boosts as the bonus; enrage, flare
        /// and medkit extend it and put their rows first.
        /// </summary>
        private class InfoDialogTimeEntry : InfoDialogActionEntry
        {
            private readonly List<KeyValuePair<string, float>> _skillDurationIncreases;

            public InfoDialogTimeEntry(ActionDef def, string defId, int level, SharedLogic.ISharedLogic logic,
                PerkManager perkManager) : base(def, defId, level, logic, perkManager)
            {
                _logic = logic;
                // Built in the constructor, so derived entries hold both this list and their own
                // stat list.
                _skillDurationIncreases = GetSkillStatIncreases(logic, "duration");
            }

            public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
            {
                var result = new List<ItemDetailsEntry>();

                ActionLevelDef current = _def.levels[Level];

                ActionLevelDef next = (Level < _def.levels.Length - 1 ? _def.levels[Level + 1] : current);

                var duration = current.duration;
                int? upgradeIncrease = null;
                if (showIncrease)
                {
                    // Durations are in milliseconds; the increase stays in milliseconds and is
                    // formatted in seconds.
                    upgradeIncrease = next.duration - duration;
                }

                if (!showIncrease || upgradeIncrease.Value > 0)
                {
                    float? bonusIncrease = null;
                    // Divides by 1000 as a float, so the text is in seconds. Example: 2000 ms of
                    // bonus is formatted from 2.
                    var heroBonuses = new HeroSkillBonusCollection(duration, inc => Formatter.SmartRound(inc / 1000));
                    if (showBonus)
                    {
                        var stats = new evtedor.battle.AbilStats(Level, new haxe.ds.IntMap());
                        evtedor.battle.skills.AbilBoost statBoost = new evtedor.battle.skills.AbilBoostDuration();
                        _skillDurationIncreases.ForEach(s => statBoost.mod(stats, Mathf.RoundToInt(s.Value*100f)));

                        // Example: a duration of 8000 ms with boost 25 gives a bonusIncrease of
                        // 2000 ms.
                        bonusIncrease = duration * (stats.boost.duration/100f);
                        heroBonuses.Add(_skillDurationIncreases.Select(d => new Pair<string, float>(d.Key, d.Value)).ToList());
                    }

                    var increaseData = GetIncreaseData(upgradeIncrease, bonusIncrease, inc => Formatter.SmartRound(inc / 1000), null, heroBonuses);

                    result.Add(new ItemDetailsEntry(Locale.TryGet("duration"), "time",
                        duration.MsToFormatedString(false, true), Locale.TryGet("tooltip_duration"), increaseData));
                }

                result.AddRange(base.GetDetails(showIncrease, showBonus));
                return result;
            }

        }

        /// <summary>
        /// Unit entry, reached through its own Create; rows cover health, DPS, self-heal, explode
        /// damage, training, static stats and ability effects.
        /// </summary>
        public class InfoDialogUnitEntry : InfoDialogEntry
        {
            /// <summary>
            /// Keyed by hero display name, holding at most one hero: the one leading this entry's
            /// squad.
            /// </summary>
            protected readonly Dictionary<string, float> _skillDamageIncreases;
            protected readonly Dictionary<string, float> _skillHealthIncreases;
            protected UnitDef _def;

            public InfoDialogUnitEntry(UnitDef def, string defId, int level, int squadId, SharedLogic.ISharedLogic logic,
                PerkManager perkManager) : base(defId, def.name, level, def.desc, def.prefabId, logic, perkManager)
            {
                _def = def;
                // Reads the level's upgrade with no null check on levels, so Level must be a valid
                // index.
                SetUpgrade(def.levels[level].upgrade, () => logic.Queries.GetUnitUpgradeCost(defId, level), logic.Commands.StartUnitUpgrade);
                _skillDamageIncreases = GetSkillStatIncrease(logic, "damage", squadId);
                _skillHealthIncreases = GetSkillStatIncrease(logic, "health", squadId);
            }

            public static InfoDialogEntry Create(UnitDef def, string defId, int level, int squadId, SharedLogic.ISharedLogic logic, PerkManager perkManager)
            {
                // A positive heal value at this level selects the nurse entry instead.
                if (def.levels[level].heal > 0)
                {
                    return new InfoDialogNurseEntry(def, defId, level, squadId, logic, perkManager);
                }

                return new InfoDialogUnitEntry(def, defId, level, squadId, logic, perkManager);
            }

            /// <summary>
            /// Builds the health row, or returns null when increase mode has neither a health gain
            /// nor a positive perk bonus.
            /// </summary>
            protected ItemDetailsEntry GetHealthDetails(UnitDefInfoProvider infoProvider, UnitDefInfoProvider nextLevelInfoProvider, bool showIncrease, bool showBonus)
            {
                int health = infoProvider.Health;
                int? upgradeIncrease = null;
                if (showIncrease)
                {
                    upgradeIncrease = nextLevelInfoProvider.Health - health;
                }

                var iPerksProvider = _perkManager.GetSelfPerkProvider();

                float percent = 0f;
                // The perk lookup fills percent through ref with the health perk fraction, while
                // the list holds per-perk fractions.
                List<Pair<string, float>> percentPerks = Evtedor.Perks.PerkSource.GetPerksWithParam(DefId,
                        ref percent,
                        iPerksProvider.getAttackerUnitHealthPerk);
                List<Pair<string, float>> damagePerks = (percentPerks == null) ? null :
                    percentPerks.Select(inc => new Pair<string, float>(inc.Key, inc.Value * health))
                        .ToList();

                // Turns the perk fraction into an absolute amount. Example: health 1000 and 0.05
                // give 50.
                percent *= health;

                // In increase mode a positive perk amount keeps the row even without a level gain;
                // the increase is then still the level difference.
                if (!showIncrease || (upgradeIncrease != null && upgradeIncrease > 0 || percent > 0f))
                {
                    float? bonusIncrease = null;
                    var heroBonuses = new HeroSkillBonusCollection(health, Formatter.SmartRound);
                    if (showBonus)
                    {
                        // Skill fractions scale health, and the perk amount is already absolute.
                        // Example: health 1000, skills 0.2 and perk 50 give 250.
                        bonusIncrease = health*(_skillHealthIncreases.Sum(h => h.Value)) + percent;
                        heroBonuses.Add(_skillHealthIncreases.Select(inc => new Pair<string, float>(inc.Key, inc.Value)).ToList());
                    }
                    else
                        damagePerks = null;

                    var increaseData = GetIncreaseData(upgradeIncrease, bonusIncrease, Formatter.SmartRound, damagePerks, heroBonuses);

                    return new ItemDetailsEntry(Locale.TryGet("health"), "health", Formatter.SplitNumber(health), Locale.TryGet("tooltip_unit_health"), increaseData);
                }

                return null;
            }

            public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
            {
                List<ItemDetailsEntry> result = new List<ItemDetailsEntry>();

                var iPerksProvider = _perkManager.GetSelfPerkProvider();

                var levelInfoProvider = new UnitDefInfoProvider(DefId, Level, _logic);
                var nextLevelInfoProvider = new UnitDefInfoProvider(DefId, Level < _def.levels.Length - 1 ? Level + 1 : Level, _logic);

                var health = GetHealthDetails(levelInfoProvider, nextLevelInfoProvider, showIncrease, showBonus);
                if (health != null)
                    result.Add(health);

                var dps = levelInfoProvider.DPS;
                int? upgradeIncrease = null;
                if (showIncrease)
                {
                    upgradeIncrease = nextLevelInfoProvider.DPS - dps;
                }

                // Filled through ref by the damage perk lookup, as a fraction of DPS.
                float percent = 0f;

                var percentPerks = Evtedor.Perks.PerkSource.GetPerksWithParam(DefId,
                        ref percent,
                        iPerksProvider.getAttackerUnitDamagePerk);
                if (!showIncrease || (upgradeIncrease != null && upgradeIncrease > 0 || percent > 0f))
                {
                    var heroSkillBonus = new HeroSkillBonusCollection(dps, Formatter.SmartRound);
                    // Outside bonus mode percent is zeroed so perks do not enter skillBonus, the
                    // bonus increase or the tooltip's extra damage.
                    if (showBonus)
                        heroSkillBonus.Add(_skillDamageIncreases.Select(inc => new Pair<string, float>(inc.Key, inc.Value)).ToList());
                    else
                        percent = 0f;

                    List<Pair<string, float>> damagePerks = null;

                    if (showBonus && percentPerks != null)
                        damagePerks = percentPerks.Select(inc => new Pair<string, float>(inc.Key, inc.Value * dps))
                        .ToList();

                    float? bonusIncrease = null;
                    // Adds the collection's multiplier total to the perk fraction. Example: DPS
                    // 50, skills 0.1 and perks 0.1 give a bonusIncrease of 10.
                    float skillBonus = heroSkillBonus.GetTotalBonusMultiplier() + percent;
                    if (skillBonus > 0)
                    {
                        bonusIncrease = dps*(skillBonus);
                    }

                    var increaseData = GetIncreaseData(upgradeIncrease, bonusIncrease, Formatter.SmartRound, damagePerks, heroSkillBonus);
                    string details = string.Empty;
                    // The extra damage per hit shown in the tooltip, left empty when the total
                    // fraction is not above 0.001.
                    string bonusDamage = (skillBonus > 0.001f) ? "+"+Formatter.FloatToString(levelInfoProvider.Damage*skillBonus): string.Empty;
                    // Burst units describe damage per hit, shots per burst and reload in seconds,
                    // and other units use the attack time in seconds.
                    if (_def.burst != null)
                    {
                        details = Locale.TryGet("tooltip_damage_per_second_burst", levelInfoProvider.Damage, _def.burst.Value, Formatter.FloatToString(_def.burstReload.Value / 1000f),
                            bonusDamage);
                    }
                    else
                    {
                        details = Locale.TryGet("tooltip_damage_per_second", levelInfoProvider.Damage, Formatter.FloatToString(_def.attackTime / 1000f),
                            bonusDamage);
                    }

                    result.Add(new ItemDetailsEntry(Locale.TryGet("damage_per_second"), "damage", Formatter.SplitNumber(dps), details, increaseData));

                    // Units that heal on hit get a self-heal row worth that share of DPS. Example:
                    // DPS 120 and HitHeal 25 give 30 per second, truncated to a whole number.
                    if (levelInfoProvider.HitHeal != null)
                    {
                        string selfDamageDiff = null;
                        var selfhealPercentCurrent = levelInfoProvider.HitHeal.Value / 100.0f;
                        
                        if(increaseData != null)
                        {
                            float value = 0.0f;
                            // The increase text is parsed back into a number; if parsing fails,
                            // value stays 0 and the difference shows "0". The next level's HitHeal
                            // must exist here.
                            float.TryParse(increaseData.Value, out value);
                            // Rounded up. Example: an increase of 10 with a next HitHeal of 25
                            // gives "3".
                            selfDamageDiff = Math.Ceiling(value * nextLevelInfoProvider.HitHeal.Value / 100.0f).ToString();
                        }
                             
                        var selfDamageCurrent = (long)(dps * selfhealPercentCurrent);
                        var selfdamageTooltip = Locale.TryGet("tooltip_selfheal_per_second");
                        result.Add(new ItemDetailsEntry(Locale.TryGet("selfheal_title"), "health", selfDamageCurrent.SplitNumber(), selfdamageTooltip, selfDamageDiff));
                    }
                }

                // The row appears only when both this and the next level have explode damage.
                if (levelInfoProvider.ExplodeDamage != null)
                {
                    if (nextLevelInfoProvider.ExplodeDamage != null)
                    {
                        int explodeDamage = levelInfoProvider.ExplodeDamage.Value;
                        int nextExplodeDamage = nextLevelInfoProvider.ExplodeDamage.Value;
                        int explodeDamageDiff = nextExplodeDamage - explodeDamage;

                        if (!showIncrease || (explodeDamageDiff > 0))
                        {
                            string tooltip = Locale.TryGet("tooltip_explode_damage");
                            result.Add(new ItemDetailsEntry(Locale.TryGet("explode_damage"), "damage", Formatter.SplitNumber(explodeDamage), tooltip, showIncrease ? Formatter.SplitNumber(explodeDamageDiff) : null));
                        }
                    }

                }

                int trainDuration = levelInfoProvider.TrainDuration;
                int trainDurationDiff = nextLevelInfoProvider.TrainDuration - trainDuration;
                if (!showIncrease || trainDurationDiff > 0)
                {
                    result.Add(new ItemDetailsEntry(Locale.TryGet("train_duration"), "time", trainDuration.MsToFormatedString(false), Locale.TryGet("tooltip_train_duration"), showIncrease ? Formatter.SplitNumber(trainDurationDiff) : null));
                }

                int trainCost = levelInfoProvider.BuyCost.GetResource("bucks");
                // Holds the next level's bucks price, not a difference; the difference is taken
                // when the row is built.
                int trainCostDiff = nextLevelInfoProvider.BuyCost.GetResource("bucks");
                if (!showIncrease || trainCostDiff > trainCost)
                {
                    result.Add(new ItemDetailsEntry(Locale.TryGet("train_price"), "bucks", Formatter.SplitNumber(trainCost), Locale.TryGet("tooltip_train_cost"), showIncrease ? Formatter.SplitNumber(trainCostDiff - trainCost) : null));
                }

                if (!showIncrease)
                {
                    result.Add(new ItemDetailsEntry(Locale.TryGet("required_space"), "capacity", _def.requiredSpace.ToString(), Locale.TryGet("tooltip_unit_capacity"), null));
                    result.Add(new ItemDetailsEntry(Locale.TryGet("movement_speed"), "speed", Locale.TryGet(_def.moveSpeed.SpeedToString()), Locale.TryGet("tooltip_speed"), null));
                    result.Add(new ItemDetailsEntry(Locale.TryGet("attack_range"), "range", Locale.TryGet(_def.attackRange.AttackRangeToString()), Locale.TryGet("tooltip_attack_range"), null));
                }

                if (showIncrease)
                {
                    result.Add(new ItemDetailsEntry(Locale.TryGet("experience"), "experience", null, Locale.TryGet("tooltip_experience"), levelInfoProvider.UpgradeExp + ""));
                }
                
                // Appends one row per ability effect of this level after all stat rows.
                AddAbilityEffectEntries(levelInfoProvider, result);
                
                return result;
            }

            public override bool Rotatable
            {
                get { return true; }
            }

            /// <summary>
            /// Adds nothing when the provider has no ability effects.
            /// </summary>
            protected void AddAbilityEffectEntries(UnitDefInfoProvider levelInfoProvider, List<ItemDetailsEntry> entries)
            {
                if (levelInfoProvider.AbilityEffects != null)
                    foreach (AbilityEffectId abilityEffectId in levelInfoProvider.AbilityEffects)
                    {
                        entries.Add(CreateAbilityEffectDetailsEntry(abilityEffectId, _logic, levelInfoProvider.IsMutatedAbilities));
                    }
            }

            /// <summary>
            /// Builds one row for an ability effect: the first description pair gives title and
            /// value, so at least one description must exist, and the def's hint is the tooltip, or
            /// the title if the hint is null.
            /// </summary>
            public static ItemDetailsEntry CreateAbilityEffectDetailsEntry(AbilityEffectId effectId, SharedLogic.ISharedLogic logic, bool mutatorMode)
            {
                var effectDef = logic.Defs.heroAbilityEffects[effectId];
                var effectDescriptions = HeroAbilitiesHelper.GetHeroAbilityEffectDescriptions(logic, effectId, mutatorMode);

                var tooltip = logic.Defs.heroAbilityEffects[effectId].hint ?? effectDescriptions[0].Key;

                var iconId = AbilityEffectIcons.GetIconIdForEffect(effectDef.effect);
                return new ItemDetailsEntry(effectDescriptions[0].Key, iconId, effectDescriptions[0].Value, tooltip, null);
            }

            /// <summary>
            /// Like the action variant but reads unitBoost effects, where a null unitId means any
            /// unit.
            /// </summary>
            private double CalcSkillPower(SharedLogic.ISharedLogic logic, string stat, string skillId, int fusion = -1, int level = -1)
            {
                double power = 0.0;
                var effects = _logic.Defs.heroSkills[skillId].effects;
                var effectIndex = 0;
                foreach (var e in effects)
                {
                    var boostDef = e.unitBoost;
                    if (boostDef != null)
                    {
                        if (boostDef.unitId == null || boostDef.unitId == DefId)
                        {
                            if (boostDef.stat == stat)
                            {
                                if (fusion != -1)
                                {
                                    power += logic.Queries.CalculateSkillPower(skillId, fusion, effectIndex);
                                }
                                else
                                {
                                    power += logic.Queries.CalculateSlotSkillPower(skillId, level, effectIndex);
                                }
                            }
                        }
                    }

                    effectIndex++;
                }

                return power;
            }

            /// <summary>
            /// Looks only at the given squad, and only when that squad's units are this entry's
            /// def, so other squads' heroes never count. A missing squad, no hero, a dead hero or a
            /// power of zero or less gives an empty dictionary.
            /// </summary>
            protected Dictionary<string, float> GetSkillStatIncrease(SharedLogic.ISharedLogic logic, string stat, int squadId)
            {
                var result = new Dictionary<string, float>();
                if (logic != null && logic.Data.self != null && logic.Data.self.squads.ContainsKey(squadId))
                {
                    var squad = logic.Data.self.squads[squadId];

                    if (squad.heroId != null && squad.units.defId == DefId)
                    {
                        var hero = logic.Data.self.heroes[squad.heroId.Value];

                        // Unlike the list variant, this check is written as the alive case: no
                        // death time, or one already passed.
                        if (hero.deathEndTime == null || hero.deathEndTime <= logic.TimeProvider.GetTime())
                        {
                            var heroDef = logic.Defs.heroes[hero.defId];

                            var power = CalcSkillPower(logic, stat, heroDef.skillId, hero.fusionCounter);

                            if (hero.rareSkillId != null)
                            {
                                power += CalcSkillPower(logic, stat, hero.rareSkillId, hero.fusionCounter);
                            }

                            if (hero.skillSlots != null)
                            {
                                foreach (SlotSkillItem slot in hero.skillSlots)
                                {
                                    power += CalcSkillPower(logic, stat, slot.skillId, level: slot.level);
                                }
                            }
                            // A hero contributes only when its summed power is positive; the
                            // dictionary then holds a single entry under the hero's display name.
                            if (power > 0)
                            {
                                result.Add(heroDef.name, (float) power);
                            }
                        }
                    }
                }
                return result;
            }
        }
    }
}
