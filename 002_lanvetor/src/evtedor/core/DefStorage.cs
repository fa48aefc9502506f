/*
 * Holds definition data on top of ReadStorage and adds only constructors; Context fills it through
 * the inherited setData in init and setDefs.
 */
using haxe.root;
using haxe.lang;

namespace evtedor.core {
	///<summary>
	/// Хранение данных дефиниций.
	///</summary>
	public sealed class DefStorage : global::evtedor.core.ReadStorage {
		
		public DefStorage(EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		/// <summary>
		/// Runs the ReadStorage constructor body and adds no state of its own.
		/// </summary>
		public DefStorage() : base(global::haxe.lang.EmptyObject.EMPTY) {
			unchecked {
			#line 8 "src/evtedor/core/DefStorage.hx"
			global::evtedor.core.DefStorage.__hx_ctor_evtedor_core_DefStorage(this);
			}
		}
		
		
		protected static void __hx_ctor_evtedor_core_DefStorage(global::evtedor.core.DefStorage __hx_this) {
			unchecked {
			#line 5 "src/evtedor/core/DefStorage.hx"
			{
				#line 5 "src/evtedor/core/DefStorage.hx"
				global::evtedor.core.ReadStorage.__hx_ctor_evtedor_core_ReadStorage(__hx_this);
			}
			
			}
		}
		
		
	}
}
