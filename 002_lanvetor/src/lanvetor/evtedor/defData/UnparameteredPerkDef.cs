/*
 * Perk definition holding no data; its constructor ignores the raw value passed.
 */
namespace lanvetor.evtedor.defData {
	public class UnparameteredPerkDef {
		public UnparameteredPerkDef(object value) {
		}
		
	}
	
}
