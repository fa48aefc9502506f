/*
 * Names one hero ability by its defId and level, both read with no presence check; the level is
 * read as a double and truncated to an int, so 2.6 becomes 2.
 */
using haxe.lang;

namespace lanvetor.evtedor.modules.battleModule {
	public class EndBattleResult_heroAbilities {
		public EndBattleResult_heroAbilities(object value) {
			this._defId = Runtime.toString(Runtime.getField(value, "defId", 1461859584, true));
			this._level = ((int) (Runtime.getField_f(value, "level", 1919096196, true)) );
		}
		
		
		public int level{
			get {
				return this._get_level();
			}
		}
		
		
		public string defId{
			get {
				return this._get_defId();
			}
		}
		

		protected string _defId;
		protected string _get_defId() {
			return this._defId;
		}
		

		protected int _level;
		protected int _get_level() {
			return this._level;
		}
		
	}
}
