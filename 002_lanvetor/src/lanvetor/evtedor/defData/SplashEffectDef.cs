/*
 * Captures three splash settings from a settings object. chance and percent stay doubles and keep
 * their fractions, while range is truncated to an int, so 2.5 becomes 2. Each value is read once
 * in the constructor and then only returned.
 */
namespace lanvetor.evtedor.defData {
	public class SplashEffectDef {
		public SplashEffectDef( object value ) {
			this._chance = haxe.lang.Runtime.getField_f(value, "chance", 930254324, true);
			this._percent = haxe.lang.Runtime.getField_f(value, "percent", 2027596485, true);
			this._range = (int)haxe.lang.Runtime.getField_f(value, "range", 1679795645, true);
		}
		
		
		public int range { get {
			return this._get_range();
		} }
		
		
		public double percent { get {
			return this._get_percent();
		} }
		
		
		public double chance { get {
			return this._get_chance();
		} }
		
		
		protected double _get_chance( ) {
			return this._chance;
		}
		
		
		protected double _get_percent( ) {
			return this._percent;
		}
		
		
		protected int _get_range( ) {
			return this._range;
		}
		
		
		protected double _chance;
		
		protected double _percent;
		
		protected int _range;
		
	}
}
