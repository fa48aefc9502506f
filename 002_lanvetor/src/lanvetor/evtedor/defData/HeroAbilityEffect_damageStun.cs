/*
 * Holds the chance and duration of a damageStun block. Both are required; chance stays a double,
 * and duration is read as a double then truncated to an int, so 1.9 becomes 1.
 */
using lanvetor.evtedor.defData;
using haxe.root;



namespace lanvetor.evtedor.defData {
	public class HeroAbilityEffect_damageStun   {
		
		public HeroAbilityEffect_damageStun(object value){
			this._chance = global::haxe.lang.Runtime.getField_f(value, "chance", 930254324, true);
			this._duration = ((int) (global::haxe.lang.Runtime.getField_f(value, "duration", 344854356, true)) );
		}
		
		protected double _chance;
		protected int _duration;
		
		public int duration { get {
			return this._get_duration();
		}}
		
		public double chance { get {
			return this._get_chance();
		}}
		
		protected double _get_chance() {
			return this._chance;
		}
		
		
		protected int _get_duration() {
			return this._duration;
		}
		
		
	}
}
