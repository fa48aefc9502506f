/*
 * The headquarters building: at construction it registers itself as the State's single HQ and
 * throws if another is already registered. Shields and resurrection do not apply to it, and its
 * damage handler tells the game mode once, when its health first drops to zero or below.
 */
using haxe.root;

namespace evtedor.battle.entities.objects {
	public class HQ : global::evtedor.battle.entities.Building {
		public HQ(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		public HQ(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState desc, int id) : base(global::haxe.lang.EmptyObject.EMPTY) {
			unchecked {
				global::evtedor.battle.entities.objects.HQ.__hx_ctor_evtedor_battle_entities_objects_HQ(this, def, desc, id);
			}
		}
		
		protected static void __hx_ctor_evtedor_battle_entities_objects_HQ(global::evtedor.battle.entities.objects.HQ __hx_this, global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState desc, int id) {
			unchecked {
				global::evtedor.battle.entities.Building.__hx_ctor_evtedor_battle_entities_Building(__hx_this, def, desc, id);
				global::evtedor.battle.State _gthis = global::evtedor.battle.State.instance;
				// One HQ per State: a second HQ constructed while hq is set throws, leaving the
				// first in place.
				if (( _gthis.hq != default(global::evtedor.battle.entities.Entity) )) {
					throw global::haxe.lang.HaxeException.wrap("HQ is already set!");
				}
				
				_gthis.hq = __hx_this;
			}
		}
		
		/// <summary>
		/// Returns false, so shield effects never change the damage this building takes.
		/// </summary>
		public override bool isAffectedByShield() {
			unchecked {
				return false;
			}
		}
		
		/// <summary>
		/// Returns false, so resurrection effects leave this building out.
		/// </summary>
		public override bool isAffectedByResurrection() {
			unchecked {
				return false;
			}
		}
		
		/// <summary>
		/// Lowers health by the full amount, then reports the destruction to the game mode only on
		/// the step from alive to dead.
		/// </summary>
		public override int doTakeDamage(int amount) {
			unchecked {
				bool wasAlive = ( this.health > 0 );
				this.changeHealth(- amount, false);
				// wasAlive is read before the change, so further hits on an HQ already at zero or
				// below do not call hqDestroyed again.
				if ((( wasAlive && ( this.health <= 0 ) ))) {
					global::evtedor.battle.State.instance.mode.hqDestroyed();
				}
				
				// Returns the requested amount even when it was more than the health left.
				return amount;
			}
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 933626753:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "doTakeDamage", 933626753)) );
					}
					
					
					case 1776290012:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "isAffectedByResurrection", 1776290012)) );
					}
					
					
					case 925216382:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "isAffectedByShield", 925216382)) );
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
	}
}
