/*
 * Holds one PerkDataDef built from the perksData property of the input; the conversion happens
 * once, in the constructor, and the property returns that instance.
 */
namespace lanvetor.evtedor.defData {
	public class StatueDef {
		public StatueDef( object value ) {
			this._perksData = new lanvetor.evtedor.defData.PerkDataDef(haxe.lang.Runtime.getField(value, "perksData", 194292879, true));
		}
		
		
		public lanvetor.evtedor.defData.PerkDataDef perksData { get {
			return this._get_perksData();
		} }
		
		
		protected lanvetor.evtedor.defData.PerkDataDef _get_perksData( ) {
			return this._perksData;
		}
		
		
		protected lanvetor.evtedor.defData.PerkDataDef _perksData;
		
	}
}
