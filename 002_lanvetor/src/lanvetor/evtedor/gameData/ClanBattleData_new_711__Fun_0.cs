/*
 * Key converter for the squads dictionary built in the ClanBattleData constructor. It stringifies
 * a key and parses it to an int with Std.parseInt.
 */
namespace lanvetor.evtedor.gameData {
	public class ClanBattleData_new_711__Fun_0 
		: global::haxe.lang.Function {
		
		#region Fields
		public static global::lanvetor.evtedor.gameData.ClanBattleData_new_711__Fun_0 __hx_current;
		#endregion
		
		#region Methods
		public ClanBattleData_new_711__Fun_0() : 
				base(((int) (1) ), ((int) (1) )) {
			unchecked {
			}
			
		}
		#endregion
		
		#region Methods
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 322 "evtedor/gameData/ClanBattleData.hx"
				// Both argument slots are turned into a string first, so numeric keys are
				// stringified before parsing.
				string k = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
				#line 322 "evtedor/gameData/ClanBattleData.hx"
				return ((double) (this.Delegate(k)) );
			}
			
		}
		
		
		#endregion
		
		
		#region Methods
		public int Delegate(string k) {
			unchecked {
				#line 322 "evtedor/gameData/ClanBattleData.hx"
				// "1" becomes 1 after Std.parseInt and the Runtime.toInt unboxing.
				return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k));
			}
		}
		#endregion
		
		
	}
}
