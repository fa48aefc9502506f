/*
 * Holds two required doubles from a resurrection block, otherHealPercent and selfHealPercent,
 * stored as read with no range check. The two lookups are independent, so their order has no
 * effect on the result.
 */
using lanvetor.evtedor.defData;
using haxe.root;



namespace lanvetor.evtedor.defData {
	public class HeroAbilityEffect_resurrection   {
		
		public HeroAbilityEffect_resurrection(object value){
			this._otherHealPercent = global::haxe.lang.Runtime.getField_f(value, "otherHealPercent", 861708685, true);
			this._selfHealPercent = global::haxe.lang.Runtime.getField_f(value, "selfHealPercent", 1270971985, true);
		}
		
		protected double _otherHealPercent;
		protected double _selfHealPercent;
		
		public double selfHealPercent { get {
			return this._get_selfHealPercent();
		}}
		
		public double otherHealPercent { get {
			return this._get_otherHealPercent();
		}}
		
		protected double _get_otherHealPercent() {
			return this._otherHealPercent;
		}
		
		
		protected double _get_selfHealPercent() {
			return this._selfHealPercent;
		}
		
		
	}
}
