/*
 * Base for building one perk row in item details. Subclasses supply the perk type string, the
 * current and next-level values, and a hint. Create maps the type to a title key, a target key and
 * a unit sign by substring and exact checks. It scales percent values and returns an
 * ItemDetailsEntry. GetTarget resolves the target for production and storage perks from the perk
 * type def.
 */
using System;
using Elravan.Locale;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers.Elements
{
    public abstract class PerkDetailsEntryFactory
    {
        protected abstract string PerkType { get; }
        protected abstract float PerkValue { get; }
        protected abstract float NextLevelPerkValue { get; }
        protected abstract string HintText { get; }

        protected PerkDetailsEntryFactory(ISharedLogic logic)
        {
            Logic = logic;
        }

        protected ISharedLogic Logic { get; private set; }

        /// <summary>
        /// Returns the first target the def defines, in this order: unit, battle building,
        /// resource, zone production, mine production. It returns null when the type is unknown or
        /// none of these is set.
        /// </summary>
        private string GetTarget()
        {
            PerkTypeDef perkType;
            if (!Logic.Defs.perkTypes.TryGetValue(PerkType, out perkType))
            {
                return null;
            }

            if (perkType.unit != null && perkType.unit.unit != null)
            {
                return perkType.unit.unit;
            }

            if (perkType.battleBuilding != null && perkType.battleBuilding.mapItemType != null)
            {
                return perkType.battleBuilding.mapItemType;
            }

			if (perkType.resource != null)
			{
				return perkType.resource.resourceType;
			}

			if (perkType.zoneProduce != null)
			{
				return perkType.zoneProduce.resourceType;
			}

			if (perkType.mineProduce != null)
			{
				return perkType.mineProduce.resourceType;
			}

			return null;
        }

        public ItemDetailsEntry Create()
        {
            string titleLocaleKey = null;
            string targetItemLocaleKey = null;
            string modifierSign = "%";
            float value = PerkValue;
            float nextValue = NextLevelPerkValue;

			// The checks run in order and the first match wins. A type containing "Damage" is
			// always a damage row; inside it, "Battle" is tested before "Building". Any type
			// matching none of the checks keeps null keys.
			if (PerkType.Contains("Damage"))
			{
				titleLocaleKey = "damage";
				targetItemLocaleKey = "damage";
				if (PerkType.Contains("Battle"))
				{
					titleLocaleKey = "damage_units";
				}
				else if (PerkType.Contains("Building"))
				{
					titleLocaleKey = "damage_turrets";
				}
			}
			else if (PerkType.Contains("Health"))
			{
				titleLocaleKey = "health";
				targetItemLocaleKey = "health";
			}
			else if (PerkType.Contains("UnitHeal"))
			{
				titleLocaleKey = "heal_per_second";
				targetItemLocaleKey = "health";
			}
			else if (PerkType == "BattleEnergy")
			{
				titleLocaleKey = "btl_nrg";
				targetItemLocaleKey = "battle_energy";
				modifierSign = string.Empty;
			}
			else if (PerkType.Contains("Produce"))
			{
				titleLocaleKey = "produce";
				targetItemLocaleKey = GetTarget();
			}
            else if (PerkType.Contains("BuildingStore"))
            {
                titleLocaleKey = "capacity";
				targetItemLocaleKey = GetTarget();
			}
			else if (PerkType == "BuildingLimit_heroPlace")
			{
				titleLocaleKey = "hero";
				targetItemLocaleKey = "hero";
				modifierSign = string.Empty;
			}
			else if (PerkType == "TrainingGroundCapacity")
			{
				titleLocaleKey = "units_capacity";
				targetItemLocaleKey = "units";
				modifierSign = string.Empty;
			}
			else if (PerkType == "ClanWarReward")
			{
				titleLocaleKey = "perk_war_resources_attribute";
				targetItemLocaleKey = "experience";
			}

			// Percent perks are stored as fractions. A value of 0.15 becomes 15, formatted with
			// "%" appended. Flat perks such as battle energy and capacity are shown as they are,
			// without a sign.
			if (modifierSign == "%")
            {
                value *= 100f;
                nextValue *= 100f;
            }

            // An unmapped type is logged, and the entry is still built with the null key.
            if (titleLocaleKey == null)
            {
                global::Elravan.Log.Tracer.LogError("no label for perkType: " + PerkType);
            }

            SkillIncreaseData nextValueDetails = null;
            // A next-level value of zero or less yields no next-level details.
            if (nextValue > 0)
            {
                nextValueDetails = new SkillIncreaseData(Formatter.SmartRound(nextValue) + modifierSign, null, null, Formatter.SmartRound);
            }

            string valueDetails = string.Format("+{0}{1}", Formatter.SmartRound(value), modifierSign);

            return new ItemDetailsEntry(Locale.TryGet(titleLocaleKey), targetItemLocaleKey, valueDetails, HintText, nextValueDetails);            
        }
    }
}
