/*
 * Builds a new OfferData from one dynamic argument. PlayerData_new_711__Fun_7 uses its Delegate as
 * the value mapping of an offer dictionary and keeps one instance in __hx_current.
 */
using System;
using lanvetor.evtedor.gameData;
using haxe.root;

namespace lanvetor.evtedor.gameData
{
	public class PlayerData_new_711__Fun_8 : global::haxe.lang.Function
	{
		#region Constructor
		public PlayerData_new_711__Fun_8() : 
				base(1, 0)
		{
		}
		
		#endregion
		
		#region Methods
		public  override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line default
				// The boxed double stands in only when __fn_dyn1 is the undefined marker.
				object v42 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
				return this.Delegate(v42);
			}
		}
		
		public OfferData Delegate(object v42) {
			unchecked {
				#line default
				return new OfferData(v42);
			}
		}
		#endregion
		
		#region Fields
		public static PlayerData_new_711__Fun_8 __hx_current;
		#endregion
		
	}
}
