/*
 * Holds the shared identity of a battle definition: its type, battleType and defId strings. The
 * Haxe runtime can read, write, list and call its members by name. init records the id, and
 * hxSerialize and hxUnserialize stream the three strings in one fixed order. Subclasses extend
 * both by calling the base first and then adding their own fields. Each __hx_ method switches on a
 * field hash and passes anything it does not match to HxObject.
 */
using System;
using haxe.lang;
using global::haxe.root;
using g = global::haxe.lang.Runtime;

namespace evtedor.battle {
	public class EntityDef : haxe.lang.HxObject {
		
		/// <summary>
		/// Builds an instance without running the setup routine below; subclasses pass EMPTY here
		/// and then run their own setup, which calls that routine once itself.
		/// </summary>
		public EntityDef(global::haxe.lang.EmptyObject empty) {
		}
		
		public EntityDef() {
			global::evtedor.battle.EntityDef.__hx_ctor_evtedor_battle_EntityDef(this);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_EntityDef(global::evtedor.battle.EntityDef __hx_this) {
		}
		
		
		public string type;
		
		public string battleType;
		
		public string defId;
		
		/// <summary>
		/// Only the id is stored here and defs is not used at this level; subclass overrides call
		/// this first and then do their own work.
		/// </summary>
		public virtual void init(string defId, global::evtedor.battle.Defs defs) {
			{
				this.defId = defId;
			}
		}
		
		
		/// <summary>
		/// The write order here is the read order in hxUnserialize, and subclasses append after it,
		/// so inserting a field means changing both methods in step.
		/// </summary>
		public virtual void hxSerialize(global::haxe.Serializer s) {
			s.serialize(this.type);
			s.serialize(this.battleType);
			s.serialize(this.defId);
		}
		
		
		/// <summary>
		/// Must read in the order hxSerialize wrote: type, battleType, defId; swapping two lines
		/// would silently put one string into the other's field.
		/// </summary>
		public virtual void hxUnserialize(global::haxe.Unserializer s) {
			this.type = global::haxe.lang.Runtime.toString(s.unserialize());
			this.battleType = global::haxe.lang.Runtime.toString(s.unserialize());
			this.defId = global::haxe.lang.Runtime.toString(s.unserialize());
		}
		
		
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1461859584:
					{
						this.defId = global::haxe.lang.Runtime.toString(value);
						return value;
					}
					
					
					case 1517674514:
					{
						this.battleType = global::haxe.lang.Runtime.toString(value);
						return value;
					}
					
					
					case 1292432058:
					{
						this.type = global::haxe.lang.Runtime.toString(value);
						return value;
					}
					
					
					default:
					{
						return base.__hx_setField(@field, hash, value, handleProperties);
					}
					
				}
				
			}
		}
		
		
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 112843575:
					{
						return new global::haxe.lang.Closure(this, "hxUnserialize", 112843575);
					}
					
					
					case 336134320:
					{
						return new global::haxe.lang.Closure(this, "hxSerialize", 336134320);
					}
					
					
					case 1169898256:
					{
						return new global::haxe.lang.Closure(this, "init", 1169898256);
					}
					
					
					case 1461859584:
					{
						return this.defId;
					}
					
					
					case 1517674514:
					{
						return this.battleType;
					}
					
					
					case 1292432058:
					{
						return this.type;
					}
					
					
					default:
					{
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Void methods run for their effect and this returns null afterwards; a hash that matches
		/// none of the three methods goes to the base class.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 112843575:
					{
						this.hxUnserialize(((global::haxe.Unserializer) (dynargs[0])) );
						break;
					}
					
					
					case 336134320:
					{
						this.hxSerialize(((global::haxe.Serializer) (dynargs[0])) );
						break;
					}
					
					
					case 1169898256:
					{
						this.init(global::haxe.lang.Runtime.toString(dynargs[0]), ((global::evtedor.battle.Defs) (dynargs[1]) ));
						break;
					}
					
					
					default:
					{
						return base.__hx_invokeField(@field, hash, dynargs);
					}
					
				}
				
				return null;
			}
		}
		
		
		/// <summary>
		/// Own names are pushed first and the base class then appends its own, so a subclass list
		/// ends with these three.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("defId");
			baseArr.push("battleType");
			baseArr.push("type");
			{
				base.__hx_getFields(baseArr);
			}
		}
		
		
	}
}
