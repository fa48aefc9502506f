/*
 * Holds the one required percent value of a buildingActionArmor block, read as a double with no
 * presence check and never changed afterwards.
 */
using lanvetor.evtedor.defData;
using haxe.root;



namespace lanvetor.evtedor.defData {
	public class HeroAbilityEffect_buildingActionArmor   {
		
		public HeroAbilityEffect_buildingActionArmor(object value){
			this._percent = global::haxe.lang.Runtime.getField_f(value, "percent", 2027596485, true);
		}
		
		protected double _percent;
		
		public double percent { get {
			return this._get_percent();
		}}
		
		protected double _get_percent() {
			return this._percent;
		}
		
		
	}
}
