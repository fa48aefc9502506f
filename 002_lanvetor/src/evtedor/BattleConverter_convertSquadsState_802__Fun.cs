/*
 * Callback called with a hero index that builds the HeroState for one squad and stores it in the
 * captured battleSquad, replacing any hero an earlier call set. The hero record is read from
 * selfHeroes under the string form of the index. Stats come from the heroes module, then ability
 * effect bonuses and the Attack-side perks are added, and damage is divided by burst. The caller
 * shares skip, a one-element bool array, so dead heroes can be passed over until a living one has
 * been seen.
 */
using System;
namespace evtedor {
	public class BattleConverter_convertSquadsState_802__Fun : haxe.lang.Function {
		public    BattleConverter_convertSquadsState_802__Fun(bool useDeadHeroes, object squad, bool[] skip, object selfHeroes, evtedor.modules.perks.IPerksProvider perkProvider, object heroDefs, haxe.root.Array fuseDefs, Context context, evtedor.battle.SquadState battleSquad) : base(1, 0) {
			this.useDeadHeroes = useDeadHeroes;
			this.squad = squad;
			this.skip = skip;
			this.selfHeroes = selfHeroes;
			this.perkProvider = perkProvider;
			this.heroDefs = heroDefs;
			this.fuseDefs = fuseDefs;
			this.context = context;
			this.battleSquad = battleSquad;
		}
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			int heroI = ( ((__fn_dyn1 == global::haxe.lang.Runtime.undefined)) ? (((int) (__fn_float1) )) : global::haxe.lang.Runtime.toInt(__fn_dyn1) );
			string heroIStr = global::haxe.root.Std.@string(( (( (heroI >= -2147483648) && (heroI <= 2147483647) )) ? (((int) (heroI) )) : (((object) (heroI) )) ));
			object hero = global::haxe.root.Reflect.field(this.selfHeroes, heroIStr);
			// A hero counts as dead only when useDeadHeroes is false and deathEndTime is set; when
			// useDeadHeroes is true, every hero is treated as alive.
			bool isDead = ( (!this.useDeadHeroes) && (global::haxe.lang.Runtime.getField(hero, "deathEndTime", 823340212, true) != null) );
			// A living hero clears the shared skip flag, and a dead hero returns early only while
			// that flag is still true; once a living hero has cleared it, dead heroes are built as
			// well, with health 0.
			if (!isDead) {
				(this.skip[0]) = false;
			}
			else if ((this.skip[0])) {
				return null;
			}
			
