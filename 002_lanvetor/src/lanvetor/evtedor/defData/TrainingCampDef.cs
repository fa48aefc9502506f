/*
 * A MapItemDef whose level builder constructs TrainingCampLevelDef objects directly, one per input
 * element in the same order, and returns the TrainingCampLevelDef[] as a covariant
 * MapItemLevelDef[].
 */
namespace lanvetor.evtedor.defData {
	public class TrainingCampDef : lanvetor.evtedor.defData.MapItemDef {
		public TrainingCampDef( object value ) : base(value) {
		}
		
		
		protected override lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels( object value ) {
			haxe.root.Array value1 = ((haxe.root.Array) (value) );
			int _g = value1.length;
			lanvetor.evtedor.defData.TrainingCampLevelDef[] result = new lanvetor.evtedor.defData.TrainingCampLevelDef[_g];
			while (_g-- > 0) {
				result[_g] = new lanvetor.evtedor.defData.TrainingCampLevelDef(value1.__get(_g));
			}
			
			return result;
		}
		
	}
}
