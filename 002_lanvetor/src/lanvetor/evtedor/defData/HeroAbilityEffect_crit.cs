/*
 * Holds the chance and percent values of a crit block. Both are required and both are kept as
 * doubles exactly as read, with no scaling or range check, so a chance of 25 stays 25 and 0.25
 * stays 0.25.
 */
using lanvetor.evtedor.defData;
using haxe.root;



namespace lanvetor.evtedor.defData {
	public class HeroAbilityEffect_crit   {
		
		public HeroAbilityEffect_crit(object value){
			this._chance = global::haxe.lang.Runtime.getField_f(value, "chance", 930254324, true);
			this._percent = global::haxe.lang.Runtime.getField_f(value, "percent", 2027596485, true);
		}
		
		protected double _chance;
		protected double _percent;
		
		public double percent { get {
			return this._get_percent();
		}}
		
		public double chance { get {
			return this._get_chance();
		}}
		
		protected double _get_chance() {
			return this._chance;
		}
		
		
		protected double _get_percent() {
			return this._percent;
		}
		
		
	}
}
