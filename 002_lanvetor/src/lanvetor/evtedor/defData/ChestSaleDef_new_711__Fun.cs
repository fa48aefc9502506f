/*
 * Wraps a one-argument integer conversion as a haxe.lang.Function, returning the converted value
 * as a double.
 */
using System;
using Type = System.Type;

namespace lanvetor.evtedor.defData
{
	public class ChestSaleDef_new_711__Fun : global::haxe.lang.Function
	{
		public ChestSaleDef_new_711__Fun() : base(1, 1)
		{
		}
		
		
		public static ChestSaleDef_new_711__Fun __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			// If the dynamic slot holds the runtime's undefined marker, the boxed float argument
			// is used instead, so a float 2.0 comes back as 2.0.
			object arg1 = ((object) (__fn_dyn1 == global::haxe.lang.Runtime.undefined?(object) (__fn_float1):__fn_dyn1));
			return (double) (this.Delegate(arg1));
		}
		
		
		public int Delegate(object v1)
		{
			return ((int) (global::haxe.lang.Runtime.toInt(v1)) );
		}
		
		
	}
}
