/*
 * Wraps a Hero record for the client and turns the record's per-field change notifications into
 * model events. It also answers view queries about skills, death, fusion and expertise. The
 * constructor subscribes to the record and to the shared logic's ability notification, then runs
 * each handler once, so that SlotSkills, the death tick and the expertise baseline match the
 * record from the start. Death is tracked by a scheduled global tick, and Dead is simply whether
 * that tick is pending; when the tick fires, an owned hero sends the death-end command. Queries
 * and commands go through ISharedLogic, while defs are read from both ISharedLogic and
 * IDataCenter. Dispose detaches the record handlers and cancels any pending tick.
 */
namespace Evtedor.Models
{
    using System;
    using System.Collections.Generic;
    using JsonFx.Json;
    using Elravan.Common;
    using Elravan.SharedLogic;
    using Evtedor.Extension;
    using Evtedor.HeroAbilities;
    using Evtedor.SharedLogic;
    using Evtedor.Services.ModelServices;
    using Evtedor.Utils;
    using lanvetor.evtedor.client.queries;
    using lanvetor.evtedor.defData;
    using lanvetor.evtedor.gameData;
    using Locale = Elravan.Locale.Locale;

    public class HeroModel : IDisposable
    {
        private readonly ISharedLogic _logic;
        private readonly IDataCenter _dataCenter;
        private readonly bool _own;
        private int _expertisePoints;
        /// <summary>
        /// Starts at -1, the same fallback OnExpertisePointsChanged uses for a null level, so a
        /// record whose level is still null is not seen as a level change.
        /// </summary>
        private int _expertiseLevel = -1;

        /// <summary>
        /// Non-null exactly while a death end time is scheduled; Dead reads this field and nothing
        /// else.
        /// </summary>
        private ITickEvent _deathTick;

        public readonly Hero Data;
        public readonly HeroDef Def;
        public readonly int Id;
        public readonly int CollectionId;

        public event Action<bool> DeadChanged;
        public event Action SkillSlotsChanged;
        public event Action RareSkillChanged;
        public event Action HeroNpcChainSlotIdChanged;
        public event Action<int> ExpertiseLevelChanged;
        public event Action<int> ExpertisePointsChanged;
        public event Action AbilitiesChanged;

        public HeroModel(Hero data, ISharedLogic logic, IDataCenter dataCenter, bool own, int collectionId)
        {
            this._logic = logic;
            this._dataCenter = dataCenter;
            this._own = own;
            this.CollectionId = collectionId;

            this.Id = data.heroId;
            this.Data = data;
            this.Def = _logic.Defs.heroes[this.Data.defId];

            // Each handler is also called once right away to build cached state; no outside
            // listener can be attached yet, so the model events it raises reach nobody.
            this.Data.rareSkillIdChanged += OnRareSkillChanged;
            this.OnRareSkillChanged(this.Data.rareSkillId);

            this.Data.skillSlotsChanged += OnSkillSlotsChanged;
            this.OnSkillSlotsChanged(this.Data.skillSlots);

            this.Data.deathEndTimeChanged += OnDeathEndTimeChanged;
            this.SetDeathEndTime(data.deathEndTime);

            this.Data.expertisePointsChanged += OnExpertisePointsChanged;
            // Null is fine here because the handler ignores its argument and reads the current
            // values from Data.
            OnExpertisePointsChanged(null);

            // Forwarded without the new id; listeners read it from Data.
            this.Data.npcChainIdChanged += _ => HeroNpcChainSlotIdChanged?.Invoke();

            // The shared logic raises this for every hero, so OnHeroAbilitiesChanged only passes
            // it on when the id matches this hero.
            _logic.HeroAbilitiesChanged += OnHeroAbilitiesChanged;
        }

        public class HeroLocalData
        {
            /// <summary>
            /// Fields serialize under these JSON names through JsonFx.
            /// </summary>
            [JsonName("ViewedInSession")]
            public int ViewedInSession;

            [JsonName("Touched")]
            public bool Touched;
        }

        public List<SlotSkillData> SlotSkills { get; private set; }

        public string HeroRareType
        {
            get
            {
                return DefTools.GetHeroRareType(this.Def);
            }
        }

