/*
 * Per-hero callback that builds a HeroState from a hero id, a hero record and its map item, and
 * appends it to the captured battleHeroes array. Position comes from the map item's coords, and
 * saved health comes from savedHeroesHealth when an entry exists. Base health and damage come from
 * the heroes module's stat calculation. Ability effect bonuses and the Defense-side perks then
 * raise those stats, healthModifier scales health, damage is divided by burst, and the skills are
 * converted last.
 */
using System;
namespace evtedor {
	public class BattleConverter_convertHeroesState_732__Fun : haxe.lang.Function {
		public    BattleConverter_convertHeroesState_732__Fun(object savedHeroesHealth, evtedor.modules.perks.IPerksProvider perkProvider, object heroDefs, double healthModifier, haxe.root.Array fuseDefs, Context context, haxe.root.Array battleHeroes) : base(3, 0) {
			this.savedHeroesHealth = savedHeroesHealth;
			this.perkProvider = perkProvider;
			this.heroDefs = heroDefs;
			this.healthModifier = healthModifier;
			this.fuseDefs = fuseDefs;
			this.context = context;
			this.battleHeroes = battleHeroes;
		}
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			string heroId = global::haxe.lang.Runtime.toString(( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : ((__fn_dyn1)) ));
			object hero = ( (__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float2)) : (__fn_dyn2) );
			object mapItem = ( (__fn_dyn3 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float3)) : (__fn_dyn3) );
			evtedor.battle.HeroState state = new evtedor.battle.HeroState();
			state.heroId = heroId;
			state.def = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true));
			state.y = ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(mapItem, "coords", 1216652318, true), "y", 121, true)) );
			state.x = ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(mapItem, "coords", 1216652318, true), "x", 120, true)) );
			// savedHealth is set only when savedHeroesHealth has a field for this heroId;
			// otherwise HeroState keeps its default.
			if (global::haxe.root.Reflect.hasField(this.savedHeroesHealth, ((string) (heroId) ))) {
				state.savedHealth = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(this.savedHeroesHealth, ((string) (heroId) )));
			}
			
			object itemDef = global::haxe.root.Reflect.field(this.heroDefs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)));
			int fn = ((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) );
			object _g = global::haxe.lang.Runtime.getField(hero, "expertiseLevel", 1578832691, true);
			// A null expertiseLevel is passed as -1.
			object stats = this.context.modules.heroes.queries.calculateHeroStatsByDef(((object) (itemDef) ), ((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ), fn, ( (((object) (_g)) != null) ? (((int) (global::haxe.lang.Runtime.toInt(_g)) )) : (((int) (-1) )) ));
			int healthAdd = 0;
			int damageAdd = 0;
			object abhilityEffects = global::evtedor.BattleConverter.convertHeroAbilityEffectsState(this.context, hero);
			state.abilityEffects = ((haxe.root.Array) (global::haxe.lang.Runtime.getField(abhilityEffects, "effects", 776725698, true)) );
			// Each bonus is a fraction of a base stat and is truncated to int on its own; for
			// example, health 1000 with healthBonus 0.2 and a Health perk of 0.1 gives healthAdd
			// 200 + 100 = 300.
			healthAdd = ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(stats, "health", 2097555612, true)) ) * ((double) (global::haxe.lang.Runtime.getField_f(abhilityEffects, "healthBonus", 2105145443, true)) ) )) );
			damageAdd = ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(stats, "damage", 501518447, true)) ) * ((double) (global::haxe.lang.Runtime.getField_f(abhilityEffects, "damageBonus", 391336880, true)) ) )) );
			healthAdd += ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(stats, "health", 2097555612, true)) ) * this.perkProvider.getValue(evtedor.modules.perks.PerkProviderBase.getHeroTypeEffectId("Health", "Defense")) )) );
			damageAdd += ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(stats, "damage", 501518447, true)) ) * this.perkProvider.getValue(evtedor.modules.perks.PerkProviderBase.getHeroTypeEffectId("Damage", "Defense")) )) );
			state.fusion = fn;
			// fusionCounter indexes fuseDefs, clamped to the last entry, and effectRadius is
			// scaled by 8/100 in integer math: fn 5 with three fuse defs reads index 2, and a
			// radius of 250 gives 2000 / 100 = 20.
			state.effectRange = ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(this.fuseDefs.__get(((int) (fn) ) < ((int) (this.fuseDefs.length) ) ? ((int) (fn) ) : ((int) (this.fuseDefs.length - 1) )), "effectRadius", 2077647299, true)) ) * 8 ) / 100) );
			// Only base health is multiplied by healthModifier, and the bonus is added unscaled:
			// 1000 * 0.5 + 300 = 800.
			state.health = ((int) ((((((double) (((int) (global::haxe.lang.Runtime.getField_f(stats, "health", 2097555612, true)) )) ) * this.healthModifier )) + ((double) (healthAdd) ))) );
			object _g1 = global::haxe.lang.Runtime.getField(itemDef, "burst", 988919200, true);
			// Damage plus bonuses is divided by the definition's burst, or by 1 when burst is
			// null: 100 + 30 over a burst of 2 gives 65.
			state.damage = ((int) ((((((double) (((int) (global::haxe.lang.Runtime.getField_f(stats, "damage", 501518447, true)) )) ) + ((double) (damageAdd) ))) / ( (((object) (_g1)) != null) ? (((double) (global::haxe.lang.Runtime.toInt(_g1)) )) : (((double) (1) )) ))) );
			state.skills = global::evtedor.BattleConverter.convertHeroSkills(hero, this.context);
			this.battleHeroes.push(state);
			return null;
		}
		
		public object savedHeroesHealth;
		
		public evtedor.modules.perks.IPerksProvider perkProvider;
		
		public object heroDefs;
		
		public double healthModifier;
		
		public haxe.root.Array fuseDefs;
		
		public Context context;
		
		public haxe.root.Array battleHeroes;
		
	}
}
