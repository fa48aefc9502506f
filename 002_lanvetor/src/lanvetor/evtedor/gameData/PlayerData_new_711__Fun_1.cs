using System;
using lanvetor.evtedor.gameData;
using haxe.root;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Turns a map value into a double; the float slot is the return path, so no narrowing happens.
	/// </summary>
	public class PlayerData_new_711__Fun_1 : global::haxe.lang.Function
	{
		#region Constructor
		public PlayerData_new_711__Fun_1() : 
				base(1, 1)
		{
		}
		
		#endregion
		
		#region Methods
		public  override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line default
				// An undefined dynamic argument means the number came in the float slot, so it is
				// boxed from that slot.
				object v45 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
				return ( (double) (((double) (this.Delegate(v45))) ) );
			}
		}
		
		public double Delegate(object v45) {
			unchecked {
				#line default
				return global::haxe.lang.Runtime.toDouble(v45);
			}
		}
		#endregion
		
		#region Fields
		public static PlayerData_new_711__Fun_1 __hx_current;
		#endregion
		
	}
}
