/*
 * Holds the required duration of a buildingShield block. getField_f reads it as a double and the
 * cast truncates it to an int, so 4.5 is stored as 4.
 */
using lanvetor.evtedor.defData;
using haxe.root;



namespace lanvetor.evtedor.defData {
	public class HeroAbilityEffect_buildingShield   {
		
		public HeroAbilityEffect_buildingShield(object value){
			this._duration = ((int) (global::haxe.lang.Runtime.getField_f(value, "duration", 344854356, true)) );
		}
		
		protected int _duration;
		
		public int duration { get {
			return this._get_duration();
		}}
		
		protected int _get_duration() {
			return this._duration;
		}
		
		
	}
}
