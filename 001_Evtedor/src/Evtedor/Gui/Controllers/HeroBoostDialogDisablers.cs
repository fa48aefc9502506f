/*
 * Three HeroDisabler implementations that decide whether a hero can be picked for an ability set,
 * for a boost and for a fuse, and which locale key explains a refusal. Each reads the hero from
 * the player's data by id, together with fuse defs or max level queries from the shared logic.
 * Def-based overloads in all three never disable, and return either a fixed key or an empty string
 * as the reason.
 */
using Elravan.Locale;
using Evtedor.SharedLogic;
using evtedor.client;
using System.Collections.Generic;
using Evtedor.Gui.Controllers.Elements;
using lanvetor.evtedor.client.queries;
using lanvetor.evtedor.gameData;
using  lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// Blocks heroes that lack an unblocked ability slot for each slot type in the required list.
    /// </summary>
    public class BonusSetHeroDisabler : HeroDisabler
    {
        private ISharedLogic _logic;
        private List<string> _slotTypes;

        public BonusSetHeroDisabler(ISharedLogic logic, List<string> slotTypes)
        {
            _logic = logic;
            _slotTypes = slotTypes;
        }

        #region HeroDisabler members

        /// <summary>
        /// A missing id or a hero without slots is disabled. Each unblocked slot removes one
        /// matching type from a copy of the required list, and anything left disables the hero.
        /// Example: required [a, a, b] with unblocked slots a and b leaves [a], so the hero is
        /// disabled.
        /// </summary>
        public bool IsDisabled(int? heroId)
        {
            if (!heroId.HasValue)
            {
                return true;
            }
            Hero hero = _logic.Data.self.heroes[heroId.Value];
            if (hero.abilitySlots == null)
            {
                return true;
            }
            List<string> tempSlotTypes = new List<string>(_slotTypes);
            foreach (var slot in hero.abilitySlots)
            {
                if (AbilitiesSlot.ParseSlotState(slot.Value.state) == AbilitiesSlot.SlotState.Blocked)
                {
                    continue;
                }
                tempSlotTypes.Remove(slot.Value.type);
            }
            return tempSlotTypes.Count != 0;
        }

        public bool IsDisabled(string defId)
        {
            return false;
        }

        public string AdviseReasonLocaleKey(int heroId)
        {
            return "workshop_abilities_not_enough_slot_types_title";
        }

        public string AdviseReasonLocaleKey(string defId)
        {
            return "workshop_abilities_not_enough_slot_types_title";
        }

        public string HeroCardReasonLocaleKey(int heroId)
        {
            return "workshop_abilities_not_enough_slot_types_title";
        }

        public string HeroCardReasonLocaleKey(string defId)
        {
            return "workshop_abilities_not_enough_slot_types_title";
        }

        #endregion
    }

    /// <summary>
    /// Blocks heroes that already reached their max level in the boost tab.
    /// </summary>
    public class BoostTabHeroDisabler : HeroDisabler
    {
        private ISharedLogic _logic;

        public BoostTabHeroDisabler(ISharedLogic logic)
        {
            _logic = logic;
        }

        #region HeroDisabler members

        /// <summary>
        /// A missing id is allowed here, unlike the bonus set disabler; otherwise the hero is
        /// disabled once level is at or above the queried max level.
        /// </summary>
        public bool IsDisabled(int? heroId)
        {
            if (!heroId.HasValue)
            {
                return false;
            }
            Hero hero = _logic.Data.self.heroes[heroId.Value];
          
            ReturnType_getMaxHeroLevel maxLevelInfo = _logic.Queries.GetMaxHeroLevel(heroId.Value);    
            return hero.level >= maxLevelInfo.level;
        }

        public bool IsDisabled(string defId)
        {
            return false;
        }

        public string AdviseReasonLocaleKey(int heroId)
        {
            Hero hero = _logic.Data.self.heroes[heroId];
            // The last fuse index is heroFuses.Length - 1; a hero exactly there gets the max fuse
            // text, any other the max level text.
            if (hero.fusionCounter == _logic.Defs.heroFuses.Length - 1)
            {
                return "max_fuse_reached_description";
            }
            else
            {
                return "boost_hero_dialog_boost_max_level_reached";
            }
        }

        public string AdviseReasonLocaleKey(string defId)
        {
            return string.Empty;
        }

        public string HeroCardReasonLocaleKey(int heroId)
        {
            ReturnType_getMaxHeroLevel maxLevelInfo = _logic.Queries.GetMaxHeroLevel(heroId);
            bool fuseDisabled = _logic.Data.self.heroes[heroId].fusionCounter >= _logic.Defs.heroFuses.Length - 1;

            // Both keys use the maxLevel flag from the query, not the level comparison in
            // IsDisabled; without the flag the rarity key is returned.
            if (maxLevelInfo.maxLevel && fuseDisabled)
            {
                return "boost_hero_dialog_boost_max_level_and_rank";
            }
            return maxLevelInfo.maxLevel ? "boost_hero_dialog_boost_max_level_reached" : "boost_hero_dialog_boost_max_level_reached_rarity";
        }

        public string HeroCardReasonLocaleKey(string defId)
        {
            return string.Empty;
        }

        #endregion
    }

    /// <summary>
    /// Blocks heroes that are at the last fuse or whose level is too low for the next fuse.
    /// </summary>
    public class FuseTabHeroDisabler : HeroDisabler
    {
        private ISharedLogic _logic;

        public FuseTabHeroDisabler(ISharedLogic logic)
        {
            _logic = logic;
        }

        #region HeroDisabler members

        public bool IsDisabled(int? heroId)
        {
            if (!heroId.HasValue)
            {
                return false;
            }
            Hero hero = _logic.Data.self.heroes[heroId.Value];

            // This check must come before indexing heroFuses with fusionCounter + 1, which would
            // otherwise go past the end of the array.
            if (hero.fusionCounter >= _logic.Defs.heroFuses.Length - 1)
            {
                return true;
            }
            HeroFuseLevelDef fuseDef = _logic.Defs.heroFuses[hero.fusionCounter + 1];
            // The next fuse needs restriction level minus one to be at most the hero's level.
            // Example: restriction 10 with hero level 8 gives 9 > 8, disabled; at hero level 9 it
            // gives 9 > 9, allowed.
            if (fuseDef.restriction.heroLevel.level - 1 > hero.level)
            {
                return true;
            }
            return false;
        }

        public bool IsDisabled(string defId)
        {
            return false;
        }

        public string AdviseReasonLocaleKey(int heroId)
        {
            return "max_fuse_reached_description";
        }

        public string AdviseReasonLocaleKey(string defId)
        {
            return "max_fuse_reached_description";
        }

        /// <summary>
        /// Checks run from most to least specific: max level and last fuse, last fuse alone, then
        /// too low a level for the next fuse.
        /// </summary>
        public string HeroCardReasonLocaleKey(int heroId)
        {
            ReturnType_getMaxHeroLevel maxLevelInfo = _logic.Queries.GetMaxHeroLevel(heroId);
            Hero hero = _logic.Data.self.heroes[heroId];

            bool fuseDisabled = _logic.Data.self.heroes[heroId].fusionCounter >= _logic.Defs.heroFuses.Length - 1;

            if (maxLevelInfo.maxLevel && fuseDisabled)
            {
                return "boost_hero_dialog_boost_max_level_and_rank";
            }
            if (fuseDisabled)
            {
                return "boost_hero_dialog_boost_max_fuse_reached";
            }
            HeroFuseLevelDef fuseDef = _logic.Defs.heroFuses[hero.fusionCounter+1];
            if (fuseDef.restriction.heroLevel.level - 1 > hero.level)
            {
                // This branch returns already localized text with the required level filled in,
                // not a locale key like the other branches.
                return Locale.TryGet("hero_boost_dialog_low_level_for_fuse", fuseDef.restriction.heroLevel.level);
            }
            return "boost_hero_dialog_boost_max_fuse_reached";
        }

        public string HeroCardReasonLocaleKey(string defId)
        {
            return string.Empty;
        }

        #endregion
    }
}
