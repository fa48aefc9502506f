/*
 * A MapItemLevelDef that adds no fields and only forwards its input to the base constructor.
 */
namespace lanvetor.evtedor.defData {
	public class TrainingCampLevelDef : lanvetor.evtedor.defData.MapItemLevelDef {
		public TrainingCampLevelDef( object value ) : base(value) {
		}
		
	}
}
