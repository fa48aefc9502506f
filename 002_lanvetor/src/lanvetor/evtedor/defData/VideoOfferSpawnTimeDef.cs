/*
 * Splits a video offer timing record into two groups, poor and rich, each built by
 * VideoOfferSpawnTimeGroupDataDef from its own nested value. Both are read without an existence
 * check.
 */
namespace lanvetor.evtedor.defData {
	public class VideoOfferSpawnTimeDef {
		public VideoOfferSpawnTimeDef(object value) {
			this._poor = new global::lanvetor.evtedor.defData.VideoOfferSpawnTimeGroupDataDef(global::haxe.lang.Runtime.getField(value, "poor", 1247576290, true));
			// The rich group is built only after the poor one, so a failure while building poor
			// stops construction before this line.
			this._rich = new global::lanvetor.evtedor.defData.VideoOfferSpawnTimeGroupDataDef(global::haxe.lang.Runtime.getField(value, "rich", 1269454364, true));
		}
		
		
		protected global::lanvetor.evtedor.defData.VideoOfferSpawnTimeGroupDataDef _poor;
		
		public global::lanvetor.evtedor.defData.VideoOfferSpawnTimeGroupDataDef poor {
			get {
				return this._get_poor();
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.VideoOfferSpawnTimeGroupDataDef _get_poor() {
			return this._poor;
		}
		
		
		protected global::lanvetor.evtedor.defData.VideoOfferSpawnTimeGroupDataDef _rich;
		
		public global::lanvetor.evtedor.defData.VideoOfferSpawnTimeGroupDataDef rich {
			get {
				return this._get_rich();
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.VideoOfferSpawnTimeGroupDataDef _get_rich() {
			return this._rich;
		}
		
	}
	
}
