/*
 * Decides whether a hero may be picked. An owned hero is blocked unless it passes the rare-hero
 * check. A definition is blocked when the player already owns a hero of it or when its restriction
 * is unmet. The reason methods return the matching message for each case.
 */
using lanvetor.evtedor.gameData;
using Evtedor.Extension;
using Evtedor.Services.ModelServices;
using Elravan.Locale;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers
{
	public class RareHeroDisabler : HeroDisabler {
        private IDataCenter _dataCenter;

        public RareHeroDisabler(IDataCenter dataCenter){
            _dataCenter = dataCenter;
        }

        public bool IsDisabled(int? heroId)
        {
            // A missing id means no hero is chosen, and that case is not blocked.
            if(!heroId.HasValue)
                return false;
            
            Hero hero = _dataCenter.Data.self.heroes[heroId.Value];

            return (_dataCenter.Queries.Heroes.CheckRareHero(hero.defId) == false);

        }

        public bool IsDisabled(string defId)
        {
            // Ownership is checked first, so an owned definition is reported as owned even if its
            // restriction is also unmet.
            if(CheckHeroExistance(defId))
                return true;

            var heroDef = _dataCenter.Defs.heroes[defId];
            var rest = heroDef.restriction;
            return rest != null && !_dataCenter.RestrictionManager.IsRestrictionSatisfied(rest);
        }

        /// <summary>
        /// Scans all owned heroes and stops at the first one whose defId matches.
        /// </summary>
        bool CheckHeroExistance(string defId)
        {
            foreach(var hero in _dataCenter.Data.self.heroes.Values)
            {
                if(hero.defId == defId)
                    return true;
            }

            return false;
        }

        public string AdviseReasonLocaleKey(int heroId)
        {
            return "rare_hero_needed";
        }

        public string AdviseReasonLocaleKey(string defId)
        {
            if(CheckHeroExistance(defId))
                return "hero_already_exists";

            var heroDef = _dataCenter.Defs.heroes[defId];
            var rest = heroDef.restriction;
            // When the definition has no restriction this stays -1, so the hint receives 0. A
            // headquarters level of 4 reported by the restriction is passed as 5.
            int hqLevel = -1;
            if(rest != null)
                rest.HasHeadquartersRestriction(out hqLevel);

            return Locale.TryGet("map_slot_unavailable_hint", hqLevel + 1);
        }

        public string HeroCardReasonLocaleKey(int heroId) {
        	return "rare_hero_needed";
        }

        public string HeroCardReasonLocaleKey (string defId)
        {
            return AdviseReasonLocaleKey(defId);
        }
    }
}
