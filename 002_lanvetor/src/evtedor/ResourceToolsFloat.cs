/*
 * Floating-point arithmetic over resource maps held as dynamic objects. Every method returns a new
 * DynamicObject built by walking the input keys and writes only to that new object.
 */
using haxe.lang;
using haxe.root;

namespace evtedor {
	public class ResourceToolsFloat : HxObject {
		public ResourceToolsFloat(EmptyObject empty) {
		}

		public ResourceToolsFloat() {
			__hx_ctor_evtedor_ResourceToolsFloat(this);
		}

		protected static void __hx_ctor_evtedor_ResourceToolsFloat(ResourceToolsFloat __hx_this) {
		}

		/// <summary>
		/// Multiplies each amount as a double and stores it without rounding, so 5 times 1.5 stays
		/// 7.5.
		/// </summary>
		public static object mul(object resources, double multiplier) {
			object resultResources = new haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);

			var keys = _DynamicObject.DynamicObject_Impl_.orderedKeys(resources);
			for (int i = 0; i < keys.length; ++i) {
				string key = Runtime.toString(keys.__get(i));
				var res = Runtime.toDouble(Reflect.field(resources, key)) * multiplier;
				Reflect.setField(resultResources, key, (object) res);
			}
			
			return resultResources;
		}


		/// <summary>
		/// Adds the same value to every amount through Runtime.plus and stores the result as a
		/// double: {wood: 3} with value 2 gives {wood: 5.0}.
		/// </summary>
		public static object sum(object resources, double value) {
			object resultResources = new haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);

			var keys = _DynamicObject.DynamicObject_Impl_.orderedKeys(resources);
			for (int i = 0; i < keys.length; ++i) {
				string key = Runtime.toString(keys.__get(i));
				var res = Runtime.toDouble(Runtime.plus(Reflect.field(resources, key), (object) value));
				Reflect.setField(resultResources, key, (object) res);
			}
			
			return resultResources;
		}


		/// <summary>
		/// The first pass copies a's value for keys that b also has and writes 0 for keys found
		/// only in a. The second pass multiplies each copied value by b's value and writes 0 for
		/// keys found only in b. The result holds products on shared keys and 0 everywhere else: a
		/// = {wood: 2, iron: 3} and b = {wood: 4, stone: 5} give {wood: 8, iron: 0, stone: 0}.
		/// </summary>
		public static object mulMap(object a, object b) {
			object c = new haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);

			var keysA = _DynamicObject.DynamicObject_Impl_.orderedKeys(a);
			for (int i = 0; i < keysA.length; ++i) {
				string key = Runtime.toString(keysA.__get(i));
				if (Reflect.hasField(b, key)) {
					Reflect.setField(c, key, Reflect.field(a, key));
				} else {
					Reflect.setField(c, key, (object) 0);
				}
			}

			var keysB = _DynamicObject.DynamicObject_Impl_.orderedKeys(b);
			for (int i = 0; i < keysB.length; ++i) {
				string key = Runtime.toString(keysB.__get(i));
				if (Reflect.hasField(c, key)) {
					Reflect.setField(c, key, (object) (Runtime.toDouble(Reflect.field(c, key)) * Runtime.toDouble(Reflect.field(b, key))));
				} else {
					Reflect.setField(c, key, (object) 0);
				}
			}
			
			return c;
		}
		

		/// <summary>
		/// Runs the same two passes as mulMap but divides a's value by b's. For a = {wood: 6, iron:
		/// 3} and b = {wood: 4}, the result is {wood: 1.5, iron: 0}. A shared key whose value in b
		/// is 0 yields an infinite or NaN entry, because double division does not throw.
		/// </summary>
		public static object div(object a, object b) {
			object c = new haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);

			var keysA = _DynamicObject.DynamicObject_Impl_.orderedKeys(a);
			for (int i = 0; i < keysA.length; ++i) {
				string key = Runtime.toString(keysA.__get(i));
				if (Reflect.hasField(b, key)) {
					Reflect.setField(c, key, Reflect.field(a, key));
				} else {
					Reflect.setField(c, key, (object) 0);
				}
			}

			var keysB = _DynamicObject.DynamicObject_Impl_.orderedKeys(b);
			for (int i = 0; i < keysB.length; ++i) {
				string key = Runtime.toString(keysB.__get(i));
				if (Reflect.hasField(c, key)) {
					Reflect.setField(c, key, (object) (Runtime.toDouble(Reflect.field(c, key)) / Runtime.toDouble(Reflect.field(b, key))));
				} else {
					Reflect.setField(c, key, (object) 0);
				}
			}
			
			return c;
		}


		/// <summary>
		/// Rounds each amount to a whole number through Math.round, so 2.4 gives 2 and 2.6 gives 3.
		/// </summary>
		public static object roundToInt(object resources) {
			object resultResources = new haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);

			var keys = _DynamicObject.DynamicObject_Impl_.orderedKeys(resources);
			for (int i = 0; i < keys.length; ++i) {
				string key = Runtime.toString(keys.__get(i));
				Reflect.setField(resultResources, key, (object) Math.round(Runtime.toDouble(Reflect.field(resources, key))));
			}

			return resultResources;
		}
	}
}
