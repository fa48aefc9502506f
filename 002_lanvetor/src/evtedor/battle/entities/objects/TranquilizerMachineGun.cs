/*
 * A machine gun whose every registered hit also applies Effect.Temporary(3, stats.duration) to the
 * unit it hits. registerHit replaces MachineGun's version and returns whatever takeDamage reports.
 * __hx_getField returns registerHit as a closure for its hash and leaves other fields to
 * MachineGun.
 */
using haxe.lang;
using evtedor.battle.effects;

namespace evtedor.battle.entities.objects {
	public class TranquilizerMachineGun : evtedor.battle.entities.objects.MachineGun {
		public TranquilizerMachineGun(EmptyObject empty) : base(((EmptyObject) (EmptyObject.EMPTY) )) {
			unchecked {
			}
			#line default
		}
		
		
		/// <summary>
		/// The constructor goes through the static helper, which runs MachineGun's setup with the
		/// same definition, state and id.
		/// </summary>
		public TranquilizerMachineGun(evtedor.battle.MapObjectDef def, evtedor.battle.ObjectState desc, int id) : base(((EmptyObject) (EmptyObject.EMPTY) )) {
			unchecked {
				evtedor.battle.entities.objects.TranquilizerMachineGun.__hx_ctor_evtedor_battle_entities_objects_TranquilizerMachineGun(this, def, desc, id);
			}
			#line default
		}
		
		
		protected static void __hx_ctor_evtedor_battle_entities_objects_TranquilizerMachineGun(evtedor.battle.entities.objects.TranquilizerMachineGun __temp_me139, evtedor.battle.MapObjectDef def, evtedor.battle.ObjectState desc, int id) {
			unchecked {
				evtedor.battle.entities.objects.MachineGun.__hx_ctor_evtedor_battle_entities_objects_MachineGun(__temp_me139, def, desc, id);
			}
			#line default
		}
		
		
		public override int registerHit(evtedor.battle.entities.Unit unit, int damage) {
			unchecked {
				// Damage comes first, and its result is kept so it can be returned after the
				// effect is applied.
				int r = unit.takeDamage(damage, 0, this);
				unit.applyEffect(evtedor.battle.effects.Effect.Temporary(3, this.stats.duration));
				return r;
			}
			#line default
		}
		
		
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
				    case 399718320:
				    {
				    	return ((haxe.lang.Closure) (new haxe.lang.Closure(this, "registerHit", (int) 399718320)) );
				    }
				    
				    default:
				    {
				    	return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				    }
				
				}
			}
			#line default
		}
		
	}
}


#line default
