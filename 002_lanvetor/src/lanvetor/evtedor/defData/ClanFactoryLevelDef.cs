/*
 * Extends ResGeneratorLevelDef with one extra double, speedUpCostMultiplier.
 */
using System;
using Type = System.Type;

namespace lanvetor.evtedor.defData
{
	public class ClanFactoryLevelDef : global::lanvetor.evtedor.defData.ResGeneratorLevelDef
	{
		public ClanFactoryLevelDef(object @value) : base(@value)
		{
			// Runs after the base constructor has read the same object; the multiplier stays a
			// double, so 1.5 is kept as 1.5.
			this._speedUpCostMultiplier = ((double) (global::haxe.lang.Runtime.getField_f(@value, "speedUpCostMultiplier", 1800593808, true)) );
		}
		
		
		protected double _speedUpCostMultiplier;
		
		public double speedUpCostMultiplier
		{
			get
			{
				return this._get_speedUpCostMultiplier();
			}
		}
		
		
		protected double _get_speedUpCostMultiplier()
		{
			return this._speedUpCostMultiplier;
		}
		
		
	}
}
