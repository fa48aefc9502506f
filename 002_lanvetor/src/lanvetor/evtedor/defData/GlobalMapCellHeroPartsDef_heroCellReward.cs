/*
 * Groups two optional reward parts, abilities and parts, each parsed into its own type only when
 * its field is present. A cell can therefore carry abilities, parts, both or neither, and absent
 * ones are returned as null.
 */
namespace lanvetor.evtedor.defData {
	public class GlobalMapCellHeroPartsDef_heroCellReward {
		protected evtedor.defData.HeroCellHeroAbilitiesReward _abilities;
		protected evtedor.defData.HeroCellHeroPartsReward _parts;

		public GlobalMapCellHeroPartsDef_heroCellReward (object value) {
			if (haxe.root.Reflect.hasField(value, "abilities")) {
				_abilities = new evtedor.defData.HeroCellHeroAbilitiesReward(haxe.lang.Runtime.getField(value, "abilities", 1370543240, true));
			}
			// The two checks are independent, so a missing "abilities" field does not stop "parts"
			// from being read.
			if (haxe.root.Reflect.hasField(value, "parts")) {
				_parts = new evtedor.defData.HeroCellHeroPartsReward(haxe.lang.Runtime.getField(value, "parts", 1029017888, true));
			}
		}

		protected evtedor.defData.HeroCellHeroAbilitiesReward _get_abilities () {
			return _abilities;
		}

		protected evtedor.defData.HeroCellHeroPartsReward _get_parts () {
			return _parts;
		}

		public evtedor.defData.HeroCellHeroPartsReward parts {
			get {
				return _get_parts();
			}
		}

		public evtedor.defData.HeroCellHeroAbilitiesReward abilities {
			get {
				return _get_abilities();
			}
		}
	}
}
