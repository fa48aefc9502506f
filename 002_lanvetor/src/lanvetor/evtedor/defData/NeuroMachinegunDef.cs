/*
 * Extends TowerDef with an integer spread and overrides the levels hook to build each level as a
 * TimeTowerLevelDef.
 */
using System;
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class NeuroMachinegunDef : global::lanvetor.evtedor.defData.TowerDef 
	{
		public NeuroMachinegunDef(object value) : base(value)
		{
			// Assigned after base(value) returns, so code running inside the base constructor sees
			// spread as 0. The value is truncated toward zero.
			this._spread = ((int) (global::haxe.lang.Runtime.getField_f(value, "spread", 1133691507, true)) );
		}
		
		
		public int spread
		{
			get
			{
				return this._get_spread();
			}
		}
		
		
		protected int _spread;
		
		/// <summary>
		/// Elements are built last index first. The TimeTowerLevelDef[] is returned as
		/// MapItemLevelDef[] through array covariance.
		/// </summary>
		protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value)
		{
			global::haxe.root.Array array = ((global::haxe.root.Array) (value) );
			int count = array.length;
			global::lanvetor.evtedor.defData.TimeTowerLevelDef[] result = new global::lanvetor.evtedor.defData.TimeTowerLevelDef[count];
			while (( count-- > 0 ))
			{
				result[count] = new global::lanvetor.evtedor.defData.TimeTowerLevelDef(array.__get(count));
			}
			
			return result;
		}
		
		
		protected int _get_spread()
		{
			return this._spread;
		}
		
	}
}
