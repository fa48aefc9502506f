/*
 * Builds a DispatchingDictionary of OfferData keyed by string from one dynamic argument. The
 * Delegate of PlayerData_new_711__Fun_9 maps keys, and the Delegate of PlayerData_new_711__Fun_8
 * turns each value into a new OfferData.
 */
using System;
using lanvetor.evtedor.gameData;
using haxe.root;

namespace lanvetor.evtedor.gameData
{
	public class PlayerData_new_711__Fun_7 : global::haxe.lang.Function
	{
		#region Constructor
		public PlayerData_new_711__Fun_7() : 
				base(1, 0)
		{
		}
		
		#endregion
		
		#region Methods
		public  override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line default
				object v41 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
				return this.Delegate(v41);
			}
		}
		
		public DispatchingDictionary<string, OfferData, OfferData> Delegate(object v41) {
			unchecked {
				#line default
				// Each helper is created on first use and stored in its class's __hx_current, so
				// later calls reuse the same instance instead of allocating another.
				PlayerData_new_711__Fun_9 keyFun = PlayerData_new_711__Fun_9.__hx_current;
				if (( keyFun == null )) {
					keyFun = new PlayerData_new_711__Fun_9();
					PlayerData_new_711__Fun_9.__hx_current = keyFun;
				}
				
				global::System.Func<string, string> keyMap = new global::System.Func<string, string>(keyFun.Delegate);
				PlayerData_new_711__Fun_8 valueFun = PlayerData_new_711__Fun_8.__hx_current;
				if (( valueFun == null )) {
					valueFun = new PlayerData_new_711__Fun_8();
					PlayerData_new_711__Fun_8.__hx_current = valueFun;
				}
				
				// v41 goes to the dictionary as it came in. Conversion of its entries is left to
				// the two mappings.
				return new DispatchingDictionary<string, OfferData, OfferData>(keyMap, new global::System.Func<object, OfferData>(valueFun.Delegate), v41);
			}
		}
		#endregion
		
		#region Fields
		public static PlayerData_new_711__Fun_7 __hx_current;
		#endregion
		
	}
}
