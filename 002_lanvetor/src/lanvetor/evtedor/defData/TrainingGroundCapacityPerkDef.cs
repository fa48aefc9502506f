/*
 * Accepts a settings object but reads nothing from it and stores no state.
 */
namespace lanvetor.evtedor.defData {
	public class TrainingGroundCapacityPerkDef {
		public TrainingGroundCapacityPerkDef( object value ) {
		}
		
	}
}
