/*
 * Holds the realCost and weight of a rank's offerSettings block. Both are required; each is read
 * as a double by getField_f and truncated to int by the cast, so a weight of 10.8 is stored as 10.
 */
using lanvetor.evtedor.defData;
using haxe.root;



namespace lanvetor.evtedor.defData {
	public class HeroAbilitySetBonusLevelDef_offerSettings   {
		
		public HeroAbilitySetBonusLevelDef_offerSettings(object value){
			this._realCost = ((int) (global::haxe.lang.Runtime.getField_f(value, "realCost", 82918603, true)) );
			this._weight = ((int) (global::haxe.lang.Runtime.getField_f(value, "weight", 27685240, true)) );
		}
		
		protected int _realCost;
		protected int _weight;
		
		public int weight { get {
			return this._get_weight();
		}}
		
		public int realCost { get {
			return this._get_realCost();
		}}
		
		protected int _get_realCost() {
			return this._realCost;
		}
		
		
		protected int _get_weight() {
			return this._weight;
		}
		
		
	}
}
