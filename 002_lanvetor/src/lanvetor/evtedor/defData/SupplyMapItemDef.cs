/*
 * A MapItemDef with no fields of its own; it only overrides the level builder.
 */
namespace lanvetor.evtedor.defData {
	public class SupplyMapItemDef : lanvetor.evtedor.defData.MapItemDef {
		public SupplyMapItemDef( object value ) : base(value) {
		}
		
		
		/// <summary>
		/// Each element becomes whatever ChildClassFactory creates for the name MapItemLevelDef,
		/// cast to that type, with indices matching input order.
		/// </summary>
		protected override lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels( object value ) {
			haxe.root.Array value1 = ((haxe.root.Array) (value) );
			int _g = value1.length;
			lanvetor.evtedor.defData.MapItemLevelDef[] result = new lanvetor.evtedor.defData.MapItemLevelDef[_g];
			while (_g-- > 0) {
				result[_g] = ((lanvetor.evtedor.defData.MapItemLevelDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.MapItemLevelDef", value1.__get(_g))) );
			}
			
			return result;
		}
		
	}
}
