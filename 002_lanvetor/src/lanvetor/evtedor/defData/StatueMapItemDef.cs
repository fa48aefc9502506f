/*
 * Extends MapItemDef with a statue string and replaces the level-array builder with one that
 * creates levels through ChildClassFactory.
 */
namespace lanvetor.evtedor.defData {
	public class StatueMapItemDef : lanvetor.evtedor.defData.MapItemDef {
		public StatueMapItemDef( object value ) : base(value) {
			// The base constructor has already run when this line executes, so statue is still
			// null throughout base construction.
			this._statue = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "statue", 100394788, true));
		}
		
		
		public string statue { get {
			return this._get_statue();
		} }
		
		
		/// <summary>
		/// Creates one level per source element by asking ChildClassFactory for the type named
		/// MapItemLevelDef. The cast requires the factory's product to be a MapItemLevelDef, and
		/// the countdown loop fills indices from last to first, which keeps source order.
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
		
		
		protected string _get_statue( ) {
			return this._statue;
		}
		
		
		protected string _statue;
		
	}
}
