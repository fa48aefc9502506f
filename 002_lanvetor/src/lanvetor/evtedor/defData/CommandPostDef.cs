/*
 * A MapItemDef whose level list is built from CommandPostLevelDef entries instead of plain
 * MapItemLevelDef ones.
 */
namespace lanvetor.evtedor.defData {
	public class CommandPostDef : global::lanvetor.evtedor.defData.MapItemDef {

		public CommandPostDef(object value) : base(value) {
		}

		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array arrVal = ((global::haxe.root.Array)(value));
			int _this = arrVal.length;
			// The array is created with the derived element type. Storing any other
			// MapItemLevelDef subtype into the returned array later throws
			// ArrayTypeMismatchException.
			global::lanvetor.evtedor.defData.CommandPostLevelDef[] result = new global::lanvetor.evtedor.defData.CommandPostLevelDef[_this];
			while (_this-- > 0) {
				result[_this] = new global::lanvetor.evtedor.defData.CommandPostLevelDef(arrVal.__get(_this));
			}

			return result;
		}
	}
}
