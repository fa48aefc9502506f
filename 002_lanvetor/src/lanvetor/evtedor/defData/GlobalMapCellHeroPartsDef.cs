/*
 * Extends GlobalMapCellDef with a heroCellReward object. Unlike most base fields it is required
 * here, and it is parsed by GlobalMapCellHeroPartsDef_heroCellReward after the base constructor
 * has run.
 */
namespace lanvetor.evtedor.defData {
	public class GlobalMapCellHeroPartsDef : GlobalMapCellDef {
		protected evtedor.defData.GlobalMapCellHeroPartsDef_heroCellReward _heroCellReward;

		public GlobalMapCellHeroPartsDef (object value)
			: base(value) {
			_heroCellReward = new evtedor.defData.GlobalMapCellHeroPartsDef_heroCellReward(haxe.lang.Runtime.getField(value, "heroCellReward", 1003179851, true));
		}

		protected evtedor.defData.GlobalMapCellHeroPartsDef_heroCellReward _get_heroCellReward () {
			return _heroCellReward;
		}

		public evtedor.defData.GlobalMapCellHeroPartsDef_heroCellReward heroCellReward {
			get {
				return _get_heroCellReward();
			}
		}
	}
}
