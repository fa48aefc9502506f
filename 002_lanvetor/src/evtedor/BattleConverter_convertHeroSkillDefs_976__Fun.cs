/*
 * Per-entry callback that gathers every skill a hero entry can use into the shared skills map,
 * converting each raw skill definition from skillDefs at most once per skill id. It finds the
 * hero's definition in heroDefs by the entry's defId. It then adds, in this order, the
 * definition's skillId, the entry's rareSkillId and the skillId of each skillSlots entry. The
 * caller owns the map, which is changed in place, and the callback returns null.
 */
using System;
namespace evtedor {
	public class BattleConverter_convertHeroSkillDefs_976__Fun : haxe.lang.Function {
		public    BattleConverter_convertHeroSkillDefs_976__Fun(haxe.ds.StringMap skills, object skillDefs, object heroDefs) : base(3, 0) {
			this.skills = skills;
			this.skillDefs = skillDefs;
			this.heroDefs = heroDefs;
		}
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			string key = global::haxe.lang.Runtime.toString(( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : ((__fn_dyn1)) ));
			object value = ( (__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float2)) : (__fn_dyn2) );
			object mapItem = ( (__fn_dyn3 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float3)) : (__fn_dyn3) );
			// heroDef is the raw definition keyed by the entry's defId, and both skillId lookups
			// below read from it.
			object heroDef = global::haxe.root.Reflect.field(this.heroDefs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true)));
			if (!this.skills.exists(((string) (((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroDef, "skillId", 857480140, true))) )) ))) {
				string key1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroDef, "skillId", 857480140, true));
				evtedor.battle.skills.SkillDef value1 = global::evtedor.BattleConverter.convertHeroSkillDef(global::haxe.root.Reflect.field(this.skillDefs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroDef, "skillId", 857480140, true))));
				this.skills.set(key1, ((object) (value1) ));
			}
			
			string rareSkillId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "rareSkillId", 1075329738, true));
			// A rare skill is added only when it is present, differs from the definition's base
			// skill and has not been converted yet; a rareSkillId equal to skillId is skipped
			// because the first block has already stored it.
			if (( ( (rareSkillId != null) && (!rareSkillId.Equals(((string) (((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroDef, "skillId", 857480140, true))) )) ))) ) && !this.skills.exists(((string) (((object) (rareSkillId) )) ))) ) {
				evtedor.battle.skills.SkillDef value2 = global::evtedor.BattleConverter.convertHeroSkillDef(global::haxe.root.Reflect.field(this.skillDefs, rareSkillId));
				this.skills.set(rareSkillId, ((object) (value2) ));
			}
			
			haxe.root.Array skillSlots = ((haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "skillSlots", 1302228324, true)) );
			// When skillSlots is missing, no slot skills are added; otherwise each slot's skillId
			// goes through the same exists-then-convert guard, so a slot that repeats an earlier
			// id adds nothing.
			if (skillSlots != null) {
				{
					int _g = 0;
					while (( _g < skillSlots.length )) {
						object _g1 = skillSlots.__get(_g);
						_g = ( _g + 1 );
						if (!this.skills.exists(((string) (((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g1, "skillId", 857480140, true))) )) ))) {
							string key2 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g1, "skillId", 857480140, true));
							evtedor.battle.skills.SkillDef value3 = global::evtedor.BattleConverter.convertHeroSkillDef(global::haxe.root.Reflect.field(this.skillDefs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(_g1, "skillId", 857480140, true))));
							this.skills.set(key2, ((object) (value3) ));
						}
						
					}
					
				}
				
			}
			
			return null;
		}
		
		public haxe.ds.StringMap skills;
		
		public object skillDefs;
		
		public object heroDefs;
		
	}
}
