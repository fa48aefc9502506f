/*
 * Builds a new ResearchItem from one dynamic argument, exposed as a one-argument haxe Function
 * returning an object.
 */
using System;
using lanvetor.evtedor.gameData;
using haxe.root;

namespace lanvetor.evtedor.gameData
{
	public class PlayerData_new_711__Fun : global::haxe.lang.Function
	{
		#region Constructor
		public PlayerData_new_711__Fun() : 
				base(1, 0)
		{
		}
		
		#endregion
		
		#region Methods
		public  override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line default
				// When __fn_dyn1 is the undefined marker, the double is boxed and passed instead,
				// so the constructor receives an object either way.
				object v46 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1 );
				return this.Delegate(v46);
			}
		}
		
		public ResearchItem Delegate(object v46) {
			unchecked {
				#line default
				return new ResearchItem(v46);
			}
		}
		#endregion
		
		#region Fields
		public static PlayerData_new_711__Fun __hx_current;
		#endregion
		
	}
}