			evtedor.battle.HeroState heroState = new evtedor.battle.HeroState();
			heroState.def = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true));
			heroState.heroId = global::haxe.root.Std.@string(( (( (heroI >= -2147483648) && (heroI <= 2147483647) )) ? (((int) (heroI) )) : (((object) (heroI) )) ));
			heroState.activeAbilityBonusesIds = new haxe.root.Array();
			// The ids of the hero's active ability set bonuses, looked up by the numeric index,
			// are copied into activeAbilityBonusesIds in the order they are returned.
			haxe.root.Array heroAbilityBonuses = this.context.modules.heroAbilities.getHeroAbilitySetBonuses(heroI);
			{
				int _g = 0;
				while (( _g < heroAbilityBonuses.length )) {
					object heroAbilityBonus = heroAbilityBonuses.__get(_g);
					 ++ _g;
					heroState.activeAbilityBonusesIds.push(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroAbilityBonus, "id", 23515, true)));
				}
				
			}
			
			object itemDef = global::haxe.root.Reflect.field(this.heroDefs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)));
			object _g1 = global::haxe.lang.Runtime.getField(hero, "expertiseLevel", 1578832691, true);
			// A null expertiseLevel is passed as -1, and level and fusionCounter are read as ints.
			object stats = this.context.modules.heroes.queries.calculateHeroStatsByDef(((object) (itemDef) ), ((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ), ((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) ), ( (((object) (_g1)) != null) ? (((int) (global::haxe.lang.Runtime.toInt(_g1)) )) : (((int) (-1) )) ));
			heroState.level = ((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) );
			heroState.fusion = ((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) );
			int fn = ((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) );
			// fusionCounter picks the fuse def, clamped to the last one, and effectRadius is
			// scaled by 8/100 in integer math: a radius of 300 gives 2400 / 100 = 24.
			heroState.effectRange = ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(this.fuseDefs.__get(((int) (fn) ) < ((int) (this.fuseDefs.length) ) ? ((int) (fn) ) : ((int) (this.fuseDefs.length - 1) )), "effectRadius", 2077647299, true)) ) * 8 ) / 100) );
			// savedHeroHealth is read from the squad record, not from the hero, and is applied
			// only when it is non-null.
			object _g2 = global::haxe.lang.Runtime.getField(squad, "savedHeroHealth", 518482333, true);
			if (( _g2 != null )) {
				heroState.savedHealth = global::haxe.lang.Runtime.toInt(_g2);
			}
			
			int healthAdd = 0;
			int damageAdd = 0;
			object abhilityEffects = global::evtedor.BattleConverter.convertHeroAbilityEffectsState(this.context, hero);
			heroState.abilityEffects = ((haxe.root.Array) (global::haxe.lang.Runtime.getField(abhilityEffects, "effects", 776725698, true)) );
			// Each bonus is a fraction of a base stat and is truncated on its own; for example,
			// damage 100 with damageBonus 0.2 and a Damage Attack perk of 0.05 gives damageAdd 20
			// + 5 = 25.
			healthAdd += ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(stats, "health", 2097555612, true)) ) * ((double) (global::haxe.lang.Runtime.getField_f(abhilityEffects, "healthBonus", 2105145443, true)) ) )) );
			damageAdd += ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(stats, "damage", 501518447, true)) ) * ((double) (global::haxe.lang.Runtime.getField_f(abhilityEffects, "damageBonus", 391336880, true)) ) )) );
			healthAdd += ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(stats, "health", 2097555612, true)) ) * this.perkProvider.getValue(evtedor.modules.perks.PerkProviderBase.getHeroTypeEffectId("Health", "Attack")) )) );
			damageAdd += ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(stats, "damage", 501518447, true)) ) * this.perkProvider.getValue(evtedor.modules.perks.PerkProviderBase.getHeroTypeEffectId("Damage", "Attack")) )) );
			// A dead hero gets health 0; otherwise health is base health plus bonuses, with no
			// separate health modifier in this path.
			heroState.health = ( isDead ? ((int) (0) ) : ((int) ((( ((int) (global::haxe.lang.Runtime.getField_f(stats, "health", 2097555612, true)) ) + ((double) (healthAdd) ))) )));
			object _g3 = global::haxe.lang.Runtime.getField(itemDef, "burst", 988919200, true);
			// Damage is base plus bonuses divided by burst, which defaults to 1: (100 + 25) / 1 =
			// 125, or 62 when burst is 2, since the result is truncated.
			heroState.damage = ((int) ((( ((int) (global::haxe.lang.Runtime.getField_f(stats, "damage", 501518447, true)) ) + ((double) (damageAdd) ))) / ( (((object) (_g3)) != null) ? (((double) (global::haxe.lang.Runtime.toInt(_g3)) )) : (((double) (1) )) )) );
			heroState.skills = global::evtedor.BattleConverter.convertHeroSkills(hero, this.context);
			this.battleSquad.hero = heroState;
			return null;
		}
		
		public bool useDeadHeroes;
		
		public object squad;
		
		public bool[] skip;
		
		public object selfHeroes;
		
		public evtedor.modules.perks.IPerksProvider perkProvider;
		
		public object heroDefs;
		
		public haxe.root.Array fuseDefs;
		
		public Context context;
		
		public evtedor.battle.SquadState battleSquad;
		
	}
}
