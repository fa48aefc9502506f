/*
 * Value converter used when Dispatch replaces the ChestSaleCachedData dictionary. Each raw entry
 * is passed to the ChestSaleDef constructor, so a fresh ChestSaleDef is made for every value.
 */
namespace lanvetor.evtedor.gameData {
	public class ChestSaleCachedData_Dispatch_711__Fun 
		: global::haxe.lang.Function {
		
		#region Fields
		/// <summary>
		/// Created lazily by Dispatch and shared by all later rebuilds.
		/// </summary>
		public static global::lanvetor.evtedor.gameData.ChestSaleCachedData_Dispatch_711__Fun __hx_current;
		#endregion
		
		#region Methods
		public ChestSaleCachedData_Dispatch_711__Fun() : 
				base(((int) (1) ), ((int) (0) )) {
			unchecked {
			}
			
		}
		#endregion
		
		#region Methods
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 1243 "evtedor/gameData/ChestSaleCachedData.hx"
				// When the object slot holds undefined, the double argument is boxed and used
				// instead.
				object v = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
				#line 1243 "evtedor/gameData/ChestSaleCachedData.hx"
				return this.Delegate(v);
			}
			
		}
		
		
		#endregion
		
		
		#region Methods
		public global::lanvetor.evtedor.defData.ChestSaleDef Delegate(object v) {
			unchecked {
				#line 1243 "evtedor/gameData/ChestSaleCachedData.hx"
				// Every call allocates a new ChestSaleDef, so entries from a previous dictionary
				// are never reused.
				return new global::lanvetor.evtedor.defData.ChestSaleDef(((object) (v) ));
			}
		}
		#endregion
		
		
	}
}
