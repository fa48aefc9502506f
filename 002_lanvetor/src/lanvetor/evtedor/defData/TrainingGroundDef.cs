/*
 * A MapItemDef whose level builder constructs a TrainingGroundLevelDef for each input element,
 * keeping input order, and returns that array as MapItemLevelDef[] through array covariance.
 */
namespace lanvetor.evtedor.defData {
	public class TrainingGroundDef : lanvetor.evtedor.defData.MapItemDef {
		public TrainingGroundDef( object value ) : base(value) {
		}
		
		
		protected override lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels( object value ) {
			haxe.root.Array value1 = ((haxe.root.Array) (value) );
			int _g = value1.length;
			lanvetor.evtedor.defData.TrainingGroundLevelDef[] result = new lanvetor.evtedor.defData.TrainingGroundLevelDef[_g];
			while (_g-- > 0) {
				result[_g] = new lanvetor.evtedor.defData.TrainingGroundLevelDef(value1.__get(_g));
			}
			
			return result;
		}
		
	}
}
