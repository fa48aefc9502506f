/*
 * Extends MapItemDef with four integer mine settings: damageRange, shotDelay, triggerPeriod and
 * triggerRange. It builds its levels as MineLevelDef objects, which add a build cost and a damage
 * value per level. The base constructor runs first with the same value object.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MineDef : global::lanvetor.evtedor.defData.MapItemDef 
	{
		public MineDef(object value) : base(value)
		{
			// These fields are assigned only after base(value) returns, so any code running inside
			// the base constructor sees all four as 0. Each is truncated toward zero from a
			// double.
			this._damageRange = ((int) (global::haxe.lang.Runtime.getField_f(value, "damageRange", 1148949198, true)) );
			this._shotDelay = ((int) (global::haxe.lang.Runtime.getField_f(value, "shotDelay", 1383671849, true)) );
			this._triggerPeriod = ((int) (global::haxe.lang.Runtime.getField_f(value, "triggerPeriod", 2146362457, true)) );
			this._triggerRange = ((int) (global::haxe.lang.Runtime.getField_f(value, "triggerRange", 1656083813, true)) );
		}
		
		
		public int triggerRange
		{
			get
			{
				return this._get_triggerRange();
			}
		}
		
		public int triggerPeriod
		{
			get
			{
				return this._get_triggerPeriod();
			}
		}
		
		public int shotDelay
		{
			get
			{
				return this._get_shotDelay();
			}
		}
		
		public int damageRange
		{
			get
			{
				return this._get_damageRange();
			}
		}
		
		
		protected int _damageRange;
		
		protected int _shotDelay;
		
		protected int _triggerPeriod;
		
		protected int _triggerRange;
		
		protected int _get_damageRange()
		{
			return this._damageRange;
		}
		
		
		/// <summary>
		/// Overrides the levels hook. The value must be a Haxe array, and each element becomes a
		/// MineLevelDef, filled last index first. The array is returned as MapItemLevelDef[].
		/// </summary>
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value)
		{
			global::haxe.root.Array array = ((global::haxe.root.Array) (value) );
			int count = array.length;
			global::lanvetor.evtedor.defData.MineLevelDef[] result = new global::lanvetor.evtedor.defData.MineLevelDef[count];
			while (( count-- > 0 ))
			{
				result[count] = new global::lanvetor.evtedor.defData.MineLevelDef(array.__get(count));
			}
			
			return result;
		}
		
		
		protected int _get_shotDelay()
		{
			return this._shotDelay;
		}
		
		
		protected int _get_triggerPeriod()
		{
			return this._triggerPeriod;
		}
		
		
		protected int _get_triggerRange()
		{
			return this._triggerRange;
		}
		
	}
}
