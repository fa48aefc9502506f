/*
 * Linear search over anything that has an iterator method, called dynamically by name.
 */
using haxe.lang;

namespace haxe.root {
	public class Lambda : HxObject {
		public Lambda(EmptyObject empty) {}


		public Lambda() {
			haxe.root.Lambda.__hx_ctor__Lambda(this);
		}


		protected static void __hx_ctor__Lambda(global::haxe.root.Lambda __hx_this) {
		}


		/// <summary>
		/// Returns the first item for which f returns a truthy value and stops there. When nothing
		/// matches it returns null, which cannot be told apart from a matching null item.
		/// </summary>
		public static object find(object it, global::haxe.lang.Function f) {
			{
				object it1 = global::haxe.lang.Runtime.callField(it, "iterator", 328878574, default(object[]));
				while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(it1, "hasNext", 407283053, default(object[]))))
				{
					object x = global::haxe.lang.Runtime.callField(it1, "next", 1224901875, default(object[]));
					if (global::haxe.lang.Runtime.toBool(f.__hx_invoke1_o(0.0, x)))
					{
						return x;
					}
					
				}

			}

			return null;
		}

	}

}
