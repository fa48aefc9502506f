/*
 * Extension and helper methods that turn definition data into values for the UI and for filtering.
 * Skill and slot-skill powers are scaled for display, and damage or heal per second comes from
 * attack timing and burst settings. One group filters in-app products against hidden flags, sales
 * and the player's subscription state. Another tests which hero ability effects reach which map
 * items, and which bonus kinds count as attack or defense. The DPS overloads for unit and hero
 * definitions all end in one private method that turns burst timing into a period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Log;
using Elravan.SharedLogic;
using Evtedor;
using evtedor.battle;
using Evtedor.Extension;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using UnitDef = lanvetor.evtedor.defData.UnitDef;
using HeroAbilityEffect = lanvetor.evtedor.defData.HeroAbilityEffect;

public static class DefTools
{
    /// <summary>
    /// Skills with an abilAddBoost keep the query value as it is; every other effect is multiplied
    /// by 100, so 0.25 shows as 25. The cast to int truncates, so 0.257 shows as 25.
    /// </summary>
    public static int CalculateSkillPowerForView(this ISharedLogic logic, string skillId, int fusionCounter, int effectIndex = 0)
    {
        double calcValue = logic.Queries.CalculateSkillPower(skillId, fusionCounter, effectIndex);
        HeroSkillEffectDef effect = logic.Defs.heroSkills[skillId].effects[effectIndex];
        int multiplier = effect.abilAddBoost != null ? 1 : 100;
        return (int)(calcValue * multiplier);
    }

    /// <summary>
    /// Uses the same display scaling as CalculateSkillPowerForView, but the power comes from the
    /// slot-skill query for the given level.
    /// </summary>
    public static int CalculateSlotSkillPowerForView(this ISharedLogic logic, string skillId, int level, int effectIndex)
    {
        double calcValue = logic.Queries.CalculateSlotSkillPower(skillId, level, effectIndex);
        HeroSkillEffectDef effect = logic.Defs.heroSkills[skillId].effects[effectIndex];
        int multiplier = effect.abilAddBoost != null ? 1 : 100;
        return (int)(calcValue * multiplier);
    }

    /// <summary>
    /// The per-hit damage is multiplied by the burst count (1 when burst is null) because the
    /// period used below covers a whole burst, not a single shot.
    /// </summary>
    public static int CalculateDPS(this UnitDef def, int level, Evtedor.UnitDefInfoProvider infoProvider = null)
    {
        lanvetor.evtedor.defData.UnitLevelDef lvlInfo = def.levels[level];

        // this value can be calculated with ability boosts
        // in this case 'calculatedValue' is greater then 'lvlInfo.damage'
        int calculatedDamage = infoProvider != null ? infoProvider.Damage : lvlInfo.damage;

        return CalculateDPS(
            calculatedDamage * def.burst.GetValueOrDefault(1),
            def.burst,
            def.burstReload,
            def.attackTime
            );
    }

    /// <summary>
    /// Uses the same formula as CalculateDPS with heal in place of damage; a null heal counts as 0,
    /// so such units report 0.
    /// </summary>
    public static int CalculateHPS(this UnitDef def, int level, Evtedor.UnitDefInfoProvider infoProvider = null)
    {
        lanvetor.evtedor.defData.UnitLevelDef lvlInfo = def.levels[level];

        // this value can be calculated with ability boosts
        // in this case 'calculatedValue' is greater then 'lvlInfo.heal'
        int calculatedHeal = (infoProvider != null ? infoProvider.Heal : lvlInfo.heal).GetValueOrDefault(0);

        return CalculateDPS(
            calculatedHeal * def.burst.GetValueOrDefault(1),
            def.burst, 
            def.burstReload, 
            def.attackTime
            );
    }

    /// <summary>
    /// Half-open window: the exact start time is available, while startTime + duration already is
    /// not.
    /// </summary>
    public static bool IsAvailable(this ChestLimitedDef def, long time)
    {
        return time >= def.startTime && time < def.startTime + def.duration;
    }

    /// <summary>
    /// Starts from a new MapObjectStats and merges every boost into its boost object; a null
    /// sequence returns that empty boost.
    /// </summary>
    public static MapObjectStatsBoost MergeHeroBoosts(IEnumerable<MapObjectStatsBoost> heroStats, DefData defs)
    {
        var v = new MapObjectStats();

        if (heroStats != null)
        {
            foreach (var boost in heroStats)
            {
                v.boost.merge(boost);
            }
        }

        return v.boost;
    }

    public static int CalculateDPS(this HeroDef def, int calculatedDamage)
    {
        return CalculateDPS(
            calculatedDamage,
            def.burst,
            def.burstReload,
            def.attackTime
            );
    }

    /// <summary>
    /// One period is a burst of burst shots, with attackTime between shots, plus burstReload before
    /// the next burst; everything is divided by 1000. Example: attackTime 500, burst 3, reload 2000
    /// gives (500*2 + 2000)/1000 = 3, so a damage of 30 yields 10.
    /// </summary>
    private static int CalculateDPS(int damage, int? burst, int? burstReload, int attackTime)
    {
        double period;

        if (burst != null)
        {
            // time which elapses between burst is started
            double burstRate = attackTime;
            if (burstReload != null)
            {
                burstRate = burstReload.Value;
            }
            else
            {
                Tracer.LogWarning("null burstReload value when burst is not null, damage: " + damage);
            }

            period = (attackTime * (burst.Value - 1) + burstRate) / 1000;
        }
        else
        {
            period = attackTime / 1000d;
        }

        return (int) (damage / period);
    }

    public static string GetHeroRareType(this HeroDef def)
    {
        return def.rareReceipt != null ? "rare" : "common";
    }

    /// <summary>
    /// Damage is scaled by 100 so the percent boosts keep precision through the integer maths; the
    /// final /100 removes that scale. Example: damage 10, burst 2, burstRate 200, reload 1000 gives
    /// period 1200 and 1000*1000*2/1200/100 = 16; with stats.damage 20 and stats.period 10 the
    /// result is 2400000/1080/100 = 22.
    /// </summary>
    public static int CalculateDPS(int damage, int burst, int burstRate, int burstReload, MapObjectStatsBoost stats = null)
    {
        int boostDamage = 0;
        int boostPeriod = 0;


        damage *= 100;
        int period = burstRate * (burst - 1) + burstReload;
        if (stats != null)
        {
            boostDamage = (int) (damage * stats.damage / 100.0);
            boostPeriod = (int) (period * stats.period / 100.0);
        }
        return 1000 * (damage + boostDamage) * burst / (period - boostPeriod) / 100;
    }

    /// <summary>
    /// A float version in which the period is given directly. Example: damage 10 and period 500
    /// give 1000*1000/500/100 = 20.
    /// </summary>
    public static float CalculateDPS(int damage, int period, MapObjectStatsBoost stats = null)
    {
        double boostDamage = 0;
        double boostPeriod = 0;

        damage *= 100;
        if (stats != null)
        {
            boostDamage = damage * stats.damage / 100.0;
            boostPeriod = period * stats.period / 100.0;
        }
        return (float) (1000.0 * (damage + boostDamage) / (period - boostPeriod)) / 100f;
    }

    public static bool Allows(this IEnumerable<MarketType> allowedTypes, MapItemDef mapItemDef)
    {
        // The market type string is parsed case-insensitively; Enum.Parse throws if the string
        // names no MarketType member.
        var value = (MarketType)Enum.Parse(typeof(MarketType), mapItemDef.marketType, true);
        return allowedTypes.Contains(value);
    }

    public static String GetPurchasableInAppDefId(this ISharedLogic logic, IScientificRevenueService srService)
    {
        IList<KeyValuePair<string, ProductDef>> availableProducts = logic.GetAvailableProducts(srService);

        // With no sellable product left, the method falls back to the gold wall slot that
        // SelectMinArg picks by displayPosition.
        if (!availableProducts.Any())
        {
            return srService.GetGoldWall().Slots.SelectMinArg(s => s.displayPosition).sku;
        }

        // Among products with an instant reward, SelectMinArg picks by usdPrice from the product
        // values, and the product id is returned.
        return availableProducts.Where(x => logic.Defs.productValues[x.Value.valueId].reward.instant != null).SelectMinArg(x => logic.Defs.productValues[x.Value.valueId].usdPrice).Key;
    }

    public static IList<KeyValuePair<string, ProductDef>> GetAvailableProducts(this ISharedLogic logic, IScientificRevenueService srService)
    {
        var availableProducts = new List<KeyValuePair<string, ProductDef>>();

        long time = logic.TimeProvider.GetTime();
        
        ProductSaleType saleType = logic.Queries.GetActiveIapSaleType(time);
        bool srEnabled = srService.PurchaseAvailable;
        // Hidden products, discount products and offer-slot products are skipped. Products
        // replaced by the revenue service are skipped only while that service allows purchases.
        foreach (var iapName in logic.Defs.products.Keys)
        {
            ProductDef productDef = logic.Defs.products[iapName];
            
            //Check only sellable products
            if (productDef.hidden.GetValueOrDefault() || productDef.discount.GetValueOrDefault() || productDef.offerSlot != null 
                || srEnabled && productDef.replacedBySr.GetValueOrDefault())
                continue;

            var productValueAccessor = logic.Defs.productValues[productDef.valueId];
            //No sell  subscribtion if subscribtion is disabled
            if ((productValueAccessor.reward.daily != null))
            {
                if (!logic.Defs.subscription.enabled
                    || !(logic.Data.self.subscription == null || logic.Data.self.subscription.endTime <= time))
                {
                    continue;
                }
            }

            // Check Discount from ProductSale
            if (saleType?.discount != null && saleType.discount.ContainsKey(iapName))
            {
                var iapNameDiscount = saleType.discount[iapName];
                availableProducts.Add(new KeyValuePair<string, ProductDef>(iapNameDiscount, logic.Defs.products[iapNameDiscount]));
            }
            else
            {
                availableProducts.Add(new KeyValuePair<string, ProductDef>(iapName, productDef));
            }
        }

        return availableProducts;
    }

    /// <summary>
    /// Returns the first non-hidden product whose value has a daily reward; First throws if no
    /// product matches.
    /// </summary>
    public static string GetSubscriptionInAppDefId(this DefData defs)
    {
        return defs.products.First(p =>
        {
            if (p.Value.hidden != null && p.Value.hidden.Value) return false;

            var productValueAccessor = defs.productValues[p.Value.valueId];
            return productValueAccessor.reward.daily != null;
        } ).Key;
    }

    public static bool IsRangedBuildingBoost(this HeroAbilityEffect effectDef)
    {
        if (effectDef.buildingAttackBoost != null) return true;
        if (effectDef.buildingShield != null) return true;
        if (effectDef.buildingHitHeal != null) return true;
        if (effectDef.buildingActionArmor != null) return true;

        return false;
    }

    /// <summary>
    /// A global rangeBuildingBoost counts only when includeGlobal is true. It is checked first, so
    /// it decides the result even when armor fields are also set.
    /// </summary>
    public static bool IsRangedBuildingBoost(this HeroSkillEffectDef effectDef, bool includeGlobal)
    {
        if (effectDef.rangeBuildingBoost != null)
            return includeGlobal || !effectDef.rangeBuildingBoost.@global.GetValueOrDefault(false);
        if (effectDef.rangeActionArmor != null) return true;
        if (effectDef.rangeUnitArmor != null) return true;

        return false;
    }

    /// <summary>
    /// The first effect field that is set decides the result. Attack boost and hit heal apply only
    /// to turrets, a shield to anything except HQ, Outpost and Mine, and action armor to anything
    /// except Mine. Any other effect gives false.
    /// </summary>
    public static bool IsApplicable(this HeroAbilityEffectDef effectDef, MapItemDef mapItemDef)
    {
        if (effectDef.effect.buildingAttackBoost != null || effectDef.effect.buildingHitHeal != null)
            return mapItemDef.IsTurret();

        if (effectDef.effect.buildingShield != null)
            switch (mapItemDef.battleType)
            {
                case "HQ":
                case "Outpost":
                case "Mine":
                    return false;
                default:
                    return true;
            }

        if (effectDef.effect.buildingActionArmor != null)
            switch (mapItemDef.battleType)
            {
                case "Mine":
                    return false;
                default:
                    return true;
            }

        return false;
    }

    /// <summary>
    /// "disarm" counts as both a defense and an attack bonus, so it passes IsDefense and IsAttack.
    /// </summary>
    public static bool IsDefense(this HeroAbilitySetBonusDef bonusDef)
    {
        return bonusDef.kind == "defense" || bonusDef.kind == "disarm";
    }


    public static bool IsAttack(this HeroAbilitySetBonusDef bonusDef)
    {
        return bonusDef.kind == "attack" || bonusDef.kind == "disarm";
    }
}
