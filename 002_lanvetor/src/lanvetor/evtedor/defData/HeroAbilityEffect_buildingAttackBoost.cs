using lanvetor.evtedor.defData;
using haxe.root;



namespace lanvetor.evtedor.defData {
	/// <summary>
	/// Holds two values of a buildingAttackBoost block: percent as a double and maxStack.
	/// getField_f also reads maxStack as a double, and the cast truncates it toward zero, so 3.9
	/// becomes 3.
	/// </summary>
	public class HeroAbilityEffect_buildingAttackBoost   {
		
		public HeroAbilityEffect_buildingAttackBoost(object value){
			this._maxStack = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxStack", 774420996, true)) );
			this._percent = global::haxe.lang.Runtime.getField_f(value, "percent", 2027596485, true);
		}
		
		protected int _maxStack;
		protected double _percent;
		
		public double percent { get {
			return this._get_percent();
		}}
		
		public int maxStack { get {
			return this._get_maxStack();
		}}
		
		protected int _get_maxStack() {
			return this._maxStack;
		}
		
		
		protected double _get_percent() {
			return this._percent;
		}
		
		
	}
}
