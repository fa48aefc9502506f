/*
 * Holds small static helpers for the editor code. RangeChooser.pick sorts a map's numeric-string
 * keys in ascending order with a cached comparer object and returns the value stored under the
 * largest key not above a given number. Utils turns a millisecond offset into a signed
 * hours:minutes string and computes a 32-bit string hash. ChildClassFactory turns a type path plus
 * a data object into an instance: it may first swap the class name for one found in one of two
 * static lookup objects, then resolves the type by name and calls its one-argument constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;

using haxe.root;

namespace evtedor.utils {
	public class RangeChooser : haxe.lang.HxObject {
		public RangeChooser(haxe.lang.EmptyObject empty) {
		}
		
		public RangeChooser() {
			unchecked {
				#line 6 "src/haxe/evtedor/utils/RangeChooser.hx"
				global::evtedor.utils.RangeChooser.__hx_ctor_evtedor_utils_RangeChooser(this);
			}
			#line default
		}
		
		
		protected static void __hx_ctor_evtedor_utils_RangeChooser(global::evtedor.utils.RangeChooser __hx_this) {
		}
		
		
		/// <summary>
		/// Returns the value under the largest key that is less than or equal to current. For
		/// example, with map {"0": a, "10": b, "20": c} and current 15, the keys sort to 0, 10, 20;
		/// a and then b are taken, and 20 stops the loop, so b is returned. With current 10 the
		/// result is also b, because a key equal to current still counts.
		/// </summary>
		public static object pick(object map, int current) {
			unchecked {
				#line 7 "src/haxe/evtedor/utils/RangeChooser.hx"
				global::haxe.root.Array<object> arr = global::haxe.root.Reflect.fields(map);
				
				#line 8 "src/haxe/evtedor/utils/RangeChooser.hx"
				// arr2 is the same array as arr, so sorting it in place also reorders the array
				// the loop below reads.
				global::haxe.root.Array<object> arr2 = arr;
				
				#line 8 "src/haxe/evtedor/utils/RangeChooser.hx"
				global::evtedor.utils.RangeChooser_pick_5__Fun comparer = null;
				
				#line 8 "src/haxe/evtedor/utils/RangeChooser.hx"
				// A single comparer instance is created on the first call, kept in a static field
				// and reused on every later call.
				if ((global::evtedor.utils.RangeChooser_pick_5__Fun.__hx_current != null)) {
					#line 8 "src/haxe/evtedor/utils/RangeChooser.hx"
					comparer = global::evtedor.utils.RangeChooser_pick_5__Fun.__hx_current;
				}
				else {
					#line 8 "src/haxe/evtedor/utils/RangeChooser.hx"
					comparer = new global::evtedor.utils.RangeChooser_pick_5__Fun();
					
					#line 8 "src/haxe/evtedor/utils/RangeChooser.hx"
					global::evtedor.utils.RangeChooser_pick_5__Fun.__hx_current = comparer;
				}
				
				#line 8 "src/haxe/evtedor/utils/RangeChooser.hx"
				arr2.sort(comparer);
				
				#line 23 "src/haxe/evtedor/utils/RangeChooser.hx"
				object result = default(object);
				
				#line 24 "src/haxe/evtedor/utils/RangeChooser.hx"
				{
					#line 24 "src/haxe/evtedor/utils/RangeChooser.hx"
					int _g1 = 0;
					
					#line 24 "src/haxe/evtedor/utils/RangeChooser.hx"
					int _g = arr.length;
					
					#line 24 "src/haxe/evtedor/utils/RangeChooser.hx"
					// The keys are sorted in ascending order, so the loop can stop at the first
					// key above current; result then holds the value of the last key that passed.
					while (( _g1 < _g )) {
						#line 24 "src/haxe/evtedor/utils/RangeChooser.hx"
						int i = _g1++;
						
						#line 25 "src/haxe/evtedor/utils/RangeChooser.hx"
						if ((( global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(arr[i]))) > current ))) {
							#line 25 "src/haxe/evtedor/utils/RangeChooser.hx"
							break;
						}
						
						#line 26 "src/haxe/evtedor/utils/RangeChooser.hx"
						result = global::haxe.root.Reflect.field(map, global::haxe.lang.Runtime.toString(arr[i]));
					}
				}
				
				#line 29 "src/haxe/evtedor/utils/RangeChooser.hx"
				// Throws when the map is empty, when current is below every key, or when the value
				// under the chosen key is null.
				if ((global::haxe.lang.Runtime.eq(result, default(object)))) {
					#line 29 "src/haxe/evtedor/utils/RangeChooser.hx"
					throw global::haxe.lang.HaxeException.wrap("Переданное значение меньше, чем минимальное, заданное в мапе");
				}
				
				#line 32 "src/haxe/evtedor/utils/RangeChooser.hx"
				return result;
			}
		}
		
		
	}
}


namespace evtedor.utils {
	/// <summary>
	/// Compares two keys by their parsed integer values rather than as text, so "9" sorts before
	/// "10".
	/// </summary>
	public class RangeChooser_pick_5__Fun : global::haxe.lang.Function {
		
		
		public static global::evtedor.utils.RangeChooser_pick_5__Fun __hx_current;
		
		public RangeChooser_pick_5__Fun() : base(2, 1) {
		}
		
		
		/// <summary>
		/// Each argument arrives either as a double, with its object slot set to undefined, or as
		/// an object, and both forms are turned into a string. c comes from the first argument and
		/// d from the second. The method returns 1 when c is greater than d and -1 when it is
		/// smaller, which gives ascending order.
		/// </summary>
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			string a = ((__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(__fn_float2)) : (global::haxe.lang.Runtime.toString(__fn_dyn2)));
			
			#line 8 "src/haxe/evtedor/utils/RangeChooser.hx"
			string b = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)));
			
			#line 8 "src/haxe/evtedor/utils/RangeChooser.hx"
			object c = (object) (global::haxe.root.Std.parseInt(b));
			
			#line 8 "src/haxe/evtedor/utils/RangeChooser.hx"
			object d = (object) (global::haxe.root.Std.parseInt(a));
			
			#line 9 "src/haxe/evtedor/utils/RangeChooser.hx"
			if ((global::haxe.lang.Runtime.eq(c, d))) {
				#line 9 "src/haxe/evtedor/utils/RangeChooser.hx"
				return 0;
			}
			
			#line 10 "src/haxe/evtedor/utils/RangeChooser.hx"
			if ((global::haxe.lang.Runtime.compare(c, d) > 0)) {
				#line 10 "src/haxe/evtedor/utils/RangeChooser.hx"
				return 1;
			}
			
			#line 11 "src/haxe/evtedor/utils/RangeChooser.hx"
			return -1;
		}
		
		
	}
}


namespace evtedor {
	public class Utils : haxe.lang.HxObject {
		public Utils(haxe.lang.EmptyObject empty) {
		}
		
		public Utils() {
			unchecked {
				#line 8 "src/haxe/evtedor/Utils.hx"
				global::evtedor.Utils.__hx_ctor_evtedor_Utils(this);
			}
			#line default
		}
		
		
		protected static void __hx_ctor_evtedor_Utils(global::evtedor.Utils __hx_this) {
		}
		
		
		/// <summary>
		/// Builds a string of the form sign, two-digit hours, colon, two-digit minutes. For
		/// example, -19800000 ms gives 19800 s, negative, which is 5 hours and 30 minutes, so the
		/// result is "-05:30". Any leftover seconds are dropped.
		/// </summary>
		public static string formatTimeZone(double offsetMs) {
			unchecked {
				#line 10 "src/haxe/evtedor/Utils.hx"
				global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
				
				#line 13 "src/haxe/evtedor/Utils.hx"
				double offsetSeconds = (offsetMs / 1000);
				
				#line 14 "src/haxe/evtedor/Utils.hx"
				bool isPositive = (offsetSeconds >= 0);
				
				#line 15 "src/haxe/evtedor/Utils.hx"
				offsetSeconds = global::System.Math.Abs(offsetSeconds);
				
				#line 16 "src/haxe/evtedor/Utils.hx"
				// The value is rounded to whole seconds before the zero test. An offset such as
				// -0.4 ms becomes 0 here.
				offsetSeconds = global::haxe.root.Math.round(offsetSeconds);
				
				#line 17 "src/haxe/evtedor/Utils.hx"
				// Forces a plus sign for a zero offset, so the result is "+00:00" and never
				// "-00:00".
				if ((offsetSeconds == 0)) {
					#line 17 "src/haxe/evtedor/Utils.hx"
					isPositive = true;
				}
				
				#line 18 "src/haxe/evtedor/Utils.hx"
				// 43 is the character code of '+' and 45 is the code of '-'.
				sb.Append(((char) ((isPositive ? 43 : 45)) ));
				
				#line 20 "src/haxe/evtedor/Utils.hx"
				int hours = ((int) (global::System.Math.Floor((( ((double) (offsetSeconds) ) / 3600 )))) );
				
				#line 21 "src/haxe/evtedor/Utils.hx"
				// Minutes come from the seconds left after whole hours. For 19800 s, 19800 % 3600
				// is 1800, which is 30 minutes.
				int minutes = ((int) (global::System.Math.Floor((( ((double) ((((double) (offsetSeconds) ) % ((double) (3600) ))) ) / ((double) (60) ))))) );
				
				#line 23 "src/haxe/evtedor/Utils.hx"
				// 48 is the character '0', added to pad single digits to two. Hours of 100 or more
				// are printed with three digits.
				if ((hours < 10)) {
					#line 23 "src/haxe/evtedor/Utils.hx"
					sb.Append(((char) (48) ));
				}
				
				#line 24 "src/haxe/evtedor/Utils.hx"
				sb.Append(global::haxe.root.Std.@string(hours));
				
				#line 25 "src/haxe/evtedor/Utils.hx"
				// 58 is the character ':'.
				sb.Append(((char) (58) ));
				
				#line 26 "src/haxe/evtedor/Utils.hx"
				if ((minutes < 10)) {
					#line 26 "src/haxe/evtedor/Utils.hx"
					sb.Append(((char) (48) ));
				}
				
				#line 27 "src/haxe/evtedor/Utils.hx"
				sb.Append(global::haxe.root.Std.@string(minutes));
				
				#line 29 "src/haxe/evtedor/Utils.hx"
				return sb.ToString();
			}
		}
		
		
		/// <summary>
		/// Starts at 5381, and for each character multiplies the running value by 33 and adds the
		/// character code. For example, "a" gives 5381 * 33 + 97 = 177670, and an empty string
		/// gives 5381.
		/// </summary>
		public static int hash(string key) {
			unchecked {
				#line 33 "src/haxe/evtedor/Utils.hx"
				int hash = 5381;
				
				#line 35 "src/haxe/evtedor/Utils.hx"
				{
					#line 35 "src/haxe/evtedor/Utils.hx"
					int _g1 = 0;
					
					#line 35 "src/haxe/evtedor/Utils.hx"
					int _g = key.Length;
					
					#line 35 "src/haxe/evtedor/Utils.hx"
					while (( _g1 < _g )) {
						#line 35 "src/haxe/evtedor/Utils.hx"
						int i = _g1++;
						
						#line 37 "src/haxe/evtedor/Utils.hx"
						// Shifting left by 5 and then adding hash multiplies by 33. Inside the
						// unchecked block, overflow wraps around instead of throwing.
						hash = ((( ((int) (hash) ) << 5 ) + hash) + ((int) (key[i]) ));
					}
				}
				
				#line 41 "src/haxe/evtedor/Utils.hx"
				return hash;
			}
		}
		
		
	}
}


namespace lanvetor {
	/// <summary>
	/// Creates objects by type path and can redirect the creation to a more specific class, chosen
	/// from fields of the data object.
	/// </summary>
	public class ChildClassFactory {
		
		
		/// <summary>
		/// Keys have the form "ClassName.type", and each value is a class name in the same package
		/// as the requested class.
		/// </summary>
		public static object typeToDef;
		
		/// <summary>
		/// Keys have the form "ClassName.id", and each value is a class name in the gameData
		/// package.
		/// </summary>
		public static object defIdToData;
		
		private static System.Collections.Generic.Dictionary<string, int> switchMap1;
		
		private static System.Collections.Generic.Dictionary<string, int> switchMap2;
		
		private static System.Collections.Generic.Dictionary<string, int> switchMap3;
		
		public ChildClassFactory() {
		}
		
		
		/// <summary>
		/// For any package or class name not matched below, typePath is used unchanged.
		/// </summary>
		public static T create<T>(string typePath, object value) {
			#line 14 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
			// Splits the path at its last dot into a package part and a class name.
			int lastDotIndex = global::haxe.lang.StringExt.lastIndexOf(typePath, ".", null);
			
			#line 15 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
			string packagePath = global::haxe.lang.StringExt.substr(typePath, 0, ((object) (lastDotIndex) ));
			
			#line 16 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
			string className = global::haxe.lang.StringExt.substr(typePath, ( lastDotIndex + 1 ), null);
			
			#line 19 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
			switch (packagePath) {
				case "lanvetor.evtedor.defData":
				{
					#line 20 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
					switch (className) {
						case "GlobalMapCellDef":
						case "MapItemDef":
						{
							#line 21 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
							// For example, if typePath is "lanvetor.evtedor.defData.MapItemDef"
							// and value.type is "x", the lookup key is "MapItemDef.x". If that key
							// maps to "XDef", the new path is "lanvetor.evtedor.defData.XDef".
							string type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, false));
							
							#line 22 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
							string newClassName = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::lanvetor.ChildClassFactory.typeToDef, ((string) (global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(((string) (className) ), "."), ((object) (type) )) ) )));
							
							#line 23 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
							// When the lookup gives null, the requested class itself is created.
							if ((newClassName != default(string))) {
								#line 24 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
								typePath = global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(((string) (packagePath) ), "."), ((object) (newClassName) ));
							}
							
							#line 26 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
							break;
						}
						
					}
					
					#line 28 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
					break;
				}
				
				case "lanvetor.evtedor.gameData":
				{
					#line 29 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
					switch (className) {
						case "GlobalMapCell":
						case "MapItem":
						{
							#line 30 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
							// GlobalMapCell data is looked up by its cellId field, and MapItem
							// data by its defId field.
							string defType = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(value, ((className == "GlobalMapCell") ? "cellId" : "defId")));
							
							#line 31 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
							string type1 = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::lanvetor.ChildClassFactory.defIdToData, ((string) (global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(((string) (className) ), "."), ((object) (defType) )) ) )));
							
							#line 32 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
							if ((type1 != default(string))) {
								#line 33 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
								typePath = global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(((string) (packagePath) ), "."), ((object) (type1) ));
							}
							
							#line 35 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
							break;
						}
						
					}
					
					#line 36 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
					break;
				}
				
			}
			
			#line 46 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
			// Type.GetType only finds types in the calling assembly or mscorlib unless the name is
			// assembly-qualified. A null result leads to the exception below.
			global::System.Type cls = global::System.Type.GetType(typePath);
			
			#line 48 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
			if ((global::haxe.lang.Runtime.typeEq(cls, default(global::System.Type)))) {
				#line 48 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(((string) ("Client class ") ), ((object) (typePath) )), ((string) (" not found. Probably old defs.") )));
			}
			
			#line 51 "src/haxe/lanvetor/evtedor/ChildClassFactory.hx"
			// Calls the class's constructor with value as its only argument. The cast fails if the
			// created object is not a T.
			return ((T) (global::System.Activator.CreateInstance(cls, new object[]{value})) );
		}
		
		
	}
}
