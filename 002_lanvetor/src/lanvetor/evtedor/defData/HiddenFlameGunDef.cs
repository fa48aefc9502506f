/*
 * Extends FlameGunDef with two more values, read from the same raw object after the base
 * constructor has run: attackWaitTime as an int and hiddenTakenDamageMultiplier as a double.
 */
using System;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class HiddenFlameGunDef : FlameGunDef {
		
		public HiddenFlameGunDef(Object value) : base(value) {
			this._attackWaitTime = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "attackWaitTime", 892203274, true))) );
			// Kept as a double without rounding, unlike attackWaitTime, which is converted to int.
			this._hiddenTakenDamageMultiplier = ( global::haxe.lang.Runtime.toDouble(Runtime.getField_f(value, "hiddenTakenDamageMultiplier", 1849768301, true)) );
		}
		
		
		public double hiddenTakenDamageMultiplier{
			get{
				return this._get_hiddenTakenDamageMultiplier();
			}
		}
		
		
		public int attackWaitTime{
			get{
				return this._get_attackWaitTime();
			}
		}
		
		
		protected  int _get_attackWaitTime(){
			return this._attackWaitTime;
		}
		
		
		protected  double _get_hiddenTakenDamageMultiplier(){
			return this._hiddenTakenDamageMultiplier;
		}
		
		
		protected  int _attackWaitTime;
		
		protected  double _hiddenTakenDamageMultiplier;
	}
}