        public bool Dead
        {
            get
            {
                return this._deathTick != null;
            }
        }

        public double DeadDuration
        {
            get
            {
                // Indexes heroFuses directly by fusionCounter, unlike GetEffectRadius, which falls
                // back to the last entry, so the counter must be a valid index here.
                return this._logic.Defs.heroFuses[this.Data.fusionCounter].deathCooldown;
            }
        }

        void OnHeroAbilitiesChanged(int heroId)
        {
            if (heroId == Data.heroId)
            {
                AbilitiesChanged?.Invoke();
            }
        }

        private void OnExpertisePointsChanged(int? points)
        {
            int newPoints = Data.expertisePoints ?? 0;
            int newLevel = Data.expertiseLevel ?? -1;

            // A level change takes priority: when level and points both change, only
            // ExpertiseLevelChanged fires. Otherwise the points event receives the gain, e.g. 10
            // points rising to 25 at the same level passes 15.
            if (newLevel != _expertiseLevel && ExpertiseLevelChanged != null)
            {
                ExpertiseLevelChanged(newLevel);
            }
            else if(newPoints != _expertisePoints && ExpertisePointsChanged != null)
            {
                ExpertisePointsChanged(newPoints - _expertisePoints);
            }

            // The baseline is updated even when nobody is listening, so the next delta is measured
            // from the current values.
            _expertisePoints = newPoints;
            _expertiseLevel = newLevel;
        }

        private void OnSkillSlotsChanged(SlotSkillItem[] newSlotSkills)
        {
            // The old list is cleared before it is dropped, so anyone still holding it sees it
            // empty rather than stale.
            if (this.SlotSkills != null)
            {
                this.SlotSkills.Clear();
                this.SlotSkills = null;
            }

            // A null slot array leaves SlotSkills null, and every reader here checks for null
            // first.
            if (newSlotSkills != null)
            {
                this.SlotSkills = new List<SlotSkillData>();
                foreach (SlotSkillItem item in newSlotSkills)
                {
                    this.SlotSkills.Add(new SlotSkillData(item.skillId, item.level));
                }
            }

            if (this.SkillSlotsChanged != null)
            {
                this.SkillSlotsChanged();
            }
        }

        private void OnRareSkillChanged(string rareSkill)
        {
            if (this.RareSkillChanged != null)
            {
                this.RareSkillChanged();
            }
        }

        private void OnDeathEndTimeChanged(double? deathEndTime)
        {
            // The old tick is cancelled first so that a changed or cleared end time never leaves
            // an earlier tick pending.
            this.DisposeDeathTick();
            this.SetDeathEndTime(deathEndTime);

            if (this.DeadChanged != null)
            {
                // Dead reflects whether SetDeathEndTime scheduled a new tick, so a null end time
                // reports false.
                this.DeadChanged(this.Dead);
            }
        }

        public int GetElapsedDeathTime()
        {
            // The death started DeadDuration before its end, so elapsed = now - (end - duration);
            // e.g. end 500, duration 300 and now 350 give 150. The cast from double? throws if
            // deathEndTime is null.
            double? stateStart = Data.deathEndTime - DeadDuration;
            double? elapsed = _logic.TimeProvider.GetTime() - stateStart;
            return (int)(double)(elapsed);
        }

        /// <summary>
        /// Plain copy of one slot's skill id and level, taken from a SlotSkillItem.
        /// </summary>
        public class SlotSkillData
        {
            public string SkillId;
            public int Level;

            public SlotSkillData(string skillId, int level)
            {
                this.SkillId = skillId;
                this.Level = level;
            }
        }

        public List<KeyValuePair<int, string>> GetAllSkillsList()
        {
            var skills = new List<KeyValuePair<int, string>>();

            // The innate and rare skills get key -1 and each slot skill gets its slot index;
            // GetSkillDescription takes that key as talantIndex. With a rare skill and two slots,
            // the result is (-1,innate), (-1,rare), (0,slot0), (1,slot1).
            skills.Add(new KeyValuePair<int, string>(-1, Def.skillId));
            if (this.Data.rareSkillId != null)
            {
                skills.Add(new KeyValuePair<int, string>(-1, this.Data.rareSkillId));
            }

            if (this.SlotSkills != null)
            {
                int i = 0;
                foreach (SlotSkillData skill in this.SlotSkills)
                {
                    skills.Add(new KeyValuePair<int, string>(i++, skill.SkillId));
                }
            }

            return skills;
        }

