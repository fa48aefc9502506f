/*
 * Value converter used when ClanBattleData.Dispatch rebuilds the squads dictionary. Each raw squad
 * entry becomes a Squad through ChildClassFactory.create.
 */
namespace lanvetor.evtedor.gameData {
	public class ClanBattleData_Dispatch_711__Fun : global::haxe.lang.Function {
		
		#region Fields
		/// <summary>
		/// Created on the first squads rebuild and reused for later ones.
		/// </summary>
		public static global::lanvetor.evtedor.gameData.ClanBattleData_Dispatch_711__Fun __hx_current;
		#endregion
		
		#region Methods
		public ClanBattleData_Dispatch_711__Fun() : base(((int) (1) ), ((int) (0) )) {
			unchecked {
			}
			
		}
		#endregion
		
		#region Methods
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 332 "evtedor/gameData/ClanBattleData.hx"
				// The boxed double stands in whenever the object slot holds the undefined marker.
				object v = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
				#line 332 "evtedor/gameData/ClanBattleData.hx"
				return this.Delegate(v);
			}
			
		}
		
		
		#endregion
		
		
		#region Methods
		public global::lanvetor.evtedor.gameData.Squad Delegate(object v) {
			unchecked {
				#line 332 "evtedor/gameData/ClanBattleData.hx"
				// The factory receives the Squad type name and the raw value, and the result is
				// cast to Squad; a non-Squad result throws InvalidCastException.
				return ((global::lanvetor.evtedor.gameData.Squad) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.gameData.Squad", ((object) (v) ))) );
			}
		}
		#endregion
		
		
	}
}
