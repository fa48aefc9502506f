/*
 * Blocks an owned hero on the skills tab when its fusion counter yields no skill slots. Unowned
 * definitions and an empty id are never blocked, and every reason method returns the same key.
 */
using lanvetor.evtedor.gameData;
using Evtedor.SharedLogic;
using Elravan.SharedLogic;

namespace Evtedor.Gui.Controllers
{
	public class SkillsTabHeroDisabler : HeroDisabler {

		ISharedLogic _logic;

		public SkillsTabHeroDisabler(ISharedLogic logic) {
			_logic = logic;
		}

		public bool IsDisabled(int? heroId) {

			if(!heroId.HasValue)
				return false;

			var hero = _logic.Data.self.heroes[heroId.Value];
			// Zero slots is the only disabling case; any positive count leaves the hero enabled.
			return _logic.Queries.GetHeroSlotsCount(hero.fusionCounter) == 0;
		}

		public bool IsDisabled(string defId) {
			return false;
		}

		public string AdviseReasonLocaleKey(int heroId){
			return "boost_hero_dialog_too_low_fuse";
		}

		public string AdviseReasonLocaleKey (string defId){
			return "boost_hero_dialog_too_low_fuse";
		}

		public string HeroCardReasonLocaleKey(int heroId){
			return "boost_hero_dialog_too_low_fuse";
		}

		public string HeroCardReasonLocaleKey(string defId){
			return "boost_hero_dialog_too_low_fuse";
		}
	}
}