        public bool HasRangedSkillEffect()
        {
            // Checks the innate skill, then every slot skill, then the ability effects, and
            // returns at the first ranged building boost found.
            if (IsRangedBuildingBoostSkill(GetSkillDef(Def.skillId)))
            {
                return true;
            }

            if (SlotSkills != null)
            {
                foreach (SlotSkillData skill in this.SlotSkills)
                {
                    if (IsRangedBuildingBoostSkill(GetSkillDef(skill.SkillId)))
                    {
                        return true;
                    }
                }
            }
           
            if (HasRangedAbilityEffect())
            {
                return true;
            }

            return false;
        }

        bool HasRangedAbilityEffect()
        {
            var effects = HeroAbilitiesHelper.GetHeroAbilityEffects(Data, _own, _logic);
           
            foreach(var abilityEffect in effects)
            {
                // Each effect id returned by the helper is looked up in heroAbilityEffects.
                var data = _logic.Defs.heroAbilityEffects[abilityEffect];
                if(DefTools.IsRangedBuildingBoost(data.effect))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool IsRangedBuildingBoostSkill(HeroSkillDef skillDef)
        {
            for (int i = 0; i < skillDef.effects.Length; i++)
            {
                HeroSkillEffectDef effect = skillDef.effects[i];
                if (DefTools.IsRangedBuildingBoost(effect, false))
                {
                    return true;
                }
            }

            return false;
        }

        public int GetEffectRadius()
        {
            // A counter past the end of heroFuses takes the last level's radius.
            HeroFuseLevelDef fusion = Utils.GetByIndexOrLast(this._dataCenter.Defs.heroFuses, this.Data.fusionCounter);
            return fusion.effectRadius;
        }

        private void SetDeathEndTime(double? deathEndTime)
        {
            if (deathEndTime.HasValue)
            {
                // AddAt calls OnDeathTickComplete once global time reaches deathEndTime; a null
                // end time schedules nothing, so the hero counts as alive.
                this._deathTick = this._logic.GlobalTicks.AddAt(deathEndTime.Value, this.OnDeathTickComplete);
            }
        }

        private void OnDeathTickComplete()
        {
            // Dead turns false here, but DeadChanged is raised only when Data.deathEndTime itself
            // changes.
            this.DisposeDeathTick();

            // Only owned heroes send the command; for any other hero this just clears the local
            // tick.
            if (this._own)
            {
                this._logic.Commands.TickHeroDeath(this.Data.heroId, null);
            }
        }

        public bool CanFuse()
        {
            // The last heroFuses entry is the top level: with 5 entries, counters 0 to 3 can fuse
            // and 4 cannot.
            return this.Data.fusionCounter < this._logic.Defs.heroFuses.Length - 1;
        }

        public int CalculateSkillPowerForView(string skillId, int effectIndex)
        {
            return DefTools.CalculateSkillPowerForView(this._logic, skillId, this.Data.fusionCounter, effectIndex);
        }

        public int CalculateSlotSkillPowerForView(string skillId, int level, int effectIndex)
        {
            return DefTools.CalculateSlotSkillPowerForView(this._logic, skillId, level, effectIndex);
        }

        public float CalculateSkillPower(int effectIndex)
        {
            return (float)this._logic.Queries.CalculateSkillPower(Def.skillId, this.Data.fusionCounter, effectIndex);
        }

        public float CalculateSlotSkillPower(string skillId, int level, int effectIndex)
        {
            return (float)this._logic.Queries.CalculateSlotSkillPower(skillId, level, effectIndex);
        }

        public HeroSkillDef GetSkillDef(string skillId)
        {
            return this._dataCenter.Defs.heroSkills[skillId];
        }

        public string GetSkillDescription(string skillId, bool shortDesc, int talantIndex = -1)
        {
            // -1 describes the given skillId with power from the fusion counter. Any other value
            // picks that slot skill, whose power depends on its slot level; the index must lie
            // within SlotSkills, and with no slots the result is empty.
            if (talantIndex == -1)
            {
                return this.GetSkillDesc(skillId, shortDesc, this.CalculateSkillPowerForView(skillId, 0));
            }
            else
            {
                if (this.SlotSkills != null)
                {
                    SlotSkillData skillData = this.SlotSkills[talantIndex];
                    return this.GetSkillDesc(skillData.SkillId, shortDesc, this.CalculateSlotSkillPowerForView(skillData.SkillId, skillData.Level, 0));
                }
                return string.Empty;
            }
        }

        private string GetSkillDesc(string skillId, bool shortDesc, int skillPower)
        {
            // Skills without effects get an empty description; otherwise the short or long locale
            // key is formatted with the power the caller computed for effect 0.
            if (this._logic.Defs.heroSkills[skillId].effects.Length > 0)
            {
                return Locale.TryGet(shortDesc ? this._logic.Defs.heroSkills[skillId].shortDesc : this._logic.Defs.heroSkills[skillId].desc, skillPower);
            }
            return string.Empty;
        }

        public bool CanBoost(out ReturnType_getMaxHeroLevel reason)
        {
            var response = this._logic.Queries.GetMaxHeroLevel(this.Data.heroId);
            // At or above the maximum level, the query response is handed back as the reason; when
            // boosting is allowed, the reason is null.
            if (this.Data.level >= response.level)
            {
                reason = response;
                return false;
            }

            reason = null;
            return true;
        }

        private void DisposeDeathTick()
        {
            if (this._deathTick != null)
            {
                this._deathTick.Dispose();
                this._deathTick = null;
            }
        }

        public void Dispose()
        {
            // Clears the slot list, detaches the four record handlers and the ability handler,
            // cancels a pending death tick, and drops the DeadChanged and AbilitiesChanged
            // listeners.
            if (this.SlotSkills != null)
            {
                this.SlotSkills.Clear();
                this.SlotSkills = null;
            }

            this.Data.rareSkillIdChanged -= OnRareSkillChanged;
            this.Data.skillSlotsChanged -= OnSkillSlotsChanged;
            this.Data.deathEndTimeChanged -= OnDeathEndTimeChanged;
            this.Data.expertisePointsChanged -= OnExpertisePointsChanged;

            this.DisposeDeathTick();
            this.DeadChanged = null;

            _logic.HeroAbilitiesChanged -= OnHeroAbilitiesChanged;
            AbilitiesChanged = null;
        }

        public PlayerResources CalculateSpeedUpCost()
        {
            // The cost uses the remaining seconds, truncated to int, together with the full death
            // duration; GetTimeLeft needs a death end time.
            return PlayerResources.Create(this._logic.Queries.GetSpeedUpCost((int)this.GetTimeLeft(), this.DeadDuration, "hero"));
        }

        public long GetTimeLeft()
        {
            var time = this._logic.TimeProvider.GetTime();
            // Reads Value, so this throws when there is no death end time; e.g. an end of 1000.7
            // and a current time of 900.2 give 100.
            return (long)(this.Data.deathEndTime.Value - time);
        }

        public void SpeedUp()
        {
            // Only the owner's heroes can be sped up; for any other hero an exception is thrown.
            if (!_own)
            {
                throw new Exception("Нельзя вызывать SpeedUp для чужих героев");
            }

            this._logic.Commands.SpeedUpHeroDeath(this.Data.heroId, null);
        }

        public bool IsNew()
        {
            return this.Data.isNew ?? false;
        }

        public void View()
        {
            // The command is sent only when isNew is true; false or null return without doing
            // anything.
            if (this.Data.isNew != true)
            {
                return;
            }

            this._logic.Commands.MarkHeroAsViewed(this.Data.heroId, null);
        }

        public int CalculateSacrificeExp(int acceptorHeroId)
        {
            return this._logic.Queries.CalculateHeroSacrificeExp(this.Data.heroId, acceptorHeroId);
        }

        public HeroAbilityBonusData[] GetAbilitySetBonuses()
        {
            return HeroAbilitiesHelper.getHeroAbilitySetBonuses(Data, _own, _logic);
        }
    }
}
