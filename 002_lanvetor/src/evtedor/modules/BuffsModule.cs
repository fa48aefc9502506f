/*
 * Manages timed buffs stored under self.buffs as a map from buff id to expiry time. Activation
 * first clears every stored buff that shares the new buff's defined type, which keeps at most one
 * per type through this path. It then charges buyCost unless the activation is free, and records
 * time plus duration. The time-left query scans the stored buffs for the first unexpired one of a
 * given type. The reflection overrides expose the three dependencies and the three methods to the
 * Haxe runtime.
 */
using System;

namespace evtedor.modules {
	public class BuffsModule : haxe.lang.HxObject {
		public BuffsModule(haxe.lang.EmptyObject empty) {
		}
		
		/// <summary>
		/// Delegates to the static constructor body; the arguments are stored without any check.
		/// </summary>
		public BuffsModule(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, global::evtedor.modules.PlayerModule player) {
			unchecked {
				#line 14 "src/evtedor/modules/BuffsModule.hx"
				global::evtedor.modules.BuffsModule.__hx_ctor_evtedor_modules_BuffsModule(this, storage, defs, player);
			}
		}
		
		
		protected static void __hx_ctor_evtedor_modules_BuffsModule(global::evtedor.modules.BuffsModule __hx_this, evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, global::evtedor.modules.PlayerModule player) {
			unchecked {
				#line 16 "src/evtedor/modules/BuffsModule.hx"
				__hx_this.storage = storage;
				#line 17 "src/evtedor/modules/BuffsModule.hx"
				__hx_this.defs = defs;
				#line 18 "src/evtedor/modules/BuffsModule.hx"
				__hx_this.player = player;
			}
		}
		
		
		/// <summary>
		/// Returns the remaining time of the first buff in orderedKeys order whose defined type
		/// matches and whose expiry is still ahead; otherwise it returns 0. Nothing is written.
		/// </summary>
		public virtual double getFirstActiveBuffOfTypeTimeLeft(string type, double time) {
			unchecked {
				#line 21 "src/evtedor/modules/BuffsModule.hx"
				global::evtedor.modules.BuffsModule _gthis = this;
				#line 22 "src/evtedor/modules/BuffsModule.hx"
				double firstActiveBuffOfTypeTimeLeft = 0;
				#line 23 "src/evtedor/modules/BuffsModule.hx"
				object _g = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				#line 23 "src/evtedor/modules/BuffsModule.hx"
				object _g1 = ( (_g == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(_g, "buffs", 988319552, true) );
				#line 23 "src/evtedor/modules/BuffsModule.hx"
				// With no buffs map stored, the result is 0.
				if (( _g1 != null )) {
					#line 24 "src/evtedor/modules/BuffsModule.hx"
					object allBuffs = _g1;
					#line 26 "src/evtedor/modules/BuffsModule.hx"
					int _g2 = 0;
					#line 26 "src/evtedor/modules/BuffsModule.hx"
					global::haxe.root.Array<object> _g3 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(allBuffs);
					#line 26 "src/evtedor/modules/BuffsModule.hx"
					while (( ( _g2 < _g3.length ) )) {
						#line 26 "src/evtedor/modules/BuffsModule.hx"
						object buffKey = _g3[_g2];
						#line 26 "src/evtedor/modules/BuffsModule.hx"
						 ++ _g2;
						#line 26 "src/evtedor/modules/BuffsModule.hx"
						string buffId = global::haxe.lang.Runtime.toString(buffKey);
						#line 28 "src/evtedor/modules/BuffsModule.hx"
						// The type is read from the definitions by id, so the stored entry only
						// holds the expiry.
						if (( global::haxe.lang.Runtime.toString(this.defs._get(new global::haxe.root.Array<object>(new object[]{"buffs", buffId, "type"}))) == type )) {
							#line 29 "src/evtedor/modules/BuffsModule.hx"
							// For a stored expiry of 500 and a time of 420, this gives 80. An
							// expiry of 420 or less gives zero or below, and the scan moves on.
							double buffLeft = ( global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(allBuffs, buffId)) - time );
							#line 30 "src/evtedor/modules/BuffsModule.hx"
							if (( buffLeft > 0 )) {
								#line 31 "src/evtedor/modules/BuffsModule.hx"
								firstActiveBuffOfTypeTimeLeft = buffLeft;
								#line 32 "src/evtedor/modules/BuffsModule.hx"
								break;
							}
						}
					}
				}
				#line 35 "src/evtedor/modules/BuffsModule.hx"
				return firstActiveBuffOfTypeTimeLeft;
			}
		}
		
		
		/// <summary>
		/// Starts or restarts a buff. Activating the same buff again replaces its expiry with time
		/// plus duration, so the remaining time is not added to.
		/// </summary>
		public virtual void activateBuff(string buffId, double time, bool free) {
			unchecked {
				#line 38 "src/evtedor/modules/BuffsModule.hx"
				object buffDefinition = this.defs._get(new global::haxe.root.Array<object>(new object[]{"buffs", buffId}));
				#line 39 "src/evtedor/modules/BuffsModule.hx"
				if (( buffDefinition != null )) {
				}
				else {
					#line 39 "src/evtedor/modules/BuffsModule.hx"
					// Thrown for an unknown buffId before any buff is removed or any cost is
					// spent.
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BuffsModule.hx:33: characters 23-53)");
				}
				#line 41 "src/evtedor/modules/BuffsModule.hx"
				// This must run before the write below: because it matches by type, it would
				// otherwise also delete the entry just written for this same buff.
				this.deactivateBuffOfType(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(buffDefinition, "type", 1292432058, true)));
				#line 43 "src/evtedor/modules/BuffsModule.hx"
				// A free activation skips the charge but still replaces any buff of the same type.
				if ( ! (free) ) {
					#line 44 "src/evtedor/modules/BuffsModule.hx"
					object reason = global::evtedor.ResourceChangeReason.BuffActivate(buffId);
					#line 44 "src/evtedor/modules/BuffsModule.hx"
					// The old buff of this type is already deleted when this spend runs, so a
					// failed charge leaves no buff of that type.
					this.player.spendResources(global::haxe.lang.Runtime.getField(buffDefinition, "buyCost", 185780403, true), reason, default(object), default(object));
				}
				#line 46 "src/evtedor/modules/BuffsModule.hx"
				// Stores an absolute expiry: a time of 1000 and a duration of 300 store 1300.
				this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "buffs", buffId}), ((object) (( time + global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(buffDefinition, "duration", 344854356, true)) )) ));
			}
		}
		
		
		/// <summary>
		/// Deletes every stored buff whose defined type matches, not only the first; it does
		/// nothing when no buffs map exists.
		/// </summary>
		public virtual void deactivateBuffOfType(string type) {
			unchecked {
				#line 49 "src/evtedor/modules/BuffsModule.hx"
				global::evtedor.modules.BuffsModule _gthis = this;
				#line 50 "src/evtedor/modules/BuffsModule.hx"
				object _g = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				#line 50 "src/evtedor/modules/BuffsModule.hx"
				object _g1 = ( (_g == null) ? ((object) (null)) : global::haxe.lang.Runtime.getField(_g, "buffs", 988319552, true) );
				#line 50 "src/evtedor/modules/BuffsModule.hx"
				if (( _g1 != null )) {
					#line 51 "src/evtedor/modules/BuffsModule.hx"
					object allBuffs = _g1;
					#line 53 "src/evtedor/modules/BuffsModule.hx"
					int _g2 = 0;
					#line 53 "src/evtedor/modules/BuffsModule.hx"
					// The keys are collected before the loop, and entries are deleted inside it.
					global::haxe.root.Array<object> _g3 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(allBuffs);
					#line 53 "src/evtedor/modules/BuffsModule.hx"
					while (( ( _g2 < _g3.length ) )) {
						#line 53 "src/evtedor/modules/BuffsModule.hx"
						object buffKey = _g3[_g2];
						#line 53 "src/evtedor/modules/BuffsModule.hx"
						 ++ _g2;
						#line 53 "src/evtedor/modules/BuffsModule.hx"
						string buffId = global::haxe.lang.Runtime.toString(buffKey);
						#line 55 "src/evtedor/modules/BuffsModule.hx"
						if (( global::haxe.lang.Runtime.toString(_gthis.defs._get(new global::haxe.root.Array<object>(new object[]{"buffs", buffId, "type"}))) == type )) {
							#line 56 "src/evtedor/modules/BuffsModule.hx"
							_gthis.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "buffs", buffId}));
						}
					}
				}
			}
		}
		
		
		/// <summary>
		/// Reflective setter for the three dependencies; any other hash is handed to the base
		/// object.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				#line 14 "src/evtedor/modules/BuffsModule.hx"
				switch (hash) {
					case 934865761:
					{
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						this.player = ((global::evtedor.modules.PlayerModule) (global::haxe.lang.Runtime.genericCast<object>(((global::evtedor.modules.PlayerModule) (value) ))) );
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						return value;
					}
					
					
					case 1114002190:
					{
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						this.defs = ((evtedor.core.DefStorage) (value) );
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						return value;
					}
					
					
					case 1151917883:
					{
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						this.storage = ((evtedor.core.DataStorage) (value) );
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						return value;
					}
					
					
					default:
					{
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Reflective getter for the dependencies, plus bound closures for the three public
		/// methods.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				#line 14 "src/evtedor/modules/BuffsModule.hx"
				switch (hash) {
					case 934865761:
					{
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						return this.player;
					}
					
					
					case 1114002190:
					{
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						return this.defs;
					}
					
					
					case 1151917883:
					{
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						return this.storage;
					}
					
					
					case 589012728:
					{
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "deactivateBuffOfType", 589012728)) );
					}
					
					
					case 973645606:
					{
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "activateBuff", 973645606)) );
					}
					
					
					case 345551288:
					{
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "getFirstActiveBuffOfTypeTimeLeft", 345551288)) );
					}
					
					
					default:
					{
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Dynamic dispatch with argument conversion; the two void methods fall through to a null
		/// result.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				#line 14 "src/evtedor/modules/BuffsModule.hx"
				switch (hash) {
					case 589012728:
					{
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						this.deactivateBuffOfType(global::haxe.lang.Runtime.toString(dynargs[0]));
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						break;
					}
					
					
					case 973645606:
					{
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						this.activateBuff(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toBool(dynargs[2]));
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						break;
					}
					
					
					case 345551288:
					{
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						return this.getFirstActiveBuffOfTypeTimeLeft(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					}
					
					
					default:
					{
						#line 14 "src/evtedor/modules/BuffsModule.hx"
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
				#line 14 "src/evtedor/modules/BuffsModule.hx"
				return default(object);
			}
		}
		
		
		/// <summary>
		/// Adds this class's field names ahead of those reported by the base class.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				#line 14 "src/evtedor/modules/BuffsModule.hx"
				baseArr.push("player");
				#line 14 "src/evtedor/modules/BuffsModule.hx"
				baseArr.push("defs");
				#line 14 "src/evtedor/modules/BuffsModule.hx"
				baseArr.push("storage");
				#line 14 "src/evtedor/modules/BuffsModule.hx"
				base.__hx_getFields(baseArr);
			}
		}
		
		
		public global::evtedor.core.DataStorage storage;
		
		public global::evtedor.core.DefStorage defs;
		
		public global::evtedor.modules.PlayerModule player;
	}
}
