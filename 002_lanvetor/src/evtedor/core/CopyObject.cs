/*
 * Makes a deep copy of a dynamic value by recursion. Booleans, strings and non-NaN numbers are
 * returned as they are, and arrays get a new array of copied elements. Anything else becomes a new
 * anonymous object whose fields, read with Reflect.fields, hold copies of the originals.
 */
using System;
using haxe.root;
using haxe.lang;

namespace evtedor.core {
	public sealed class CopyObject {
		
		
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public static object copyObjectDynamic(object value) {
			unchecked {
			#line 7 "src/evtedor/core/CopyObject.hx"
			// Null is refused at every depth, so one null array element or field value makes the
			// whole copy throw.
			if (( value == null )) {
				#line 9 "src/evtedor/core/CopyObject.hx"
				throw ((global::haxe.lang.HaxeException) (global::haxe.lang.HaxeException.wrap("Нельзя копировать null")) );
			}
			
			#line 11 "src/evtedor/core/CopyObject.hx"
			// Strings and boxed booleans cannot be changed in place, so the same object is
			// returned.
			if (( ( value is bool ) || ( value is string ) )) {
				#line 12 "src/evtedor/core/CopyObject.hx"
				return value;
			}
			 else {
				#line 13 "src/evtedor/core/CopyObject.hx"
				if (( ( ( value is double ) || ( value is int ) ) || ( value is uint ) )) {
					#line 14 "src/evtedor/core/CopyObject.hx"
					// NaN throws, while positive and negative infinity pass through unchanged.
					if (global::System.Double.IsNaN(global::haxe.lang.Runtime.toDouble(value))) {
						#line 15 "src/evtedor/core/CopyObject.hx"
						throw ((global::haxe.lang.HaxeException) (global::haxe.lang.HaxeException.wrap("Нельзя копировать NaN")) );
					}
					
					#line 12 "src/evtedor/core/CopyObject.hx"
					return value;
				}
				 else {
					#line 17 "src/evtedor/core/CopyObject.hx"
					if (( value is global::haxe.root.Array )) {
						#line 18 "src/evtedor/core/CopyObject.hx"
						global::haxe.root.Array arr = ((global::haxe.root.Array) (value) );
						#line 19 "src/evtedor/core/CopyObject.hx"
						// Allocated at the source length and filled by index, so the copy keeps
						// the element order and length.
						global::haxe.root.Array @out = new global::haxe.root.Array<object>(new object[arr.length]);
						#line 20 "src/evtedor/core/CopyObject.hx"
						{
							#line 20 "src/evtedor/core/CopyObject.hx"
							int _g1 = 0;
							#line 20 "src/evtedor/core/CopyObject.hx"
							int _g = arr.length;
							#line 20 "src/evtedor/core/CopyObject.hx"
							while (( _g1 < _g )) {
								#line 20 "src/evtedor/core/CopyObject.hx"
								int i = _g1++;
								#line 21 "src/evtedor/core/CopyObject.hx"
								@out.__set(i, global::evtedor.core.CopyObject.copyObjectDynamic(arr.__get(i)));
							}
							
						}
						
						#line 23 "src/evtedor/core/CopyObject.hx"
						return @out;
					}
					 else {
						#line 25 "src/evtedor/core/CopyObject.hx"
						// The result is always a DynamicObject, whatever the source's type was,
						// holding the same field names.
						object @out1 = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
						#line 26 "src/evtedor/core/CopyObject.hx"
						{
							#line 26 "src/evtedor/core/CopyObject.hx"
							global::haxe.root.Array _g2 = global::haxe.root.Reflect.fields(value);
							#line 26 "src/evtedor/core/CopyObject.hx"
							{
								#line 26 "src/evtedor/core/CopyObject.hx"
								int _g3 = 0;
								#line 26 "src/evtedor/core/CopyObject.hx"
								while (( _g3 < _g2.length )) {
									#line 26 "src/evtedor/core/CopyObject.hx"
									string field = global::haxe.lang.Runtime.toString(_g2.__get(_g3));
									#line 26 "src/evtedor/core/CopyObject.hx"
									++ _g3;
									#line 27 "src/evtedor/core/CopyObject.hx"
									// No record of visited objects is kept, so the input must
									// contain no cycles.
									global::haxe.root.Reflect.setField(@out1, field, global::evtedor.core.CopyObject.copyObjectDynamic(global::haxe.root.Reflect.field(value, field)));
								}
								
							}
							
						}
						
						#line 29 "src/evtedor/core/CopyObject.hx"
						return @out1;
					}
					
				}
				
			}
			
			}
		}
		
		
	}
}
