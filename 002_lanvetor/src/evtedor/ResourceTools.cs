/*
 * Integer arithmetic over resource maps held as dynamic objects, where each field name is a
 * resource and each value an amount. Every method builds a fresh, empty DynamicObject from the
 * input keys and writes only to that new object.
 */
using haxe.lang;
using haxe.root;

namespace evtedor {
	// fileName --> ResourceTools
	public class ResourceTools : HxObject {
		public ResourceTools(EmptyObject empty) {
		}

		public ResourceTools() {
			__hx_ctor_evtedor_ResourceTools(this);
		}

		protected static void __hx_ctor_evtedor_ResourceTools(ResourceTools __hx_this) {
		}

        /// <summary>
        /// Copies every field of a, then folds in b: shared keys are summed as integers and keys
        /// found only in b are copied unchanged. For a = {wood: 5, iron: 2} and b = {wood: 3,
        /// stone: 1}, the result is {wood: 8, iron: 2, stone: 1}.
        /// </summary>
        public static object add(object a, object b) {
            object c = new haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);

			var keysA = _DynamicObject.DynamicObject_Impl_.orderedKeys(a);
			for (int i = 0; i < keysA.length; ++i) {
				string key = Runtime.toString(keysA.__get(i));
				Reflect.setField(c, key, Reflect.field(a, key));
			}

			var keysB = _DynamicObject.DynamicObject_Impl_.orderedKeys(b);
			for (int i = 0; i < keysB.length; ++i) {
				string key = Runtime.toString(keysB.__get(i));
				if (Reflect.hasField(c, key)) {
					Reflect.setField(c, key, (object) (Runtime.toInt(Reflect.field(c, key)) + Runtime.toInt(Reflect.field(b, key))));
				} else {
					Reflect.setField(c, key, Reflect.field(b, key));
				}
			}

            return c;
        }


		/// <summary>
		/// Walks only the keys of a and subtracts b's value wherever b has the same key. A key is
		/// kept only if its result is above 0, so keys found only in b never appear. For a = {wood:
		/// 5, iron: 2} and b = {wood: 3, iron: 4, stone: 1}, the result is {wood: 2}.
		/// </summary>
		public static object sub(object a, object b) {
			object c = new haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);

			var keys = _DynamicObject.DynamicObject_Impl_.orderedKeys(a);
			for (int i = 0; i < keys.length; ++i) {
				string key = Runtime.toString(keys.__get(i));
				object v = Reflect.field(a, key);

				if (Reflect.hasField(b, key)) {
					v = Runtime.toInt(v) - Runtime.toInt(Reflect.field(b, key));
				}

				if (Runtime.toInt(v) > 0) {
					Reflect.setField(c, key, v);
				}
			}

			return c;
		}


		/// <summary>
		/// Multiplies each amount as a double, then casts it back to int, which truncates toward
		/// zero: 5 times 1.5 is 7.5 and is stored as 7.
		/// </summary>
		public static object mul(object resources, double multiplier) {
            object resultResources = new haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);

            var keys = _DynamicObject.DynamicObject_Impl_.orderedKeys(resources);
            for (int i = 0; i < keys.length; ++i) {
                string key = Runtime.toString(keys.__get(i));
                var res = Runtime.toDouble(Reflect.field(resources, key)) * multiplier;
                Reflect.setField(resultResources, key, (object) (int) res);
            }

            return resultResources;
        }


		/// <summary>
		/// Keeps every key and stores each amount converted to a double.
		/// </summary>
		public static object toFloat(object resources) {
			object resultResources = new haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);

			var keys = _DynamicObject.DynamicObject_Impl_.orderedKeys(resources);
			for (int i = 0; i < keys.length; ++i) {
				string key = Runtime.toString(keys.__get(i));
				var res = Runtime.toDouble(Reflect.field(resources, key));
				Reflect.setField(resultResources, key, (object) res);
			}

			return resultResources;
		}

	}
    
}
