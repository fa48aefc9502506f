/*
 * A TowerDef whose levels are TimeTowerLevelDef objects built directly, bypassing the
 * ChildClassFactory lookup used by TowerDef's own level builder.
 */
namespace lanvetor.evtedor.defData {
	public class TeslaTowerDef : lanvetor.evtedor.defData.TowerDef {
		public TeslaTowerDef( object value ) : base(value) {
		}
		
		
		protected override lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels( object value ) {
			haxe.root.Array value1 = ((haxe.root.Array) (value) );
			int _g = value1.length;
			// The TimeTowerLevelDef[] is returned as MapItemLevelDef[] through array covariance,
			// so storing any other level type into it later throws ArrayTypeMismatchException.
			lanvetor.evtedor.defData.TimeTowerLevelDef[] result = new lanvetor.evtedor.defData.TimeTowerLevelDef[_g];
			while (_g-- > 0) {
				result[_g] = new lanvetor.evtedor.defData.TimeTowerLevelDef(value1.__get(_g));
			}
			
			return result;
		}
		
	}
}
