/*
 * Applies named groups of value patches to a definitions object in place. The patches sit in the
 * object's own _patches field, mapping group name to dotted path and then to the new value. Groups
 * are applied in the order given, so when two groups set the same path the later one wins.
 */
using System;
using haxe.root;
using haxe.lang;

namespace evtedor.core {
	public class DefPatcher : HxObject {
		public    DefPatcher(EmptyObject empty) {
		}
		
		public    DefPatcher() {
			unchecked {
			#line 2 "src/evtedor/core/DefPatcher.hx"
			global::evtedor.core.DefPatcher.__hx_ctor_evtedor_core_DefPatcher(this);
			}
		}
		
		
		protected static void __hx_ctor_evtedor_core_DefPatcher(global::evtedor.core.DefPatcher __hx_this) {
		}
		
		
		public static object applyDefPatches(object defs, string[] groups) {
			unchecked {
			#line 7 "src/evtedor/core/DefPatcher.hx"
			// With error reporting off, a missing _patches field gives null, and defs is then
			// returned untouched after a trace message.
			object patches = global::haxe.lang.Runtime.getField(defs, "_patches", 1073019575, false);
			#line 8 "src/evtedor/core/DefPatcher.hx"
			if (( patches == null )) {
				#line 9 "src/evtedor/core/DefPatcher.hx"
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), "No patches defined", ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"applyDefPatches", "evtedor.core.DefPatcher", "DefPatcher.hx"}, new int[]{1981972957}, new double[]{((double) (10) )}));
				#line 9 "src/evtedor/core/DefPatcher.hx"
				return defs;
			}
			
			#line 13 "src/evtedor/core/DefPatcher.hx"
			{
				#line 13 "src/evtedor/core/DefPatcher.hx"
				int _g1 = 0;
				#line 13 "src/evtedor/core/DefPatcher.hx"
				string[] _g = groups;
				#line 13 "src/evtedor/core/DefPatcher.hx"
				while (( _g1 < ((string[]) (_g) ).Length )) {
					#line 13 "src/evtedor/core/DefPatcher.hx"
					string group = _g[_g1];
					#line 13 "src/evtedor/core/DefPatcher.hx"
					++ _g1;
					#line 14 "src/evtedor/core/DefPatcher.hx"
					object groupPatches = global::haxe.root.Reflect.field(patches, group);
					#line 15 "src/evtedor/core/DefPatcher.hx"
					// Unknown group names are traced and skipped instead of failing the call.
					if (( groupPatches == null )) {
						#line 16 "src/evtedor/core/DefPatcher.hx"
						global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ("Skipping unknown def patch group: " + group), ((double) (0) ), new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"applyDefPatches", "evtedor.core.DefPatcher", "DefPatcher.hx"}, new int[]{1981972957}, new double[]{((double) (17) )}));
						#line 17 "src/evtedor/core/DefPatcher.hx"
						continue;
					}
					
					#line 20 "src/evtedor/core/DefPatcher.hx"
					{
						#line 20 "src/evtedor/core/DefPatcher.hx"
						int _g11 = 0;
						#line 20 "src/evtedor/core/DefPatcher.hx"
						global::haxe.root.Array _g2 = global::haxe.root.Reflect.fields(groupPatches);
						#line 20 "src/evtedor/core/DefPatcher.hx"
						while (( _g11 < _g2.length )) {
							#line 20 "src/evtedor/core/DefPatcher.hx"
							string path = global::haxe.lang.Runtime.toString(_g2.__get(_g11));
							#line 20 "src/evtedor/core/DefPatcher.hx"
							++ _g11;
							#line 21 "src/evtedor/core/DefPatcher.hx"
							object newValue = global::haxe.root.Reflect.field(groupPatches, path);
							#line 23 "src/evtedor/core/DefPatcher.hx"
							// Example: key "units.2.hp" splits into ["units","2"] and the final
							// field "hp". A key without dots leaves the list empty, so the field
							// is set directly on defs.
							global::haxe.root.Array pathList = global::haxe.lang.StringExt.split(path, ".");
							#line 24 "src/evtedor/core/DefPatcher.hx"
							string field = global::haxe.lang.Runtime.toString(pathList.pop());
							#line 26 "src/evtedor/core/DefPatcher.hx"
							object obj = defs;
							#line 27 "src/evtedor/core/DefPatcher.hx"
							{
								#line 27 "src/evtedor/core/DefPatcher.hx"
								int _g4 = 0;
								#line 27 "src/evtedor/core/DefPatcher.hx"
								while (( _g4 < pathList.length )) {
									#line 27 "src/evtedor/core/DefPatcher.hx"
									string sPart = global::haxe.lang.Runtime.toString(pathList.__get(_g4));
									#line 27 "src/evtedor/core/DefPatcher.hx"
									++ _g4;
									#line 29 "src/evtedor/core/DefPatcher.hx"
									// Arrays are indexed by the number parsed from the segment,
									// other values by field name.
									obj = ( (( obj is global::haxe.root.Array )) ? (((global::haxe.root.Array) (obj) ).__get(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(sPart)))) : (global::haxe.root.Reflect.field(obj, sPart)) );
									#line 32 "src/evtedor/core/DefPatcher.hx"
									if (( obj == null )) {
										#line 33 "src/evtedor/core/DefPatcher.hx"
										// Patches already written in this or earlier groups stay
										// in defs when this throws, because defs is changed in
										// place with no copy.
										throw ((global::haxe.lang.HaxeException) (global::haxe.lang.HaxeException.wrap(("No such def path to patch: " + path))) );
									}
									
								}
								
							}
							
							#line 37 "src/evtedor/core/DefPatcher.hx"
							// When the parent is an array, the last segment is also parsed as an
							// index.
							if (( obj is global::haxe.root.Array )) {
								#line 38 "src/evtedor/core/DefPatcher.hx"
								((global::haxe.root.Array) (obj) ).__set(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(field)), newValue);
							}
							 else {
								#line 40 "src/evtedor/core/DefPatcher.hx"
								global::haxe.root.Reflect.setField(obj, field, newValue);
							}
							
						}
						
					}
					
				}
				
			}
			
			#line 43 "src/evtedor/core/DefPatcher.hx"
			return defs;
			}
		}
		
		
	}
}
