/*
 * Holds the chance, duration and percent values of a damageMissChance block. All three are
 * required and read with getField_f; chance and percent stay doubles while duration is cast to
 * int.
 */
using lanvetor.evtedor.defData;
using haxe.root;



namespace lanvetor.evtedor.defData {
	public class HeroAbilityEffect_damageMissChance   {
		
		public HeroAbilityEffect_damageMissChance(object value){
			this._chance = global::haxe.lang.Runtime.getField_f(value, "chance", 930254324, true);
			// The int cast truncates toward zero, so 3.6 becomes 3 and -1.5 becomes -1. No range
			// check follows.
			this._duration = ((int) (global::haxe.lang.Runtime.getField_f(value, "duration", 344854356, true)) );
			this._percent = global::haxe.lang.Runtime.getField_f(value, "percent", 2027596485, true);
		}
		
		protected double _chance;
		protected int _duration;
		protected double _percent;
		
		public double percent { get {
			return this._get_percent();
		}}
		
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
		
		
		protected double _get_percent() {
			return this._percent;
		}
		
		
	}
}
