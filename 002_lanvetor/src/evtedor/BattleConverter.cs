/*
 * Turns the loosely typed storage data and definition tables held by a Context into the typed
 * definition and initial-state objects a battle works with. doConvertDefs builds the Defs: maps,
 * actions, map objects, units, heroes, skills, perks as skills and hero ability effects.
 * doConvertState builds the InitState: energy, action levels, object placement and health, squads,
 * heroes and perks. convertDefsForNpcChain gathers the allowed actions and units for a chain,
 * calls doConvertDefs, then scales building health and damage by the chain difficulty. Defender
 * heroes are reached only through a getHeroes function that takes a callback, and function objects
 * capture the maps or arrays that callback fills. A missing required field throws a wrapped
 * exception, and many numbers are scaled by 100 or by 8/100 with integer truncation along the way.
 */
namespace evtedor {
using global::System;
using global::System.Collections.Generic;
using haxe.lang;
/// <summary>
/// Holder of static conversion methods only; it keeps no fields, so each call reads what it needs
/// from the Context or from its arguments.
/// </summary>
public class BattleConverter {public BattleConverter()
	{
	}
	
	
	/// <summary>
	/// Builds battle definitions for an NPC chain fight. Map items come from storage map.items and
	/// squads from self.npcChains[chainDefId].squads. Actions and units are filtered for the chain
	/// before doConvertDefs runs. Afterwards every level of every converted map object has its
	/// health and damage multiplied by the current difficulty's building modifiers.
	/// </summary>
	public static evtedor.battle.Defs convertDefsForNpcChain(Context context, double time, string chainDefId, string locationId) {
		// map.items and the chain squads are both required; a null at either step throws instead
		// of producing an empty battle.
		object map = haxe.lang.Runtime.getField(context.storage.data, "map", 5442204, true);
		object items = (map != null) ? haxe.lang.Runtime.getField(map, "items", 1108126720, true) : null;
		object mapItems = null;
		if (items != null) {
			mapItems = items;
		}
		else {
			throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:44: characters 24-61)");
		}
		
		object actionDefs = BattleConverter.getAvailableActions(context, chainDefId);
		object unitDefs = BattleConverter.getAvailableUnitDefs(context, chainDefId);
		// This function object captures the map items and the context. doConvertDefs receives it
		// as the source of defender heroes, and the hero and skill conversions call into it with
		// their own callbacks.
		haxe.lang.Function getHeroes = new BattleConverter_convertDefsForNpcChain_47__Fun(mapItems, context);
		object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
		object npcChains = (self != null) ? haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) : null;
		// chainDefId is used as a dynamic field name on npcChains, so an unknown chain yields null
		// here and the throw below.
		object chain = (npcChains != null) ? haxe.root.Reflect.field(npcChains, chainDefId) : null;
		object chainSquads = (chain != null) ? haxe.lang.Runtime.getField(chain, "squads", 1492251769, true) : null;
		object squads = null;
		if (chainSquads != null) {
			squads = chainSquads;
		}
		else {
			throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:47: characters 130-191)");
		}
		
		// doConvertDefs receives the filtered action and unit tables, so a squad whose unit type
		// was filtered out makes convertUnitDefs throw.
		evtedor.battle.Defs result = BattleConverter.doConvertDefs(context, time, mapItems, actionDefs, unitDefs, getHeroes, locationId, squads);
		// Difficulty is resolved through the chain's event definition id, and a missing modifier
		// counts as 1.
		object eventVO = context.modules.npcChain.queries.getEvent(chainDefId);
		object diff = context.modules.npcChain.queries.getCurrentDifficulty(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(eventVO, "eventDefId", 1400716934, true)));
		object healthMulObj = haxe.lang.Runtime.getField(diff, "buildingHealthModifier", 946673063, true);
		double healthMul = ((healthMulObj == null)) ? (1) : (haxe.lang.Runtime.toDouble(healthMulObj));
		object damageMulObj = haxe.lang.Runtime.getField(diff, "buildingDamageModifier", 1703151738, true);
		double damageMul = ((damageMulObj == null)) ? (1) : (haxe.lang.Runtime.toDouble(damageMulObj));
		// Scaling is skipped only when both multipliers are exactly 1. Otherwise each value is
		// multiplied and the int cast truncates toward zero: health 1250 with modifier 1.5 becomes
		// 1875, and damage 33 with modifier 0.5 becomes 16.
		if (healthMul != 1.0 || damageMul != 1.0) {
			// result.objects is the StringMap from convertItemDefs, keyed by definition id. Its
			// levels are IntMaps from convertLevels, so each level entry is visited and scaled
			// exactly once.
			object objectsIterator = new haxe.ds._StringMap.StringMapValueIterator((haxe.ds.StringMap) ((object) result.objects));
			
			while (haxe.lang.Runtime.toBool(haxe.lang.Runtime.callField(objectsIterator, "hasNext", 407283053, null))) {
				evtedor.battle.MapObjectDef objectDef1 = (evtedor.battle.MapObjectDef) haxe.lang.Runtime.callField(objectsIterator, "next", 1224901875, null);
				object levelsIterator = new haxe.ds._IntMap.IntMapValueIterator((haxe.ds.IntMap) ((object) objectDef1.levels));
				
				while (haxe.lang.Runtime.toBool(haxe.lang.Runtime.callField(levelsIterator, "hasNext", 407283053, null))) {
					evtedor.battle.MapObjectLevelDef def = (evtedor.battle.MapObjectLevelDef) haxe.lang.Runtime.callField(levelsIterator, "next", 1224901875, null);
					def.health = (int) (def.health * healthMul);
					def.damage = (int) (def.damage * damageMul);
				}
			}
		}
		
		return result;
	}
	
	
	/// <summary>
	/// Returns self.actions passed through CopyObject.copyObjectDynamic, with the chain's forbidden
	/// action ids deleted from that result. A missing self.actions throws.
	/// </summary>
	public static object getAvailableActions(Context context, string chainDefId) {
		object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
		object selfActions = (self != null) ? haxe.lang.Runtime.getField(self, "actions", 1731068925, true) : null;
		object ownActions = null;
		if (selfActions != null) {
			ownActions = selfActions;
		}
		else {
			throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:67: characters 34-74)");
		}
		
		object actionDefs = evtedor.core.CopyObject.copyObjectDynamic(ownActions);
		haxe.root.Array forbiddenActions = context.modules.npcChain.queries.getForbiddenActions(chainDefId);
		// A null forbidden list leaves every owned action available.
		if (forbiddenActions != null) {
			int index = 0;
			int count = forbiddenActions.length;
			while (index < count) {
				string action = global::haxe.lang.Runtime.toString(forbiddenActions.__get(index++));
				// retreat is never removed, even when the chain forbids it. convertActionDefs also
				// adds retreat and deployMark whenever they are absent.
				if ((action != "retreat")) {
					global::haxe.root.Reflect.deleteField(((object) (actionDefs) ), ((string) (action) ));
				}
				
			}
		}
		
		return ((object) (actionDefs) );
	}
	
	
	/// <summary>
	/// Collects the unit ids allowed in a chain battle: the chain's available units, plus the unit
	/// each available action spawns, plus every militia unit named in hero ability effects. It then
	/// returns the units definition table with every other id deleted.
	/// </summary>
	public static object getAvailableUnitDefs(Context context, string chainDefId) {
		haxe.root.Array units = (haxe.root.Array) evtedor.core.CopyObject.copyObjectDynamic(context.modules.npcChain.queries.getAvailableUnits(chainDefId));
		haxe.root.Array actions = context.modules.npcChain.queries.getAvailableActions(chainDefId);
		{
			int i = 0;
			// Every available action id must exist under defs.actions, or this throws. indexOf
			// keeps an action's unit from being added twice.
			while (i < actions.length) {
				// defs._get takes a path array; here the path resolves to defs.actions[actionId].
				object actionDef1 = context.defs._get(new haxe.root.Array(new object[]{"actions", global::haxe.lang.Runtime.toString(actions.__get(i++))}));
				if (actionDef1 == null) {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:86: characters 29-71)");
				}
				
				string unitDef1 = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(actionDef1, "unit", 1302973060, true));
				if (((unitDef1 != null) && (units.indexOf(unitDef1, null) < 0))) {
					units.push(unitDef1);
				}
				
			}
		}
		
		// Militia unit ids are pushed without a duplicate check. The list is only used for
		// membership tests below, so a repeated id changes nothing.
		object heroAbilities = context.defs._get(new haxe.root.Array(new object[]{"heroAbilityEffects"}));
		{
			int i = 0;
			haxe.root.Array abilityIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroAbilities);
			
			while ((i < abilityIds.length)) {
				object effect = haxe.lang.Runtime.getField(haxe.root.Reflect.field(heroAbilities, global::haxe.lang.Runtime.toString(abilityIds.__get(i++))), "effect", 1621318289, true);
				// The effect kind is the first key that Reflect.fields reports for the effect
				// object, and "militia" marks a militia effect.
				if ((global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(((object) (effect) )).__get(0)) == "militia")) {
					units.push(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(effect, "militia", 623043091, true), "unitId", 1670689663, true)));
				}
				
			}
			
		}
		
		// Unit ids missing from the allowed list are deleted from the value returned by
		// copyObjectDynamic. For example, allowed ids [a, c] against units {a, b, c} leave {a, c}.
		object unitDefs = evtedor.core.CopyObject.copyObjectDynamic(context.defs._get(new haxe.root.Array(new object[]{"units"})));
		{
			int i = 0;
			haxe.root.Array unitIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(unitDefs);
			
			while ((i < unitIds.length)) {
				string unit = global::haxe.lang.Runtime.toString(unitIds.__get(i));
				i = (i + 1);
				if ((units.indexOf(unit, null) == -1)) {
					global::haxe.root.Reflect.deleteField(((object) (unitDefs) ), ((string) (unit) ));
				}
				
			}
		}
		
		return ((object) (unitDefs) );
	}
	
	
	/// <summary>
	/// Assembles a battle Defs from inputs already chosen. actions and unitDefs are the usable
	/// tables, squads are the attacking squads, and getHeroes enumerates the defenders. Order
	/// matters at the end: convertHeroSkillDefs creates result.skills, then convertPerksToSkills
	/// adds one entry per perk type to that same map and replaces any skill with the same id.
	/// </summary>
	public static evtedor.battle.Defs doConvertDefs(Context context, double time, object mapItems, object actions, object unitDefs, haxe.lang.Function getHeroes, string location, object squads) {
		evtedor.battle.Defs result = new evtedor.battle.Defs();
		result.maps = global::evtedor.BattleConverter.convertMapDefs(context, location);
		// actionDefs is the full defs.actions table. actions only supplies ids and levels, and the
		// full definitions are looked up by those ids.
		object actionDefs = context.defs._get(new haxe.root.Array(new object[]{"actions"}));
		result.actions = global::evtedor.BattleConverter.convertActionDefs(actions, actionDefs);
		// time decides which expiring map items are left out of the object definitions.
		result.objects = global::evtedor.BattleConverter.convertItemDefs(time, mapItems, context.defs._get(new haxe.root.Array(new object[]{"mapItems"})));
		object heroDefs = context.defs._get(new haxe.root.Array(new object[]{"heroes"}));
		object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
		object selfHeroes = (self != null) ? haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
		// When self.heroes is missing, an empty dynamic object takes its place, and attacker hero
		// lookups on it find nothing.
		object attackHeroes = ((selfHeroes != null)) ? (((object) (selfHeroes) )) : (((object) (new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{} )) ));
		object selfForUnits = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
		object selfUnits = (selfForUnits != null) ? haxe.lang.Runtime.getField(selfForUnits, "units", 652700015, true) : null;
		
		// self.units is required here because squad unit levels are read from it.
		if ((selfUnits == null)) {
			throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:123: characters 46-84)");
		}
		
		result.units = global::evtedor.BattleConverter.convertUnitDefs(squads, selfUnits, actions, unitDefs, actionDefs, context);
		result.heroes = global::evtedor.BattleConverter.convertHeroDefs(squads, mapItems, heroDefs, attackHeroes, getHeroes);
		result.skills = global::evtedor.BattleConverter.convertHeroSkillDefs(squads, mapItems, heroDefs, context.defs._get(new haxe.root.Array(new object[]{"heroSkills"})), ((haxe.root.Array) (context.defs._get(new haxe.root.Array(new object[]{"heroFuses"}))) ), attackHeroes, getHeroes);
		// This value is read as a plain double and stored without the 100 scaling used for most
		// other values.
		result.minEnergyGainMultiplier = ((double) (haxe.lang.Runtime.toDouble(context.defs._get(new haxe.root.Array(new object[]{"commonVariables", "minEnergyGainMultiplier"})))) );
		// The boostAttack and boostHealth kinds are left out of this map, and an unknown effect
		// kind throws.
		result.heroAbilityEffects = global::evtedor.BattleConverter.convertHeroAbilityEffects(context.defs._get(new haxe.root.Array(new object[]{"heroAbilityEffects"})));
		global::evtedor.BattleConverter.convertPerksToSkills(result.skills, context.defs._get(new haxe.root.Array(new object[]{"perkTypes"})));
		return result;
	}
	
	
	/// <summary>
	/// Builds the initial battle state with seed fixed at 0 and mapId set to the location. Energy,
	/// attacker perks and squads use selfPerkProvider; defender heroes and defender perks use
	/// tergetPerkProvider. applyDamageState decides whether stored building damage carries over.
	/// useDeadHeroes goes to squad conversion and savedHeroesHealth goes to hero conversion.
	/// </summary>
	public static evtedor.battle.InitState doConvertState(Context context, double time, object mapItems, object actions, haxe.lang.Function getHeroes, string location, object squads, bool applyDamageState, bool useDeadHeroes, object savedHeroesHealth, evtedor.modules.perks.IPerksProvider selfPerkProvider, evtedor.modules.perks.IPerksProvider tergetPerkProvider) {
		evtedor.battle.InitState result = new evtedor.battle.InitState();
		result.seed = 0;
		result.mapId = location;
		result.energy = global::evtedor.BattleConverter.convertEnergyState(context, selfPerkProvider);
		haxe.ds.StringMap actionsState = new haxe.ds.StringMap();
		{
			int i = 0;
			haxe.root.Array actionIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(actions);
			
			// Each action's state is just its integer level keyed by action id, so an owned action
			// {level: 2} becomes 2.
			while ((i < actionIds.length)) {
				string actionDefId1 = global::haxe.lang.Runtime.toString(actionIds.__get(i));
				i = (i + 1);
				actionsState.set(actionDefId1, (object) ((int) haxe.lang.Runtime.getField_f(haxe.root.Reflect.field(actions, actionDefId1), "level", 1919096196, true)));
			}
			
		}
		
		result.actions = actionsState;
		result.objects = global::evtedor.BattleConverter.convertObjectsState(time, mapItems, context.defs._get(new haxe.root.Array(new object[]{"mapItems"})), applyDamageState);
		result.squads = global::evtedor.BattleConverter.convertSquadsState(squads, context, useDeadHeroes, selfPerkProvider);
		result.heroes = global::evtedor.BattleConverter.convertHeroesState(getHeroes, context, savedHeroesHealth, tergetPerkProvider);
		result.attackerPerks = global::evtedor.BattleConverter.convertPerks(context, selfPerkProvider, "Attack");
		result.defenderPerks = global::evtedor.BattleConverter.convertPerks(context, tergetPerkProvider, "Defense");
		// Cast counts start as an empty map for every battle.
		result.actionCastCount = new haxe.ds.StringMap();
		return result;
	}
	
	
	/// <summary>
	/// Calls cb(heroId, hero, place) for each owner hero that sits on the current map and has a map
	/// item id found in mapItems. A missing current map id throws. Heroes with no mapId, a
	/// different map, no mapItemId or an unmatched item are skipped silently.
	/// </summary>
	public static void getStateHeroes(Context context, object mapItems, haxe.lang.Function cb) {
		object map = haxe.lang.Runtime.getField(context.storage.data, "map", 5442204, true);
		string currentMapId = (map != null) ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(map, "id", 23515, true)) : null;
		string mapId = null;
		
		if (currentMapId != null) {
			mapId = currentMapId;
		}
		else {
			throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:239: characters 24-58)");
		}
		
		object owner = haxe.lang.Runtime.getField(context.storage.data, "owner", 947296307, true);
		object ownerHeroes = (owner != null) ? haxe.lang.Runtime.getField(owner, "heroes", 138740456, true) : null;
		// When there is no owner or the owner has no heroes, cb is never called.
		if ((ownerHeroes != null)) {
			haxe.root.Array heroIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(ownerHeroes);
			int i = 0;
			
			while ((i < heroIds.length)) {
				string heroId = global::haxe.lang.Runtime.toString(heroIds.__get(i));
				i = (i + 1);
				object hero1 = global::haxe.root.Reflect.field(((object) (ownerHeroes) ), ((string) (heroId) ));
				string heroMapId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(hero1, "mapId", 52439447, true));
				if (heroMapId != null && heroMapId == mapId) {
					object mapItemId = haxe.lang.Runtime.getField(hero1, "mapItemId", 1810434954, true);
					if ((mapItemId != null)) {
						// mapItems is keyed by the string form of the integer item id, so
						// mapItemId is converted to int and then to a string: 17.0 becomes "17".
						object arg = global::haxe.root.Reflect.field(((object) (mapItems) ), global::haxe.root.Std.@string(((object) (global::haxe.lang.Runtime.toInt(mapItemId)) )));
						if ((arg != null)) {
							// The 0.0 values fill the numeric slots of the three-argument invoke;
							// the real arguments are the object ones, and the place is the map
							// item cast by CastTools.to_HeroPlace.
							cb.__hx_invoke3_o(0.0D, heroId, 0.0D, hero1, 0.0D, CastTools.to_HeroPlace(arg));
						}
						
					}
					
				}
				
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Converts each owned action into an ActionDef at its owned level, keyed by id. deployMark and
	/// retreat are present afterwards in every case: when they are not owned, they are added from
	/// defs.actions at level 0.
	/// </summary>
	public static haxe.ds.StringMap convertActionDefs(object actions, object actionDefs) {
		haxe.ds.StringMap result = new haxe.ds.StringMap();
		{
			int i = 0;
			haxe.root.Array actionIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(actions);
			
			while ((i < actionIds.length)) {
				string actionDefId1 = global::haxe.lang.Runtime.toString(actionIds.__get(i));
				i = (i + 1);
				// Each action's definition comes from actionDefs under the same id, and its level
				// comes from the owned action's level field.
				result.set(actionDefId1, (object) global::evtedor.BattleConverter.convertActionDef(haxe.root.Reflect.field(actionDefs, actionDefId1), (int) haxe.lang.Runtime.getField_f(haxe.root.Reflect.field(actions, actionDefId1), "level", 1919096196, true)));
			}
			
		}
		
		if ( ! (result.exists("deployMark"))) {
			// Level 0 selects the first entry of the action's levels array.
			result.set("deployMark", global::evtedor.BattleConverter.convertActionDef(haxe.lang.Runtime.getField(actionDefs, "deployMark", 666759636, false), 0));
		}
		
		if ( ! (result.exists("retreat"))) {
			result.set("retreat", global::evtedor.BattleConverter.convertActionDef(haxe.lang.Runtime.getField(actionDefs, "retreat", 2092755271, false), 0));
		}
		
		return result;
	}
	
	
	/// <summary>
	/// Copies the flat action parameters. When the definition has a levels array long enough, only
	/// the requested level is converted, into a one-entry IntMap. When level is past the end or
	/// there is no levels array, result.levels keeps whatever the ActionDef constructor set.
	/// </summary>
	public static evtedor.battle.ActionDef convertActionDef(object def, int level) {
		evtedor.battle.ActionDef result = new evtedor.battle.ActionDef();
		// cost and costInc are truncated to int first and then multiplied by 100, so a cost of 3.7
		// reads as 3 and becomes 300.
		result.cost = ((int) haxe.lang.Runtime.getField_f(def, "cost", 1103412813, true)) * 100;
		result.costInc = ((int) haxe.lang.Runtime.getField_f(def, "costInc", 2053321873, true)) * 100;
		result.delay = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(def, "delay", 1462163331, true))) );
		result.spread = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(def, "spread", 1133691507, true))) );
		result.period = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(def, "period", 991650049, true))) );
		result.range = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(def, "range", 1679795645, true))) );
		// unit, moveSpeedup and shotSpeedup are set only when present and keep their constructor
		// defaults otherwise.
		string unitDef = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(def, "unit", 1302973060, true));
		if ((unitDef != null)) {
			result.unit = unitDef;
		}
		
		object msp = haxe.lang.Runtime.getField(def, "moveSpeedup", 958424721, true);
		if ((msp != null)) {
			result.moveSpeedup = global::haxe.lang.Runtime.toInt(msp);
		}
		
		object ssp = haxe.lang.Runtime.getField(def, "shotSpeedup", 296252360, true);
		if ((ssp != null)) {
			result.shotSpeedup = global::haxe.lang.Runtime.toInt(ssp);
		}
		
		haxe.root.Array levelsDefs = ((haxe.root.Array) (haxe.lang.Runtime.getField(def, "levels", 609205871, true)) );
		// Only the requested level is stored, under its own index: a level-2 action gets levels
		// {2: ...} with no entries 0 or 1.
		if (((levelsDefs != null) && (level < levelsDefs.length))) {
			result.levels = new haxe.ds.IntMap();
			object levelDef = levelsDefs.__get(level);
			((haxe.ds.IntMap) ((object) result.levels)).@set(level, ((object) (new evtedor.battle.ActionLevelDef()) ));
			((evtedor.battle.ActionLevelDef) (((haxe.ds.IntMap) ((object) result.levels)).get(level)) ).duration = (int) haxe.lang.Runtime.getField_f(levelDef, "duration", 344854356, true);
			((evtedor.battle.ActionLevelDef) (((haxe.ds.IntMap) ((object) result.levels)).get(level)) ).damage = (int) haxe.lang.Runtime.getField_f(levelDef, "damage", 501518447, true);
			evtedor.battle.ActionLevelDef levelState = ((evtedor.battle.ActionLevelDef) (((haxe.ds.IntMap) ((object) result.levels)).get(level)) );
			object count = haxe.lang.Runtime.getField(levelDef, "count", 1248019663, true);
			// count defaults to 0 when absent, while cooldown keeps its default when absent.
			levelState.count = ((count == null)) ? (0) : global::haxe.lang.Runtime.toInt(count);
			object cooldown = haxe.lang.Runtime.getField(levelDef, "cooldown", 2040679339, true);
			if ((cooldown != null)) {
				((evtedor.battle.ActionLevelDef) (((haxe.ds.IntMap) ((object) result.levels)).get(level)) ).cooldown = global::haxe.lang.Runtime.toInt(cooldown);
			}
			
		}
		
		return result;
	}
	
	
	/// <summary>
	/// Returns a one-entry map keyed by the location id that holds its MapDef.
	/// defs.locations[location] and the deploy definition named by its deployType must both exist,
	/// or this throws.
	/// </summary>
	public static haxe.ds.StringMap convertMapDefs(Context context, string location) {
		object locationDef = context.defs._get(new haxe.root.Array(new object[]{"locations", location}));
		if ((locationDef == null)) {
			throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:318: characters 22-66)");
		}
		
		// deployType names an entry under defs.deploy.
		object deployDef = context.defs._get(new haxe.root.Array(new object[]{"deploy", global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(locationDef, "deployType", 745579649, true))}));
		if ((deployDef == null)) {
			throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:319: characters 22-72)");
		}
		
		haxe.ds.StringMap maps = new haxe.ds.StringMap();
		evtedor.battle.MapDef mapDef = new evtedor.battle.MapDef();
		// The deploy definition's defaultType becomes the map's deploy transport.
		mapDef.deployTransport = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(deployDef, "defaultType", 516418587, true));
		// Self-deployed units are those whose deploy transport is the string None.
		mapDef.selfdeployed = global::evtedor.BattleConverter.getSelfdeployedUnits(deployDef);
		mapDef.contour = global::evtedor.BattleConverter.convertContourDef(((haxe.root.Array) (haxe.lang.Runtime.getField(locationDef, "battleContour", 424616834, true)) ));
		// wasteland is built from an empty array, so it is an empty contour list.
		mapDef.wasteland = global::evtedor.BattleConverter.convertContourDefList(new haxe.root.Array(new object[]{}));
		mapDef.deploy = global::evtedor.BattleConverter.convertContourDefList(((haxe.root.Array) (haxe.lang.Runtime.getField(locationDef, "deploy", 1837295143, true)) ));
		mapDef.terrainType = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(locationDef, "terrainType", 1966229775, true));
		mapDef.prefab = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(locationDef, "prefabId", 1744026495, true));
		maps.set(location, ((object) (mapDef) ));
		return maps;
	}
	
	
	/// <summary>
	/// Builds one MapObjectDef per map item definition id from the placed items. Items of an
	/// expiring type are dropped when their state is expired, or idle with endTime at or before
	/// time. Items whose definition converts to null (battleType None) are dropped too. When
	/// several placed items share a definition id, their levels are merged into the object stored
	/// first.
	/// </summary>
	public static haxe.ds.StringMap convertItemDefs(double time, object mapItems, object mapItemDefs) {
		haxe.ds.StringMap objects = new haxe.ds.StringMap();
		{
			int i = 0;
			haxe.root.Array itemIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(mapItems);
			
			while ((i < itemIds.length)) {
				object itemState1 = global::haxe.root.Reflect.field(((object) (mapItems) ), global::haxe.lang.Runtime.toString(itemIds.__get(i)));
				i = (i + 1);
				object itemDef1 = global::haxe.root.Reflect.field(((object) (mapItemDefs) ), ((string) (global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(itemState1, "defId", 1461859584, true))) ));
				// For example, an expiring item in state idle with endTime 1000 is dropped at time
				// 1000 or later and kept at 999. An item without expireDuration is kept whatever
				// its state.
				if (( ! (((haxe.lang.Runtime.getField(itemDef1, "expireDuration", 1748911699, true) != null) && (( (global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(itemState1, "state", 67859985, true), "stateId", 912399436, true)) == "expired" ) || ( ( (global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(itemState1, "state", 67859985, true), "stateId", 912399436, true)) == "idle" ) && (time >= haxe.lang.Runtime.getField_f(haxe.lang.Runtime.getField(itemState1, "state", 67859985, true), "endTime", 790726024, true)) ))))) ))) {
					// The item's own level decides how many level entries convertLevels builds:
					// level 2 gives entries 0, 1 and 2.
					evtedor.battle.MapObjectDef objectDef1 = global::evtedor.BattleConverter.convertMapItemDef(itemDef1, ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(itemState1, "level", 1919096196, true))) ));
					if ((objectDef1 != null)) {
						// On a repeated definition id, the stored object keeps its own fields and
						// takes level entries from the new one, overwriting any with the same
						// index.
						if (objects.exists(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(itemState1, "defId", 1461859584, true)))) {
							global::evtedor.BattleConverter.mergeMapItems(((evtedor.battle.MapObjectDef) (objects.get(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(itemState1, "defId", 1461859584, true)))) ), objectDef1);
						}
						else {
							objects.set(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(itemState1, "defId", 1461859584, true)), ((object) (objectDef1) ));
						}
						
					}
					
				}
				
			}
			
		}
		
		return objects;
	}
	
	
	/// <summary>
	/// Copies every level entry of mapItem2 into mapItem1, overwriting entries under the same level
	/// key; mapItem2's map is only read. For example, levels {0, 1} merged with {0, 1, 2} give {0,
	/// 1, 2}, with all three entries taken from mapItem2.
	/// </summary>
	public static void mergeMapItems(evtedor.battle.MapObjectDef mapItem1, evtedor.battle.MapObjectDef mapItem2) {
		object keys = new haxe.ds._IntMap.IntMapKeyIterator((haxe.ds.IntMap) ((object) mapItem2.levels));
		
		while (haxe.lang.Runtime.toBool(haxe.lang.Runtime.callField(keys, "hasNext", 407283053, null))) {
			int id = global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.callField(keys, "next", 1224901875, null));
			((haxe.ds.IntMap) ((object) mapItem1.levels)).@set(id, ((object) (((evtedor.battle.MapObjectLevelDef) (((haxe.ds.IntMap) ((object) mapItem2.levels)).get(id)) )) ));
		}
		
	}
	
	
	/// <summary>
	/// Builds UnitDefs keyed by unit id in three passes: squad units at the player's unit level,
	/// action-spawned units at the action's level, and militia units at their configured level. The
	/// action and militia passes hand the existing UnitDef back to convertUnitDef, so levels
	/// accumulate on one object. The squad pass creates a fresh UnitDef for each squad.
	/// </summary>
	public static haxe.ds.StringMap convertUnitDefs(object squads, object units, object actions, object unitDefs, object actionDefs, Context context) {
		haxe.ds.StringMap result = new haxe.ds.StringMap();
		haxe.ds.StringMap mutatorsById = new haxe.ds.StringMap();
		object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
		object selfMutators = (self != null) ? haxe.lang.Runtime.getField(self, "unitMutators", 499058165, true) : null;
		// Player unit mutators are grouped by the unitId of their definition, in the order of the
		// player's mutator ids. An unknown mutator id throws.
		if ((selfMutators != null)) {
			{
				int i = 0;
				haxe.root.Array mutatorIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(selfMutators);
				
				while ((i < mutatorIds.length)) {
					string mutatorId = global::haxe.lang.Runtime.toString(mutatorIds.__get(i++));
					object mutatorDef = context.defs._get(new haxe.root.Array(new object[]{"unitMutators", mutatorId}));
					if ((mutatorDef == null)) {
						throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:375: characters 34-82)");
					}
					
					// mutatorsById maps a unit id to an Array of mutator definitions. An id with
					// no mutators gives null, which convertUnitDef treats as no mutators.
					haxe.root.Array mutatorList = ((haxe.root.Array) (mutatorsById.get(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mutatorDef, "unitId", 1670689663, true)))) );
					if ((mutatorList == null)) {
						mutatorsById.set(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mutatorDef, "unitId", 1670689663, true)), ((object) (new haxe.root.Array(new object[]{mutatorDef})) ));
					}
					else {
						mutatorList.push(mutatorDef);
					}
					
				}
				
			}
			
		}
		
		{
			int i = 0;
			haxe.root.Array squadIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
			
			while ((i < squadIds.length)) {
				string squadId = global::haxe.lang.Runtime.toString(squadIds.__get(i));
				i = (i + 1);
				// A squad without a units entry is skipped.
				if ((haxe.lang.Runtime.getField(haxe.root.Reflect.field(((object) (squads) ), ((string) (squadId) )), "units", 652700015, true) == null)) {
					continue;
				}
				
				object squad1 = haxe.lang.Runtime.getField(haxe.root.Reflect.field(((object) (squads) ), ((string) (squadId) )), "units", 652700015, true);
				if ((squad1 == null)) {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:389: characters 26-54)");
				}
				
				string unitId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(squad1, "defId", 1461859584, true));
				// A squad unit missing from the unitDefs table passed in throws, with a message
				// that includes the unit id.
				if ( ! (global::haxe.lang.Runtime.toBool(global::haxe.root.Reflect.hasField(((object) (unitDefs) ), ((string) (unitId) ))))) {
					throw haxe.lang.HaxeException.wrap(haxe.lang.Runtime.concat("Попытка пойти в бой с запрещенным типом юнитов! ", unitId));
				}
				
				// A unit missing from the player's units table counts as level 0.
				int unitLevel = ( global::haxe.lang.Runtime.toBool(haxe.root.Reflect.hasField(((object) (units) ), ((string) (unitId) ))) ) ? (((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(haxe.root.Reflect.field(((object) (units) ), ((string) (unitId) )), "level", 1919096196, true))) )) : (0);
				// Two squads with the same unit type each build a fresh UnitDef at the same level,
				// and the later one replaces the earlier.
				result.set(unitId, ((object) (global::evtedor.BattleConverter.convertUnitDef(haxe.root.Reflect.field(((object) (unitDefs) ), ((string) (unitId) )), unitLevel, ((haxe.root.Array) (mutatorsById.get(unitId)) ), null)) ));
			}
			
		}
		
		{
			int i = 0;
			haxe.root.Array actionIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(actions);
			
			while ((i < actionIds.length)) {
				string actionDefId1 = global::haxe.lang.Runtime.toString(actionIds.__get(i));
				i = (i + 1);
				object actionDef1 = haxe.root.Reflect.field(((object) (actionDefs) ), ((string) (actionDefId1) ));
				int level1 = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(haxe.root.Reflect.field(((object) (actions) ), ((string) (actionDefId1) )), "level", 1919096196, true))) );
				string unitDefId1 = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(actionDef1, "unit", 1302973060, true));
				// Actions without a unit are skipped. Because the existing UnitDef is reused, an
				// action at level 3 for a unit already holding level 1 leaves that unit with
				// levels {1, 3}.
				if (( unitDefId1 != null )) {
					evtedor.battle.UnitDef arg = null;
					if (result.exists(unitDefId1)) {
						arg = ((evtedor.battle.UnitDef) (result.get(unitDefId1)) );
					}
					
					result.set(unitDefId1, ((object) (global::evtedor.BattleConverter.convertUnitDef(haxe.root.Reflect.field(((object) (unitDefs) ), ((string) (unitDefId1) )), level1, ((haxe.root.Array) (mutatorsById.get(unitDefId1)) ), ((evtedor.battle.UnitDef) (arg) ))) ));
				}
				
			}
			
		}
		
		object abilityEffects = context.defs._get(new haxe.root.Array(new object[]{"heroAbilityEffects"}));
		{
			int i = 0;
			haxe.root.Array abilityIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(abilityEffects);
			
			while ((i < abilityIds.length)) {
				object effect = haxe.lang.Runtime.getField(haxe.root.Reflect.field(abilityEffects, global::haxe.lang.Runtime.toString(abilityIds.__get(i++))), "effect", 1621318289, true);
				// Militia units are converted at their configured unitLevel and merged into any
				// UnitDef already stored for that id.
				if ((global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(((object) (effect) )).__get(0)) == "militia")) {
					object militiaStats1 = haxe.lang.Runtime.getField(effect, "militia", 623043091, true);
					result.set(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(militiaStats1, "unitId", 1670689663, true)), ((object) (global::evtedor.BattleConverter.convertUnitDef(haxe.root.Reflect.field(((object) (unitDefs) ), ((string) (global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(militiaStats1, "unitId", 1670689663, true))) )), ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(militiaStats1, "unitLevel", 1900420192, true))) ), ((haxe.root.Array) (mutatorsById.get(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(militiaStats1, "unitId", 1670689663, true)))) ), ((evtedor.battle.UnitDef) (result.get(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(militiaStats1, "unitId", 1670689663, true)))) ))) ));
				}
				
			}
			
		}
		
		return result;
	}
	
	
	/// <summary>
	/// Creates the UnitDef on the first call, with base stats, icon and prefab; later mutators
	/// override the icon and prefab. Each call then adds one level entry unless that level already
	/// exists. Mutator data at the same level index overrides health, damage, heal, hitHeal and the
	/// explosion values field by field, and later mutators win. Ability effects are reset from the
	/// base definition on every call and then extended with each mutator's effects.
	/// </summary>
	public static evtedor.battle.UnitDef convertUnitDef(object unitDef, int unitLevel, haxe.root.Array mutators, evtedor.battle.UnitDef unit) {
		if ((unit == null)) {
			unit = new evtedor.battle.UnitDef();
			global::evtedor.BattleConverter.setBaseUnitData(unitDef, unit);
			unit.levels = new haxe.ds.IntMap();
			// replayIconId and prefab start from the base definition's smallIcon and
			// battlePrefabId.
			unit.replayIconId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(unitDef, "smallIcon", 1827435488, true));
			unit.prefab = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(unitDef, "battlePrefabId", 1042166999, true));
			// Mutator icon and prefab overrides apply only when the UnitDef is created here. A
			// UnitDef passed in keeps the icon and prefab it already has.
			if ((mutators != null)) {
				int i = 0;
				while (i < mutators.length) {
					object mutator = mutators.__get(i);
					i++;
					string icon = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mutator, "smallIcon", 1827435488, true));
					if (icon != null) {
						unit.replayIconId = icon;
					}
					
					string prefab = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(mutator, "battlePrefabId", 1042166999, true));
					if (prefab != null) {
						unit.prefab = prefab;
					}
					
				}
			}
			
		}
		
		// An existing level is left untouched, so the first call that adds a level fixes its
		// stats.
		if ( ! (((haxe.ds.IntMap) ((object) unit.levels)).exists(unitLevel))) {
			// unitLevel indexes the levels array directly, and level 0 is the first entry.
			object unitLevelDef = ((haxe.root.Array) (haxe.lang.Runtime.getField(unitDef, "levels", 609205871, true)) ).__get(unitLevel);
			evtedor.battle.UnitLevelDef levelDef = new evtedor.battle.UnitLevelDef();
			levelDef.health = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(unitLevelDef, "health", 2097555612, true))) );
			levelDef.damage = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(unitLevelDef, "damage", 501518447, true))) );
			object heal = haxe.lang.Runtime.getField(unitLevelDef, "heal", 1158359336, true);
			// heal and hitHeal default to 0. The explosion fields stay unset when explodeOnDeath
			// is absent.
			levelDef.heal = ((heal == null)) ? (0) : global::haxe.lang.Runtime.toInt(heal);
			object hitHeal = haxe.lang.Runtime.getField(unitLevelDef, "hitHeal", 1519436059, true);
			levelDef.hitHeal = ((hitHeal == null)) ? (0) : global::haxe.lang.Runtime.toInt(hitHeal);
			object explodeDef = haxe.lang.Runtime.getField(unitLevelDef, "explodeOnDeath", 878528436, true);
			if ((explodeDef != null)) {
				// Explosion range and damage are copied without the 8/100 scaling used for towers.
				levelDef.deathExplosionRange = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(explodeDef, "range", 1679795645, true))) );
				levelDef.deathExplosionDamage = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(explodeDef, "damage", 501518447, true))) );
				levelDef.deathExplosionFriendyFire = global::haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(explodeDef, "friendlyFire", 130457025, true));
			}
			
			if ((mutators != null)) {
				int i = 0;
				while (i < mutators.length) {
					haxe.root.Array mutatorLevels = (haxe.root.Array) haxe.lang.Runtime.getField(mutators.__get(i++), "levels", 609205871, true);
					// A mutator whose levels array has no entry at unitLevel contributes nothing
					// at this level.
					if (mutatorLevels != null && unitLevel < mutatorLevels.length) {
						object mutatorLevel = mutatorLevels.__get(unitLevel);
						object health = haxe.lang.Runtime.getField(mutatorLevel, "health", 2097555612, true);
						if (health != null) {
							levelDef.health = haxe.lang.Runtime.toInt(health);
						}
						
						object damage = haxe.lang.Runtime.getField(mutatorLevel, "damage", 501518447, true);
						if (damage != null) {
							levelDef.damage = haxe.lang.Runtime.toInt(damage);
						}
						
						object mutatorHitHeal = haxe.lang.Runtime.getField(mutatorLevel, "hitHeal", 1519436059, true);
						if (mutatorHitHeal != null) {
							levelDef.hitHeal = haxe.lang.Runtime.toInt(mutatorHitHeal);
						}
						
						object mutatorHeal = haxe.lang.Runtime.getField(mutatorLevel, "heal", 1158359336, true);
						if (mutatorHeal != null) {
							levelDef.heal = haxe.lang.Runtime.toInt(mutatorHeal);
						}
						
						object mutatorExplode = haxe.lang.Runtime.getField(mutatorLevel, "explodeOnDeath", 878528436, true);
						if (mutatorExplode != null) {
							// Mutator explosion data replaces all three explosion fields together.
							levelDef.deathExplosionRange = (int) haxe.lang.Runtime.getField_f(mutatorExplode, "range", 1679795645, true);
							levelDef.deathExplosionDamage = (int) haxe.lang.Runtime.getField_f(mutatorExplode, "damage", 501518447, true);
							levelDef.deathExplosionFriendyFire = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(mutatorExplode, "friendlyFire", 130457025, true));
						}
						
					}
				}
			}
			
			((haxe.ds.IntMap) ((object) unit.levels)).@set(unitLevel, ((object) (levelDef) ));
		}
		
		// abilityEffects is rebuilt on every call. Converting the same unit again therefore
		// replaces the previous list before the mutator effects are appended once more.
		haxe.root.Array abilityEffects = ((haxe.root.Array) (haxe.lang.Runtime.getField(unitDef, "abilityEffects", 1159304248, true)) );
		if ((abilityEffects != null)) {
			unit.abilityEffects = ((haxe.root.Array) (evtedor.core.CopyObject.copyObjectDynamic(((object) (abilityEffects) ))) );
		}
		else {
			unit.abilityEffects = null;
		}
		
		if ((mutators != null)) {
			int i = 0;
			while (i < mutators.length) {
				haxe.root.Array mutatorEffects = (haxe.root.Array) haxe.lang.Runtime.getField(mutators.__get(i++), "abilityEffects", 1159304248, true);
				if (mutatorEffects != null) {
					if (unit.abilityEffects == null) {
						unit.abilityEffects = (haxe.root.Array) evtedor.core.CopyObject.copyObjectDynamic(mutatorEffects);
					}
					else {
						int j = 0;
						while (j < mutatorEffects.length) {
							// When both base and mutator effects exist, the mutator ids are
							// appended one by one as strings: base [a] with mutators [b] and [c]
							// gives [a, b, c].
							unit.abilityEffects.push(haxe.lang.Runtime.toString(mutatorEffects.__get(j++)));
						}
					}
					
				}
			}
		}
		
		return unit;
	}
	
	
	/// <summary>
	/// Copies the combat stats shared by unit and hero definitions. Optional numbers default to 0
	/// and friendlyFire defaults to false. targetSearchPeriod, targetUpdatePeriod and priority keep
	/// their defaults when absent.
	/// </summary>
	public static void setBaseUnitData(object unitDef, evtedor.battle.UnitDef unit) {
		unit.battleType = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(unitDef, "battleType", 1517674514, true));
		unit.cellSize = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(unitDef, "cellSize", 460875651, true))) );
		unit.speed = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(unitDef, "moveSpeed", 1060136630, true))) );
		// attackRange fills rangeMin and attackRangeMax fills rangeMax, which defaults to 0.
		unit.rangeMin = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(unitDef, "attackRange", 198141141, true))) );
		object attackRangeMax = haxe.lang.Runtime.getField(unitDef, "attackRangeMax", 636244175, true);
		unit.rangeMax = ((attackRangeMax == null)) ? (0) : global::haxe.lang.Runtime.toInt(attackRangeMax);
		object aggroRange = haxe.lang.Runtime.getField(unitDef, "aggroRange", 471702047, true);
		unit.aggroRange = ((aggroRange == null)) ? (0) : global::haxe.lang.Runtime.toInt(aggroRange);
		object deployCost = haxe.lang.Runtime.getField(unitDef, "deployCost", 556560404, true);
		unit.deployCost = ((deployCost == null)) ? (0) : global::haxe.lang.Runtime.toInt(deployCost);
		// attackTime is stored as period.
		unit.period = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(unitDef, "attackTime", 119764981, true))) );
		unit.shotDelay = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(unitDef, "shotDelay", 1383671849, true))) );
		object projectileSpeed = haxe.lang.Runtime.getField(unitDef, "projectileSpeed", 407925982, true);
		unit.projectileSpeed = ((projectileSpeed == null)) ? (0) : global::haxe.lang.Runtime.toInt(projectileSpeed);
		object damageRange = haxe.lang.Runtime.getField(unitDef, "damageRange", 1148949198, true);
		unit.damageRange = ((damageRange == null)) ? (0) : global::haxe.lang.Runtime.toInt(damageRange);
		object damageDist = haxe.lang.Runtime.getField(unitDef, "damageDist", 707364725, true);
		unit.damageDist = ((damageDist == null)) ? (0) : global::haxe.lang.Runtime.toInt(damageDist);
		object damageAngle = haxe.lang.Runtime.getField(unitDef, "damageAngle", 54407396, true);
		unit.damageAngle = ((damageAngle == null)) ? (0) : global::haxe.lang.Runtime.toInt(damageAngle);
		object healRange = haxe.lang.Runtime.getField(unitDef, "healRange", 712227701, true);
		// healRangeSq is the square of healRange*8/100 computed with integer division. healRange
		// 250 gives 20 and so 400, while healRange 10 gives 0.
		unit.healRangeSq = ((healRange == null)) ? (0) : global::haxe.lang.Runtime.toInt(healRange) * 8 / 100 * (( global::haxe.lang.Runtime.toInt(healRange) * 8 / 100 ));
		object burst = haxe.lang.Runtime.getField(unitDef, "burst", 988919200, true);
		unit.burstLength = ((burst == null)) ? (0) : global::haxe.lang.Runtime.toInt(burst);
		object burstReload = haxe.lang.Runtime.getField(unitDef, "burstReload", 1753576729, true);
		unit.burstReload = ((burstReload == null)) ? (0) : global::haxe.lang.Runtime.toInt(burstReload);
		object spread = haxe.lang.Runtime.getField(unitDef, "spread", 1133691507, true);
		unit.spread = ((spread == null)) ? (0) : global::haxe.lang.Runtime.toInt(spread);
		object friendlyFire = haxe.lang.Runtime.getField(unitDef, "friendlyFire", 130457025, true);
		// friendlyFire is false unless the field is present and truthy.
		unit.friendlyFire = (((friendlyFire != null)) && global::haxe.lang.Runtime.toBool(friendlyFire));
		object targetSearchPeriod = haxe.lang.Runtime.getField(unitDef, "targetSearchPeriod", 1768449914, true);
		if ((targetSearchPeriod != null)) {
			unit.targetSearchPeriod = global::haxe.lang.Runtime.toInt(targetSearchPeriod);
		}
		
		object targetUpdatePeriod = haxe.lang.Runtime.getField(unitDef, "targetUpdatePeriod", 82214107, true);
		if ((targetUpdatePeriod != null)) {
			unit.targetUpdatePeriod = global::haxe.lang.Runtime.toInt(targetUpdatePeriod);
		}
		
		object priority = haxe.lang.Runtime.getField(unitDef, "priority", 993950564, true);
		if ((priority != null)) {
			unit.priority = global::haxe.lang.Runtime.toInt(priority);
		}
		
	}
	
	
	/// <summary>
	/// Adds a hero UnitDef, keyed by hero definition id, for each attacking squad's hero. It then
	/// lets getDefenseHeroes add the defenders through a callback that closes over heroDefs and the
	/// result map. Heroes of the same type share one entry.
	/// </summary>
	public static haxe.ds.StringMap convertHeroDefs(object squads, object mapItems, object heroDefs, object attackHeroes, haxe.lang.Function getDefenseHeroes) {
		haxe.ds.StringMap result = new haxe.ds.StringMap();
		{
			int i = 0;
			haxe.root.Array squadIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
			
			while ((i < squadIds.length)) {
				string squadId = global::haxe.lang.Runtime.toString(squadIds.__get(i));
				i = (i + 1);
				// Squads without a heroId are skipped.
				if ((haxe.lang.Runtime.getField(haxe.root.Reflect.field(((object) (squads) ), ((string) (squadId) )), "heroId", 138734197, true) == null)) {
					continue;
				}
				
				object heroIdObj = haxe.lang.Runtime.getField(haxe.root.Reflect.field(((object) (squads) ), ((string) (squadId) )), "heroId", 138734197, true);
				int heroId = 0;
				if ((heroIdObj != null)) {
					heroId = global::haxe.lang.Runtime.toInt(heroIdObj);
				}
				else {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:519: characters 26-55)");
				}
				
				// attackHeroes is keyed by the hero id as a string, so heroId 5 looks up field
				// "5", and that hero's defId selects the hero definition.
				string heroType1 = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.root.Reflect.field(((object) (attackHeroes) ), global::haxe.root.Std.@string(((object) (heroId) ))), "defId", 1461859584, true));
				// A hero type seen again is converted again from the same definition, and the
				// later entry replaces the earlier one.
				result.set(heroType1, ((object) (global::evtedor.BattleConverter.convertHeroDef(haxe.root.Reflect.field(((object) (heroDefs) ), ((string) (heroType1) )))) ));
			}
			
		}
		
		// Defender heroes are added by a function object that holds heroDefs and the result map
		// and is invoked through getDefenseHeroes.
		getDefenseHeroes.__hx_invoke1_o(0.0D, ((haxe.lang.Function) (new BattleConverter_convertHeroDefs_524__Fun(heroDefs, result)) ));
		return result;
	}
	
	
	/// <summary>
	/// Builds a hero UnitDef from the shared base stats plus prefab and squad speed, and marks it
	/// as a hero. squadSpeedPercent is multiplied by 100 and truncated, so 0.25 becomes 25; a
	/// missing value gives 0.
	/// </summary>
	public static evtedor.battle.UnitDef convertHeroDef(object heroDef) {
		evtedor.battle.UnitDef unit = new evtedor.battle.UnitDef();
		global::evtedor.BattleConverter.setBaseUnitData(heroDef, unit);
		unit.prefab = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(heroDef, "prefabId", 1744026495, true));
		object squadSpeed = haxe.lang.Runtime.getField(heroDef, "squadSpeedPercent", 1082569688, true);
		unit.squadSpeed = (int) (((squadSpeed != null) ? haxe.lang.Runtime.toDouble(squadSpeed) : 0.0D) * 100.0D);
		unit.isHero = true;
		return unit;
	}
	
	
	/// <summary>
	/// Builds level entries 0 through lvl inclusive, so lvl 2 gives three entries. When lvl runs
	/// past the definition array, the last definition is repeated: with 2 definitions and lvl 3,
	/// entries 2 and 3 both use definition 1. Each entry gets the idle state's prefab and a map of
	/// prefabs per state. fn, when given, then copies the type-specific numbers from the raw level
	/// definition.
	/// </summary>
	public static haxe.ds.IntMap convertLevels(haxe.root.Array d, int lvl, haxe.lang.Function fn) {
		haxe.ds.IntMap result = new haxe.ds.IntMap();
		for (int i = 0, count = (lvl + 1); (i < count); ++i) {
			evtedor.battle.MapObjectLevelDef l = new evtedor.battle.MapObjectLevelDef();
			object levelDef = (( i <= (d.length - 1) )) ? (d.__get(i)) : (d.__get(d.length - 1));
			// Every level definition needs an idle state, whose prefab becomes the level's default
			// prefab.
			l.prefab = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.root.Reflect.field(haxe.lang.Runtime.getField(levelDef, "states", 100391234, true), "idle"), "prefabId", 1744026495, true));
			haxe.ds.StringMap states = new haxe.ds.StringMap();
			object stateDefs = haxe.lang.Runtime.getField(levelDef, "states", 100391234, true);
			
			{
				int j = 0;
				haxe.root.Array stateIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(stateDefs);
				
				while ((j < stateIds.length)) {
					string stateId = global::haxe.lang.Runtime.toString(stateIds.__get(j));
					j = (j + 1);
					// Each state entry holds that state's prefabId and extraPrefabId.
					evtedor.battle.MapObjectStateDef arg = new evtedor.battle.MapObjectStateDef(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.root.Reflect.field(((object) (stateDefs) ), ((string) (stateId) )), "prefabId", 1744026495, true)), global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.root.Reflect.field(((object) (stateDefs) ), ((string) (stateId) )), "extraPrefabId", 196944431, true)));
					states.set(stateId, ((object) (arg) ));
				}
				
			}
			
			l.states = ((haxe.ds.StringMap) (states) );
			if ((fn != null)) {
				// fn receives the new level entry and the raw level definition, so extra levels
				// beyond the array get the same numbers as the last one.
				fn.__hx_invoke2_o(0.0D, ((object) (l) ), 0.0D, ((object) (levelDef) ));
			}
			
			result.set(i, ((object) (l) ));
		}
		
		return result;
	}
	
	
	/// <summary>
	/// Level callback for object types whose levels carry only health and damage.
	/// </summary>
	public static void copyHealthAndDamage(evtedor.battle.MapObjectLevelDef tgt, object src) {
		tgt.health = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(src, "health", 2097555612, true))) );
		tgt.damage = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(src, "damage", 501518447, true))) );
	}
	
	
	/// <summary>
	/// Level callback that also copies duration.
	/// </summary>
	public static void copyHealthDamageAndDuration(evtedor.battle.MapObjectLevelDef tgt, object src) {
		tgt.health = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(src, "health", 2097555612, true))) );
		tgt.damage = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(src, "damage", 501518447, true))) );
		tgt.duration = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(src, "duration", 344854356, true))) );
	}
	
	
	/// <summary>
	/// Sets the tower attack properties. minRange, maxRange, damageRange and damageDist are
	/// multiplied by 8 and integer-divided by 100, so maxRange 1250 becomes 100 and 10 becomes 0.
	/// Times, speeds and the angle are copied unscaled, and optional fields default to 0.
	/// </summary>
	public static void setCommonTowerProps(evtedor.battle.MapObjectDef tgt, object towerDef) {
		tgt.rangeMin = (( ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(towerDef, "minRange", 1532433099, true))) ) * 8 / 100 ));
		tgt.rangeMax = (( ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(towerDef, "maxRange", 238876793, true))) ) * 8 / 100 ));
		tgt.shotDelay = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(towerDef, "shotDelay", 1383671849, true))) );
		tgt.projectileSpeed = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(towerDef, "projectileSpeed", 407925982, true))) );
		tgt.period = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(towerDef, "attackTime", 119764981, true))) );
		tgt.damageRange = (( ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(towerDef, "damageRange", 1148949198, true))) ) * 8 / 100 ));
		object damageDist = haxe.lang.Runtime.getField(towerDef, "damageDist", 707364725, true);
		// damageDist defaults to 0 before scaling, so a missing value stays 0.
		tgt.damageDist = (( ((damageDist == null)) ? (0) : global::haxe.lang.Runtime.toInt(damageDist) ) * 8 / 100 );
		object damageAngle = haxe.lang.Runtime.getField(towerDef, "damageAngle", 54407396, true);
		tgt.damageAngle = ((damageAngle == null)) ? (0) : global::haxe.lang.Runtime.toInt(damageAngle);
		object targetSearchPeriod = haxe.lang.Runtime.getField(towerDef, "targetSearchPeriod", 1768449914, true);
		tgt.targetSearchPeriod = ((targetSearchPeriod == null)) ? (0) : global::haxe.lang.Runtime.toInt(targetSearchPeriod);
		object targetUpdatePeriod = haxe.lang.Runtime.getField(towerDef, "targetUpdatePeriod", 82214107, true);
		tgt.targetUpdatePeriod = ((targetUpdatePeriod == null)) ? (0) : global::haxe.lang.Runtime.toInt(targetUpdatePeriod);
		object targetThreshold = haxe.lang.Runtime.getField(towerDef, "targetThreshold", 425934362, true);
		tgt.targetThreshold = ((targetThreshold == null)) ? (0) : global::haxe.lang.Runtime.toInt(targetThreshold);
	}
	
	
	/// <summary>
	/// Converts a map item definition at a level into a MapObjectDef. It returns null for
	/// battleType None, and callers then leave the item out. The battleType selects which tower
	/// properties are copied and which callback fills each level's numbers. Types not listed get
	/// levels with prefabs and states only.
	/// </summary>
	public static evtedor.battle.MapObjectDef convertMapItemDef(object d, int level) {
		if ((global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(d, "battleType", 1517674514, true)) == "None")) {
			return null;
		}
		
		evtedor.battle.MapObjectDef result = new evtedor.battle.MapObjectDef();
		result.type = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(d, "type", 1292432058, true));
		result.battleType = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(d, "battleType", 1517674514, true));
		result.size = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(d, "size", 1280549057, true))) );
		// isExpiring is set only when expireDuration exists and otherwise keeps its constructor
		// value.
		if ((haxe.lang.Runtime.getField(d, "expireDuration", 1748911699, true) != null)) {
			result.isExpiring = true;
		}
		
		string destroyedPrefab = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(d, "destroyedPrefabId", 1627238520, true));
		if ((destroyedPrefab != null)) {
			result.destroyedPrefab = destroyedPrefab;
		}
		
		switch (global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(d, "battleType", 1517674514, true))) {
			case "FlameGun":
			case "HiddenFlamethrower":
			{
				object towerDef = CastTools.as_FlameGunDef(d);
				global::evtedor.BattleConverter.setCommonTowerProps(result, towerDef);
				result.spread = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(towerDef, "spread", 1133691507, true))) );
				result.dotPercent = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(towerDef, "dotPercent", 1154147132, true))) );
				// The hidden-gun fields are set only when as_HiddenFlameGunDef returns non-null.
				object hiddenTowerDef = CastTools.as_HiddenFlameGunDef(d);
				if ((hiddenTowerDef != null)) {
					result.hiddenTakenDamageMultiplier = ((double) (haxe.lang.Runtime.getField_f(hiddenTowerDef, "hiddenTakenDamageMultiplier", 1849768301, true)) );
					result.attackWaitTime = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(hiddenTowerDef, "attackWaitTime", 892203274, true))) );
				}
				
				// This case takes levels from the value returned by as_FlameGunDef, while the
				// other cases take them from d.
				result.levels = global::evtedor.BattleConverter.convertLevels(((haxe.root.Array) (haxe.lang.Runtime.getField(towerDef, "levels", 609205871, true)) ), level, new haxe.lang.Closure(typeof(global::evtedor.BattleConverter), "copyHealthDamageAndDuration", 543666091));
				break;
			}
			
			
			case "MachineGun":
			{
				object towerDef1 = CastTools.as_MachineGunDef(d);
				global::evtedor.BattleConverter.setCommonTowerProps(result, towerDef1);
				result.spread = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(towerDef1, "spread", 1133691507, true))) );
				// Machine guns, lasers, mortars and turrets copy only health and damage per level.
				// Flame guns, neuro machineguns and tesla guns also copy duration.
				result.levels = global::evtedor.BattleConverter.convertLevels(((haxe.root.Array) (haxe.lang.Runtime.getField(d, "levels", 609205871, true)) ), level, new haxe.lang.Closure(typeof(global::evtedor.BattleConverter), "copyHealthAndDamage", 1955118645));
				break;
			}
			
			
			case "Mine":
			{
				object mineDef = CastTools.as_MineDef(d);
				// Mines have no minimum range. triggerRange becomes rangeMax and triggerPeriod
				// becomes period, and both triggerRange and damageRange are scaled by 8/100.
				result.rangeMin = 0;
				result.rangeMax = (( ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(mineDef, "triggerRange", 1656083813, true))) ) * 8 / 100 ));
				result.damageRange = (( ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(mineDef, "damageRange", 1148949198, true))) ) * 8 / 100 ));
				result.period = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(mineDef, "triggerPeriod", 2146362457, true))) );
				result.shotDelay = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(mineDef, "shotDelay", 1383671849, true))) );
				// Mines, buildings and rocket launchers fill their level numbers with their own
				// function objects rather than the copy helpers above.
				result.levels = global::evtedor.BattleConverter.convertLevels(((haxe.root.Array) (haxe.lang.Runtime.getField(d, "levels", 609205871, true)) ), level, ((haxe.lang.Function) (new BattleConverter_convertMapItemDef_653__Fun()) ));
				break;
			}
			
			
			case "NeuroMachinegun":
			{
				object towerDef2 = CastTools.as_NeuroMachinegunDef(d);
				global::evtedor.BattleConverter.setCommonTowerProps(result, towerDef2);
				result.spread = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(towerDef2, "spread", 1133691507, true))) );
				result.levels = global::evtedor.BattleConverter.convertLevels(((haxe.root.Array) (haxe.lang.Runtime.getField(d, "levels", 609205871, true)) ), level, new haxe.lang.Closure(typeof(global::evtedor.BattleConverter), "copyHealthDamageAndDuration", 543666091));
				break;
			}
			
			
			case "Building":
			case "HQ":
			case "Outpost":
			{
				result.levels = global::evtedor.BattleConverter.convertLevels(((haxe.root.Array) (haxe.lang.Runtime.getField(d, "levels", 609205871, true)) ), level, ((haxe.lang.Function) (new BattleConverter_convertMapItemDef_605__Fun()) ));
				break;
			}
			
			
			case "RocketLauncher":
			{
				object towerDef3 = CastTools.as_RocketLauncherDef(d);
				global::evtedor.BattleConverter.setCommonTowerProps(result, towerDef3);
				result.burstReload = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(towerDef3, "burstReload", 1753576729, true))) );
				result.levels = global::evtedor.BattleConverter.convertLevels(((haxe.root.Array) (haxe.lang.Runtime.getField(d, "levels", 609205871, true)) ), level, ((haxe.lang.Function) (new BattleConverter_convertMapItemDef_616__Fun()) ));
				break;
			}
			
			
			case "TeslaGun":
			{
				global::evtedor.BattleConverter.setCommonTowerProps(result, CastTools.as_TeslaTowerDef(d));
				result.levels = global::evtedor.BattleConverter.convertLevels(((haxe.root.Array) (haxe.lang.Runtime.getField(d, "levels", 609205871, true)) ), level, new haxe.lang.Closure(typeof(global::evtedor.BattleConverter), "copyHealthDamageAndDuration", 543666091));
				break;
			}
			
			
			case "LaserGun":
			case "Mortar":
			case "Turret":
			{
				global::evtedor.BattleConverter.setCommonTowerProps(result, CastTools.as_TowerDef(d));
				result.levels = global::evtedor.BattleConverter.convertLevels(((haxe.root.Array) (haxe.lang.Runtime.getField(d, "levels", 609205871, true)) ), level, new haxe.lang.Closure(typeof(global::evtedor.BattleConverter), "copyHealthAndDamage", 1955118645));
				break;
			}
			
			
			default:
			{
				result.levels = global::evtedor.BattleConverter.convertLevels(((haxe.root.Array) (haxe.lang.Runtime.getField(d, "levels", 609205871, true)) ), level, default(haxe.lang.Function));
				break;
			}
			
		}
		
		return result;
	}
	
	
	/// <summary>
	/// Returns, in key order, the ids in the deploy definition's units map whose transport value is
	/// the string None. With units {a: "None", b: "X"} the result is [a]. A missing units map gives
	/// an empty array.
	/// </summary>
	public static haxe.root.Array getSelfdeployedUnits(object deployType) {
		haxe.root.Array selfdeployed = new haxe.root.Array();
		object deployUnits = haxe.lang.Runtime.getField(deployType, "units", 652700015, true);
		if ((deployUnits != null)) {
			{
				int i = 0;
				haxe.root.Array unitIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(deployUnits);
				
				while ((i < unitIds.length)) {
					string unit = global::haxe.lang.Runtime.toString(unitIds.__get(i));
					i = (i + 1);
					if ((global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(((object) (deployUnits) ), ((string) (unit) ))) == "None")) {
						selfdeployed.push(((object) (unit) ));
					}
					
				}
				
			}
			
		}
		
		return selfdeployed;
	}
	
	
	/// <summary>
	/// Copies a vertex array into a ContourDef with one Vec2 per vertex, in order, converting x and
	/// y with Runtime.toInt and no scaling.
	/// </summary>
	public static evtedor.battle.ContourDef convertContourDef(haxe.root.Array vertices) {
		evtedor.battle.ContourDef contourDef1 = new evtedor.battle.ContourDef();
		contourDef1.verts = new haxe.root.Array();
		{
			int i = 0;
			
			while ((i < vertices.length)) {
				object v = vertices.__get(i);
				i = (i + 1);
				evtedor.battle.Vec2 vertex1 = new evtedor.battle.Vec2(0, 0);
				vertex1.x = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(v, "x", 120, true))) );
				vertex1.y = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(v, "y", 121, true))) );
				contourDef1.verts.push(((object) (vertex1) ));
			}
			
		}
		
		return contourDef1;
	}
	
	
	/// <summary>
	/// Applies the same vertex conversion to each contour in an array of vertex arrays. The result
	/// holds exactly one ContourDef per input contour, so an empty input gives an empty array.
	/// </summary>
	public static evtedor.battle.ContourDef[] convertContourDefList(haxe.root.Array contours) {
		evtedor.battle.ContourDef[] result = new evtedor.battle.ContourDef[contours.length];
		{
			int index = 0;
			int count = contours.length;
			
			while ((index < count)) {
				int ci = index++;
				evtedor.battle.ContourDef contourDef1 = new evtedor.battle.ContourDef();
				contourDef1.verts = new haxe.root.Array();
				{
					int i = 0;
					haxe.root.Array vertices = ((haxe.root.Array) (contours.__get(ci)) );
					
					while ((i < vertices.length)) {
						object v = vertices.__get(i);
						i = (i + 1);
						evtedor.battle.Vec2 vertex1 = new evtedor.battle.Vec2(0, 0);
						vertex1.x = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(v, "x", 120, true))) );
						vertex1.y = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(v, "y", 121, true))) );
						contourDef1.verts.push(((object) (vertex1) ));
					}
					
				}
				
				result[ci] = contourDef1;
			}
			
		}
		
		return result;
	}
	
	
	/// <summary>
	/// Produces one ObjectState for each placed item that takes part in battle. The item key is
	/// parsed as the integer object id, and defId, level, stateId and coords are copied from the
	/// item.
	/// </summary>
	public static haxe.root.Array convertObjectsState(double time, object items, object defs, bool applyDamageState) {
		haxe.root.Array result = new haxe.root.Array(new object[]{});
		{
			int i = 0;
			haxe.root.Array itemIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
			
			while ((i < itemIds.length)) {
				string id = global::haxe.lang.Runtime.toString(itemIds.__get(i));
				i = (i + 1);
				object item = global::haxe.root.Reflect.field(((object) (items) ), ((string) (id) ));
				object itemDef = global::haxe.root.Reflect.field(((object) (defs) ), ((string) (global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(item, "defId", 1461859584, true))) ));
				// Items are skipped when they have no definition or battleType None, or when they
				// have expired under the same rule as convertItemDefs. The state list and the
				// definitions built for the same time therefore describe the same items.
				if (itemDef == null || (global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(itemDef, "battleType", 1517674514, true)) == "None") || ((haxe.lang.Runtime.getField(itemDef, "expireDuration", 1748911699, true) != null) && ((global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)) == "expired") || ((global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)) == "idle") && (time >= ((double) (haxe.lang.Runtime.getField_f(haxe.lang.Runtime.getField(item, "state", 67859985, true), "endTime", 790726024, true)) )))))) {
					continue;
				}
				
				int health = 0;
				// Health is 10000 unless applyDamageState is set and the item has a damageState;
				// then its startPercent is used, for example 4500.
				if (applyDamageState) {
					object damageState = haxe.lang.Runtime.getField(item, "damageState", 1684497186, true);
					health = (( damageState != null )) ? ((int) haxe.lang.Runtime.getField_f(damageState, "startPercent", 1787203203, true)) : (10000);
				}
				else {
					health = 10000;
				}
				
				// The item key is parsed as an integer, so key "42" becomes object id 42.
				result.push(((object) (new evtedor.battle.ObjectState(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(id)), global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(item, "defId", 1461859584, true)), ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(item, "level", 1919096196, true))) ), global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true)), ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(haxe.lang.Runtime.getField(item, "coords", 1216652318, true), "x", 120, true))) ), ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(haxe.lang.Runtime.getField(item, "coords", 1216652318, true), "y", 121, true))) ), health))) );
			}
			
		}
		
		return result;
	}
	
	
	/// <summary>
	/// Returns an array that a function object fills while getHeroes enumerates the defender
	/// heroes. The function object captures savedHeroesHealth, the perk provider, the hero and fuse
	/// definitions and the defender hero health modifier. The returned array holds whatever the
	/// callback added during the getHeroes call.
	/// </summary>
	public static haxe.root.Array convertHeroesState(haxe.lang.Function getHeroes, Context context, object savedHeroesHealth, evtedor.modules.perks.IPerksProvider perkProvider) {
		haxe.root.Array heroes = new haxe.root.Array();
		object defs = context.defs._get(new haxe.root.Array(new object[]{"heroes"}));
		haxe.root.Array heroFuseDefs = ((haxe.root.Array) (context.defs._get(new haxe.root.Array(new object[]{"heroFuses"}))) );
		// The defender hero health modifier is read as a double from commonVariables and passed on
		// unscaled.
		double defenseHeroHealthModifier = ((double) (haxe.lang.Runtime.toDouble(context.defs._get(new haxe.root.Array(new object[]{"commonVariables", "defenderHeroHealthModifier"})))) );
		getHeroes.__hx_invoke1_o(0.0D, ((haxe.lang.Function) (new BattleConverter_convertHeroesState_732__Fun(savedHeroesHealth, perkProvider, defs, defenseHeroHealthModifier, heroFuseDefs, context, heroes)) ));
		return heroes;
	}
	
	
	/// <summary>
	/// Builds a SquadState for each attacking squad, keyed by the parsed integer squad id. It
	/// records the unit type, the count, the player's level for that unit and any saved per-unit
	/// health. A squad is left out when it ends up finished: a squad with units starts finished
	/// only when its count is 0 or less, and a squad without units starts finished. The hero
	/// callback can change that flag.
	/// </summary>
	public static haxe.root.Array convertSquadsState(object squads, Context context, bool useDeadHeroes, evtedor.modules.perks.IPerksProvider perkProvider) {
		object heroDefs = context.defs._get(new haxe.root.Array(new object[]{"heroes"}));
		haxe.root.Array heroFuseDefs = ((haxe.root.Array) (context.defs._get(new haxe.root.Array(new object[]{"heroFuses"}))) );
		object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
		object ownHeroes = (self != null) ? haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
		object selfHeroes = null;
		if ((ownHeroes != null)) {
			selfHeroes = ownHeroes;
		}
		else {
			throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:781: characters 26-65)");
		}
		
		haxe.root.Array squadsState = new haxe.root.Array();
		object selfForUnits = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
		object selfUnits = (selfForUnits != null) ? haxe.lang.Runtime.getField(selfForUnits, "units", 652700015, true) : null;
		{
			int i = 0;
			haxe.root.Array squadIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
			
			while ((i < squadIds.length)) {
				string squadId = global::haxe.lang.Runtime.toString(squadIds.__get(i));
				i = (i + 1);
				object squad = global::haxe.root.Reflect.field(((object) (squads) ), ((string) (squadId) ));
				// finished is a one-element array so the hero function object below can read and
				// change it. It starts true, so a squad with neither units nor a hero is dropped.
				bool[] finished = new bool[]{true};
				// Squad keys are parsed as integers, so "3" becomes squad 3.
				evtedor.battle.SquadState squadState1 = new evtedor.battle.SquadState(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(squadId)));
				object units1 = haxe.lang.Runtime.getField(squad, "units", 652700015, true);
				if ((units1 != null)) {
					finished[0] = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(units1, "count", 1248019663, true))) ) <= 0;
					squadState1.def = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(units1, "defId", 1461859584, true));
					squadState1.count = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(units1, "count", 1248019663, true))) );
					int unitLevel = 0;
					// selfUnits may be null here, unlike in doConvertDefs; every level is then 0.
					if (((selfUnits != null) && global::haxe.lang.Runtime.toBool(haxe.root.Reflect.hasField(((object) (selfUnits) ), ((string) (global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(units1, "defId", 1461859584, true))) ))))) {
						unitLevel = ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(haxe.root.Reflect.field(((object) (selfUnits) ), ((string) (global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(units1, "defId", 1461859584, true))) )), "level", 1919096196, true))) );
					}
					
					squadState1.level = ((int) (unitLevel) );
					// Saved per-unit health is passed through copyObjectDynamic only when present
					// and keeps the SquadState default otherwise.
					haxe.root.Array savedHealthes = ((haxe.root.Array) (haxe.lang.Runtime.getField(units1, "savedHealthes", 742213041, true)) );
					if ((savedHealthes != null)) {
						squadState1.savedHealthes = ((haxe.root.Array) (evtedor.core.CopyObject.copyObjectDynamic(((object) (savedHealthes) ))) );
					}
					
				}
				
				object heroId = haxe.lang.Runtime.getField(squad, "heroId", 138734197, true);
				if ((heroId != null)) {
					// The function object receives the squad, the finished flag, useDeadHeroes,
					// the player's heroes, the perk provider and the definitions, and fills in
					// squadState1 for the hero. It is invoked right away with the hero id.
					haxe.lang.Function arg = ((haxe.lang.Function) (new BattleConverter_convertSquadsState_802__Fun(useDeadHeroes, squad, finished, selfHeroes, perkProvider, heroDefs, heroFuseDefs, context, squadState1)) );
					arg.__hx_invoke1_o(0.0D, heroId);
				}
				
				// Only squads left unfinished reach the state list.
				if ( ! (finished[0])) {
					squadsState.push(((object) (squadState1) ));
				}
				
			}
			
		}
		
		return squadsState;
	}
	
	
	/// <summary>
	/// Splits a hero's ability effects into summed boostAttack and boostHealth amounts and a list
	/// of all other effect ids. For example, boostAttack effects of 0.1 and 0.15 sum to 0.25. The
	/// result is an anonymous object holding the list in its object slot and the two sums in its
	/// numeric slots.
	/// </summary>
	public static object convertHeroAbilityEffectsState(Context context, object hero) {
		haxe.root.Array availableEffects = context.modules.heroAbilities.getAbilityEffectsForHero(hero);
		object abilityEffectsDefs = context.defs._get(new haxe.root.Array(new object[]{"heroAbilityEffects"}));
		haxe.root.Array filteredEffects = new haxe.root.Array(new object[]{});
		double bonusDamagePercent = 0.0D;
		double bonusHealthPercent = 0.0D;
		{
			int i = 0;
			
			while ((i < availableEffects.length)) {
				string effectId = global::haxe.lang.Runtime.toString(availableEffects.__get(i));
				i = (i + 1);
				object effectDef = haxe.lang.Runtime.getField(haxe.root.Reflect.field(((object) (abilityEffectsDefs) ), ((string) (effectId) )), "effect", 1621318289, true);
				// The effect kind is the first key that Reflect.fields reports for the effect
				// object.
				switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(((object) (effectDef) )).__get(0)))
				{
					case "boostAttack":
					{
						bonusDamagePercent += ((double) (haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(effectDef, "boostAttack", 1243812683, true))) );
						break;
					}
					
					
					case "boostHealth":
					{
						bonusHealthPercent += ((double) (haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(effectDef, "boostHealth", 1729708063, true))) );
						break;
					}
					
					
					default:
					{
						filteredEffects.push(((object) (effectId) ));
						break;
					}
					
				}
				
			}
			
		}
		
		return ((object) (new haxe.lang.DynamicObject(new int[]{776725698 }, new object[]{filteredEffects}, new int[]{391336880, 2105145443 }, new double[]{bonusDamagePercent, bonusHealthPercent} )) );
	}
	
	
	/// <summary>
	/// Computes one power per effect of the skill from the hero's fusionCounter and the effect
	/// index. A power for an abilAddBoost effect is used as returned; every other power is
	/// multiplied by 100 before truncation. So 0.5 becomes 50, while an abilAddBoost power of 2
	/// stays 2. A skill without effects in defs throws.
	/// </summary>
	public static evtedor.battle.HeroSkillState convertHeroSkill(object hero, string skillId, Context context) {
		haxe.root.Array powers = new haxe.root.Array(new object[]{});
		haxe.root.Array effectsDefs = ((haxe.root.Array) (context.defs._get(new haxe.root.Array(new object[]{"heroSkills", skillId, "effects"}))) );
		if ((effectsDefs == null)) {
			throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:885: characters 23-75)");
		}
		
		{
			int index = 0;
			int count = effectsDefs.length;
			
			while ((index < count)) {
				int ei = index++;
				int boostMultiplier = ( (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(((object) (effectsDefs.__get(ei)) )).__get(0)) == "abilAddBoost") ? (1) : (100) );
				powers.push(((object) (((int) (context.modules.heroSkills.calculateSkillPower(skillId, ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true))) ), ei) * boostMultiplier)) )));
			}
			
		}
		
		return new evtedor.battle.HeroSkillState(){ def = skillId, powers = ((haxe.root.Array) (powers) )};
	}
	
	
	/// <summary>
	/// Same power calculation for a skill slot, using the slot's own level instead of the hero's
	/// fusionCounter.
	/// </summary>
	public static evtedor.battle.HeroSkillState convertHeroSlotSkill(object hero, object slotSkillItem, Context context) {
		haxe.root.Array powers = new haxe.root.Array(new object[]{});
		haxe.root.Array effectsDefs = ((haxe.root.Array) (context.defs._get(new haxe.root.Array(new object[]{"heroSkills", global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(slotSkillItem, "skillId", 857480140, true)), "effects"}))) );
		if ((effectsDefs == null)) {
			throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:900: characters 23-89)");
		}
		
		{
			int index = 0;
			int count = effectsDefs.length;
			
			while ((index < count)) {
				int ei = index++;
				int boostMultiplier = ( (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(((object) (effectsDefs.__get(ei)) )).__get(0)) == "abilAddBoost") ? (1) : (100) );
				powers.push(((object) (((int) (context.modules.heroSkills.calculateSlotSkillPower(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(slotSkillItem, "skillId", 857480140, true)), ((int) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField_f(slotSkillItem, "level", 1919096196, true))) ), ei) * boostMultiplier)) )));
			}
			
		}
		
		return new evtedor.battle.HeroSkillState(){ def = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(slotSkillItem, "skillId", 857480140, true)), powers = ((haxe.root.Array) (powers) )};
	}
	
	
	/// <summary>
	/// Lists a hero's skill states. The main skill from the hero definition comes first, and the
	/// rare skill and slot skills are merged in by AddSkill. A main skill missing from defs throws.
	/// </summary>
	public static haxe.root.Array convertHeroSkills(object hero, Context context) {
		haxe.root.Array skills = new haxe.root.Array(new object[]{});
		string mainSkillId = global::haxe.lang.Runtime.toString(context.defs._get(new haxe.root.Array(new object[]{"heroes", global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)), "skillId"})));
		if ((mainSkillId == null)) {
			throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:916: characters 27-78)");
		}
		
		skills.push(((object) (global::evtedor.BattleConverter.convertHeroSkill(hero, mainSkillId, context)) ));
		string rareSkillId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(hero, "rareSkillId", 1075329738, true));
		if ((rareSkillId != null)) {
			// A rare skill equal to the main skill doubles the main entry's powers through
			// AddSkill rather than adding a second entry.
			global::evtedor.BattleConverter.AddSkill(skills, global::evtedor.BattleConverter.convertHeroSkill(hero, rareSkillId, context));
		}
		
		haxe.root.Array heroSlotSkills = ((haxe.root.Array) (haxe.lang.Runtime.getField(hero, "skillSlots", 1302228324, true)) );
		if ((heroSlotSkills != null)) {
			{
				int i = 0;
				
				while ((i < heroSlotSkills.length)) {
					object slotSkillItem = heroSlotSkills.__get(i);
					i = (i + 1);
					// Slot skills merge the same way, so two slots holding one skill sum their
					// powers.
					global::evtedor.BattleConverter.AddSkill(skills, global::evtedor.BattleConverter.convertHeroSlotSkill(hero, slotSkillItem, context));
				}
				
			}
			
		}
		
		return skills;
	}
	
	
	/// <summary>
	/// Appends a skill state, or, when an entry with the same def is already listed, adds its
	/// powers into that entry element by element: existing [50, 2] plus [30, 1] becomes [80, 3].
	/// Only the first matching entry is updated, and the incoming powers array sets the loop
	/// length.
	/// </summary>
	public static void AddSkill(haxe.root.Array skills, evtedor.battle.HeroSkillState skill) {
		bool added = false;
		{
			int i = 0;
			
			while ((i < skills.length)) {
				evtedor.battle.HeroSkillState skillState1 = ((evtedor.battle.HeroSkillState) (skills.__get(i)) );
				i = (i + 1);
				if ((skillState1.def == skill.def)) {
					{
						int index = 0;
						int count = skill.powers.length;
						
						while ((index < count)) {
							int p = index++;
							haxe.root.Array statePowers = skillState1.powers;
							statePowers.__set(p, (object) (haxe.lang.Runtime.toInt(statePowers.__get(p)) + haxe.lang.Runtime.toInt(skill.powers.__get(p))));
						}
						
					}
					
					added = true;
					break;
				}
				
			}
			
		}
		
		if ((! (added))) {
			// A new skill is stored as given, so the caller's HeroSkillState object itself becomes
			// the list entry.
			skills.push(((object) (skill) ));
		}
		
	}
	
	
	/// <summary>
	/// Collects SkillDefs keyed by skill id for attacking heroes: the main skill, the rare skill
	/// when it differs from the main one, and slot skills not yet present. A callback passed to
	/// getDefenseHeroes then adds the defenders' skills to the same map. The main skill is set
	/// unconditionally and so replaces an earlier entry with that id; slot skills never replace an
	/// entry.
	/// </summary>
	public static haxe.ds.StringMap convertHeroSkillDefs(object squads, object mapItems, object heroDefs, object skillDefs, haxe.root.Array fuseDefs, object attackHeroes, haxe.lang.Function getDefenseHeroes) {
		haxe.ds.StringMap result = new haxe.ds.StringMap();
		{
			int i = 0;
			haxe.root.Array squadIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
			
			while ((i < squadIds.length)) {
				string squadId = global::haxe.lang.Runtime.toString(squadIds.__get(i));
				i = (i + 1);
				if ((haxe.lang.Runtime.getField(haxe.root.Reflect.field(((object) (squads) ), ((string) (squadId) )), "heroId", 138734197, true) == null)) {
					continue;
				}
				
				object heroIdObj = haxe.lang.Runtime.getField(haxe.root.Reflect.field(((object) (squads) ), ((string) (squadId) )), "heroId", 138734197, true);
				int heroId = 0;
				if ((heroIdObj != null)) {
					heroId = global::haxe.lang.Runtime.toInt(heroIdObj);
				}
				else {
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:958: characters 26-55)");
				}
				
				string attackHeroType = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.root.Reflect.field(((object) (attackHeroes) ), global::haxe.root.Std.@string(((object) (heroId) ))), "defId", 1461859584, true));
				object heroDef1 = haxe.root.Reflect.field(((object) (heroDefs) ), ((string) (attackHeroType) ));
				object attackHero = haxe.root.Reflect.field(((object) (attackHeroes) ), global::haxe.root.Std.@string(((object) (heroId) )));
				string attackHeroSkillId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(heroDef1, "skillId", 857480140, true));
				// The main skill is looked up through the hero definition's skillId, so all heroes
				// of one type share it.
				evtedor.battle.skills.SkillDef mainSkillDef = global::evtedor.BattleConverter.convertHeroSkillDef(haxe.root.Reflect.field(((object) (skillDefs) ), global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(heroDef1, "skillId", 857480140, true))));
				result.set(attackHeroSkillId, ((object) (mainSkillDef) ));
				string attackHeroRareSkillId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(attackHero, "rareSkillId", 1075329738, true));
				// A rare skill equal to the main skill is skipped, because the main skill's entry
				// already exists.
				if ((attackHeroRareSkillId != null && ( attackHeroRareSkillId != global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(heroDef1, "skillId", 857480140, true)) ))) {
					evtedor.battle.skills.SkillDef skillDef1 = global::evtedor.BattleConverter.convertHeroSkillDef(haxe.root.Reflect.field(((object) (skillDefs) ), attackHeroRareSkillId));
					result.set(attackHeroRareSkillId, ((object) (skillDef1) ));
				}
				
				haxe.root.Array attackHeroSlotSkills = ((haxe.root.Array) (haxe.lang.Runtime.getField(attackHero, "skillSlots", 1302228324, true)) );
				if ((attackHeroSlotSkills != null)) {
					{
						int j = 0;
						
						while ((j < attackHeroSlotSkills.length)) {
							object slotSkill = attackHeroSlotSkills.__get(j);
							j = (j + 1);
							// A slot skill already in the map, including one equal to a main or
							// rare skill, is not converted again.
							if ( ! (result.exists(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(slotSkill, "skillId", 857480140, true))))) {
								string slotId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(slotSkill, "skillId", 857480140, true));
								evtedor.battle.skills.SkillDef slotSkillDef = global::evtedor.BattleConverter.convertHeroSkillDef(haxe.root.Reflect.field(((object) (skillDefs) ), global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(slotSkill, "skillId", 857480140, true))));
								result.set(slotId, ((object) (slotSkillDef) ));
							}
							
						}
						
					}
					
				}
				
			}
			
		}
		
		// A function object holding result, skillDefs and heroDefs handles the defender heroes, so
		// their skills land in the same map.
		getDefenseHeroes.__hx_invoke1_o(0.0D, ((haxe.lang.Function) (new BattleConverter_convertHeroSkillDefs_976__Fun(result, skillDefs, heroDefs)) ));
		return result;
	}
	
	
	/// <summary>
	/// Converts each effect of a skill definition, in order, into a typed SkillEffectDef. The type
	/// is chosen by the effect's first key and, for boosts, by its stat field. Effect kinds without
	/// a case become plain SkillEffectDef placeholders. An unknown stat inside a known boost kind
	/// throws "not implemented".
	/// </summary>
	public static evtedor.battle.skills.SkillDef convertHeroSkillDef(object skillDef) {
		evtedor.battle.skills.SkillEffectDef[] effects = new evtedor.battle.skills.SkillEffectDef[((haxe.root.Array) (haxe.lang.Runtime.getField(skillDef, "effects", 776725698, true)) ).length];
		int i = 0;
		{
			int index = 0;
			haxe.root.Array effectDefs = ((haxe.root.Array) (haxe.lang.Runtime.getField(skillDef, "effects", 776725698, true)) );
			
			while ((index < effectDefs.length)) {
				object effectDef = effectDefs.__get(index);
				index = (index + 1);
				int slot = i++;
				evtedor.battle.skills.SkillEffectDef effect = null;
				{
					// The effect kind is the first key that Reflect.fields reports for the effect
					// definition.
					string effectType = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(((object) (effectDef) )).__get(0));
					switch (effectType) {
						case "abilAddBoost":
						{
							object data = haxe.lang.Runtime.getField(effectDef, "abilAddBoost", 622336102, true);
							evtedor.battle.skills.AbilBoostCount countBoost = null;
							// Additive ability boosts handle only the paratroops stat; any other
							// stat throws.
							if ((global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(data, "stat", 1281090516, true)) == "paratroops")) {
								countBoost = new evtedor.battle.skills.AbilBoostCount();
							}
							else {
								throw haxe.lang.HaxeException.wrap("not implemented");
							}
							
							string abil = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(data, "abil", 1080584964, true));
							if ((abil != null)) {
								countBoost.abil = abil;
							}
							
							effect = countBoost;
							break;
						}
						
						
						case "abilMultBoost":
						{
							object data1 = haxe.lang.Runtime.getField(effectDef, "abilMultBoost", 1629511023, true);
							evtedor.battle.skills.AbilBoost abilBoost = null;
							{
								string stat = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(data1, "stat", 1281090516, true));
								switch (stat) {
									case "cooldown":
									{
										abilBoost = new evtedor.battle.skills.AbilBoostCooldown();
										break;
									}
									
									
									case "damage":
									{
										abilBoost = new evtedor.battle.skills.AbilBoostDamage();
										break;
									}
									
									
									case "duration":
									{
										abilBoost = new evtedor.battle.skills.AbilBoostDuration();
										break;
									}
									
									
									default:
									{
										throw haxe.lang.HaxeException.wrap("not implemented");
									}
									
								}
								
							}
							
							string abil1 = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(data1, "abil", 1080584964, true));
							if ((abil1 != null)) {
								abilBoost.abil = abil1;
							}
							
							effect = abilBoost;
							break;
						}
						
						
						case "energyGainIncrease":
						{
							effect = new evtedor.battle.skills.EnergyGainIncrease();
							break;
						}
						
						
						case "explodeOnDeathBoost":
						{
							object data2 = haxe.lang.Runtime.getField(effectDef, "explodeOnDeathBoost", 1938023119, true);
							evtedor.battle.skills.ExplodeOnDeath explode = new evtedor.battle.skills.ExplodeOnDeath();
							object range = haxe.lang.Runtime.getField(data2, "range", 1679795645, true);
							if ((range != null)) {
								explode.range = global::haxe.lang.Runtime.toInt(range);
							}
							
							effect = explode;
							break;
						}
						
						
						case "rangeActionArmor":
						{
							object def2 = haxe.lang.Runtime.getField(effectDef, "rangeActionArmor", 710914092, true);
							string defId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(def2, "defId", 1461859584, true));
							// rangeActionArmor takes the action id and an optional defId, and the
							// defId is passed as null when it is absent.
							effect = new evtedor.battle.skills.RangeActionArmorSkill(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(def2, "actionId", 1628788017, true)), (( defId != null )) ? (((string) (defId) )) : (((string) (null) )));
							break;
						}
						
						
						case "rangeBuildingBoost":
						{
							object data3 = haxe.lang.Runtime.getField(effectDef, "rangeBuildingBoost", 1528064018, true);
							evtedor.battle.skills.BuildingBoost buildingBoost = null;
							{
								string stat1 = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(data3, "stat", 1281090516, true));
								switch (stat1) {
									case "attackSpeed":
									{
										buildingBoost = new evtedor.battle.skills.BuildingBoostAttackSpeed();
										break;
									}
									
									
									case "damage":
									{
										buildingBoost = new evtedor.battle.skills.BuildingBoostDamage();
										break;
									}
									
									
									case "duration":
									{
										buildingBoost = new evtedor.battle.skills.BuildingBoostDuration();
										break;
									}
									
									
									case "energyGainPenalty":
									{
										buildingBoost = new evtedor.battle.skills.BuildingBoostEnergyGainPenalty();
										break;
									}
									
									
									case "health":
									{
										buildingBoost = new evtedor.battle.skills.BuildingBoostHealth();
										break;
									}
									
									
									default:
									{
										throw haxe.lang.HaxeException.wrap("not implemented");
									}
									
								}
								
							}
							
							object isGlobal = haxe.lang.Runtime.getField(data3, "global", 665989475, true);
							// global is false when absent. For unit boosts below, global and hero
							// keep the UnitBoost defaults when absent.
							buildingBoost.@global = (( isGlobal != null )) && global::haxe.lang.Runtime.toBool(isGlobal);
							string buildingDefId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(data3, "defId", 1461859584, true));
							if ((buildingDefId != null)) {
								buildingBoost.defId = buildingDefId;
							}
							
							effect = buildingBoost;
							break;
						}
						
						
						case "rangeUnitArmor":
						{
							object def3 = haxe.lang.Runtime.getField(effectDef, "rangeUnitArmor", 1551880158, true);
							string armorDefId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(def3, "defId", 1461859584, true));
							// rangeUnitArmor takes the unit id and an optional defId, built the
							// same way as the action armor case.
							effect = new evtedor.battle.skills.RangeUnitArmorSkill(global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(def3, "unitId", 1670689663, true)), (( armorDefId != null )) ? (((string) (armorDefId) )) : (((string) (null) )));
							break;
						}
						
						
						case "unitBoost":
						{
							object data4 = haxe.lang.Runtime.getField(effectDef, "unitBoost", 903556607, true);
							evtedor.battle.skills.UnitBoost unitBoost = null;
							{
								string stat2 = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(data4, "stat", 1281090516, true));
								switch (stat2) {
									case "attackSpeed":
									{
										unitBoost = new evtedor.battle.skills.UnitBoostAttackSpeed();
										break;
									}
									
									
									case "damage":
									{
										unitBoost = new evtedor.battle.skills.UnitBoostDamage();
										break;
									}
									
									
									case "heal":
									{
										unitBoost = new evtedor.battle.skills.UnitBoostHeal();
										break;
									}
									
									
									case "health":
									{
										unitBoost = new evtedor.battle.skills.UnitBoostHealth();
										break;
									}
									
									
									case "mineArmour":
									{
										unitBoost = new evtedor.battle.skills.UnitBoostMineArmour();
										break;
									}
									
									
									case "moveSpeed":
									{
										unitBoost = new evtedor.battle.skills.UnitBoostSpeed();
										break;
									}
									
									
									default:
									{
										throw haxe.lang.HaxeException.wrap("not implemented");
									}
									
								}
								
							}
							
							string unitId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(data4, "unitId", 1670689663, true));
							if ((unitId != null)) {
								unitBoost.unitId = unitId;
							}
							
							object unitGlobal = haxe.lang.Runtime.getField(data4, "global", 665989475, true);
							if ((unitGlobal != null)) {
								unitBoost.@global = global::haxe.lang.Runtime.toBool(unitGlobal);
							}
							
							object hero = haxe.lang.Runtime.getField(data4, "hero", 1158363130, true);
							if ((hero != null)) {
								unitBoost.hero = global::haxe.lang.Runtime.toBool(hero);
							}
							
							effect = unitBoost;
							break;
						}
						
						
						default:
						{
							// Kinds without their own case still fill their slot. The indices here
							// therefore line up with the effect index that convertHeroSkill uses
							// for powers.
							effect = new evtedor.battle.skills.SkillEffectDef();
							break;
						}
						
					}
					
				}
				
				effects[slot] = effect;
			}
			
		}
		
		return new evtedor.battle.skills.SkillDef(effects);
	}
	
	
	/// <summary>
	/// Adds a SkillDef for every perk type id in the perkTypes table to the skills map and
	/// overwrites entries with the same id. Perk kinds that convertPerkToSkill does not handle
	/// become skills with no effects.
	/// </summary>
	public static void convertPerksToSkills(haxe.ds.StringMap skills, object perks) {
		{
			int i = 0;
			haxe.root.Array perkIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(perks);
			
			while ((i < perkIds.length)) {
				string perkId = global::haxe.lang.Runtime.toString(perkIds.__get(i));
				i = (i + 1);
				skills.set(perkId, ((object) (global::evtedor.BattleConverter.convertPerkToSkill(perkId, haxe.root.Reflect.field(((object) (perks) ), ((string) (perkId) )))) ));
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Maps a perk type definition to a single-effect SkillDef by its first key. battleBuilding
	/// perks become building boosts limited to mapItemType. battleCommon becomes a global unit
	/// damage boost, hero perks a global boost with unitId None, and unit perks a global boost for
	/// the named unit. Other kinds produce a SkillDef with no effects, and a Heal building perk
	/// throws.
	/// </summary>
	public static evtedor.battle.skills.SkillDef convertPerkToSkill(string effectId, object perk) {
		switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(((object) (perk) )).__get(0))) {
			case "battleBuilding":
			{
				object data = haxe.lang.Runtime.getField(perk, "battleBuilding", 703749068, true);
				evtedor.battle.skills.BuildingBoost buildingBoost = null;
				{
					string boostType = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(data, "type", 1292432058, true));
					switch (boostType) {
						case "Damage":
						{
							buildingBoost = new evtedor.battle.skills.BuildingBoostDamage();
							break;
						}
						
						
						case "Heal":
						{
							throw haxe.lang.HaxeException.wrap("Heal perk not implemented for buildings");
						}
						
						
						case "Health":
						{
							buildingBoost = new evtedor.battle.skills.BuildingBoostHealth();
							break;
						}
						
						
					}
					
				}
				
				// The perk's mapItemType is stored as the building boost's type.
				buildingBoost.type = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(data, "mapItemType", 138423337, true));
				return evtedor.battle.skills.SkillDef.createFromEffect(buildingBoost);
			}
			
			
			case "battleCommon":
			{
				return evtedor.battle.skills.SkillDef.createFromEffect(new evtedor.battle.skills.UnitBoostDamage(){ @global = true});
			}
			
			
			case "hero":
			{
				evtedor.battle.skills.UnitBoost heroBoost = null;
				string heroBoostType = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(perk, "hero", 1158363130, true), "type", 1292432058, true));
				switch (heroBoostType) {
					case "Damage":
					{
						heroBoost = new evtedor.battle.skills.UnitBoostDamage();
						break;
					}
					
					
					case "Heal":
					{
						// Only hero Heal perks also set hero to true; hero Damage and Health perks
						// leave it unset.
						heroBoost = new evtedor.battle.skills.UnitBoostHeal(){ hero = true};
						break;
					}
					
					
					case "Health":
					{
						heroBoost = new evtedor.battle.skills.UnitBoostHealth();
						break;
					}
					
					
				}
				
				heroBoost.@global = true;
				heroBoost.unitId = "None";
				return evtedor.battle.skills.SkillDef.createFromEffect(heroBoost);
			}
			
			
			case "unit":
			{
				object data1 = haxe.lang.Runtime.getField(perk, "unit", 1302973060, true);
				evtedor.battle.skills.UnitBoost unitBoost = null;
				{
					string unitBoostType = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(data1, "type", 1292432058, true));
					switch (unitBoostType) {
						case "Damage":
						{
							unitBoost = new evtedor.battle.skills.UnitBoostDamage();
							break;
						}
						
						
						case "Heal":
						{
							unitBoost = new evtedor.battle.skills.UnitBoostHeal();
							break;
						}
						
						
						case "Health":
						{
							unitBoost = new evtedor.battle.skills.UnitBoostHealth();
							break;
						}
						
						
					}
					
				}
				
				unitBoost.@global = true;
				// Unit perks name their target unit in the unit field of their own data block.
				unitBoost.unitId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(data1, "unit", 1302973060, true));
				return evtedor.battle.skills.SkillDef.createFromEffect(unitBoost);
			}
			
			
			default:
			{
				return new evtedor.battle.skills.SkillDef(new evtedor.battle.skills.SkillEffectDef[]{});
			}
			
		}
		
	}
	
	
	/// <summary>
	/// Sums the provider's values for the perk types active in the given role and returns them,
	/// keyed by perk id, multiplied by 100 and rounded. Values of 0 or less are dropped. For
	/// example, 0.125 gives 12.5, which Math.round turns into 13, and -1 is left out.
	/// </summary>
	public static haxe.ds.StringMap convertPerks(Context context, evtedor.modules.perks.IPerksProvider provider, string role) {
		object effects = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{} );
		object perkDefs = context.defs._get(new haxe.root.Array(new object[]{"perkTypes"}));
		{
			int i = 0;
			haxe.root.Array perkIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(perkDefs);
			
			while ((i < perkIds.length)) {
				string perkId = global::haxe.lang.Runtime.toString(perkIds.__get(i));
				i = (i + 1);
				// isPerkActive throws on an unknown perk kind, so a single unrecognised perkTypes
				// entry stops the whole conversion.
				if ( ! (global::evtedor.BattleConverter.isPerkActive(context, haxe.root.Reflect.field(((object) (perkDefs) ), ((string) (perkId) )), role))) {
					continue;
				}
				
				// The provider is queried by perk type id. A type that is active for the role but
				// has no positive value produces no entry.
				double value = provider.getValue(perkId);
				if ((value <= 0)) {
					continue;
				}
				
				if (( ! (global::haxe.lang.Runtime.toBool(haxe.root.Reflect.hasField(((object) (effects) ), ((string) (perkId) ))))) ) {
					global::haxe.root.Reflect.setField(((object) (effects) ), ((string) (perkId) ), ((object) (value) ));
				}
				else {
					global::haxe.root.Reflect.setField(((object) (effects) ), ((string) (perkId) ), ((object) (haxe.lang.Runtime.toDouble(haxe.lang.Runtime.plus(haxe.root.Reflect.field(((object) (effects) ), ((string) (perkId) )), ((object) (value) ))))) );
				}
				
			}
			
		}
		
		haxe.ds.StringMap result = new haxe.ds.StringMap();
		{
			int i = 0;
			haxe.root.Array effectIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(effects);
			
			while ((i < effectIds.length)) {
				string perkId = global::haxe.lang.Runtime.toString(effectIds.__get(i));
				i = (i + 1);
				// Each stored sum is multiplied by 100 and rounded, so 0.3 becomes 30.
				result.set(perkId, ((object) (global::haxe.root.Math.round(haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(((object) (effects) ), ((string) (perkId) ))) * 100))));
			}
			
		}
		
		return result;
	}
	
	
	/// <summary>
	/// Decides from the perk kind whether a perk applies to the role. battleBuilding and
	/// battleBuildingsCommon apply to Defense; battleCommon, battleEnergy and unit apply to Attack;
	/// hero perks apply to the role named in their definition. heroPlaceLimit, mineProduce,
	/// resource, traininGroundCapacity, warReward and zoneProduce apply to neither role, and an
	/// unknown kind throws. A battleBuildingsCommon perk marked primaryMap is also turned off when
	/// the current map has a mineLevel field.
	/// </summary>
	public static bool isPerkActive(Context context, object perkTypeDef, string role) {
		bool perkTargetsRole = false;
		switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(((object) (perkTypeDef) )).__get(0)))
		{
			case "battleBuilding":
			{
				perkTargetsRole = (role == "Defense");
				break;
			}
			
			
			case "battleBuildingsCommon":
			{
				perkTargetsRole = (role == "Defense");
				break;
			}
			
			
			case "battleCommon":
			{
				perkTargetsRole = (role == "Attack");
				break;
			}
			
			
			case "battleEnergy":
			{
				perkTargetsRole = (role == "Attack");
				break;
			}
			
			
			case "hero":
			{
				// A hero perk applies only when its battleRole string equals the role exactly.
				perkTargetsRole = (role == global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(perkTypeDef, "hero", 1158363130, true), "battleRole", 1494997198, true)));
				break;
			}
			
			
			case "heroPlaceLimit":
			case "mineProduce":
			case "resource":
			case "traininGroundCapacity":
			{
				perkTargetsRole = false;
				break;
			}
			
			
			case "unit":
			{
				perkTargetsRole = (role == "Attack");
				break;
			}
			
			
			case "warReward":
			case "zoneProduce":
			{
				perkTargetsRole = false;
				break;
			}
			
			
			default:
			{
				throw haxe.lang.HaxeException.wrap("invalid choice");
			}
			
		}
		
		if ( ! (perkTargetsRole)) {
			return false;
		}
		
		bool primaryMap = false;
		if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(((object) (perkTypeDef) )).__get(0)) == "battleBuildingsCommon") {
			object primaryMapObj = haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(perkTypeDef, "battleBuildingsCommon", 83441586, true), "primaryMap", 1995130874, true);
			primaryMap = primaryMapObj != null && haxe.lang.Runtime.toBool(primaryMapObj);
		}
		
		bool onMineMap = false;
		if (primaryMap) {
			object map = haxe.lang.Runtime.getField(context.storage.data, "map", 5442204, true);
			// Only the presence of mineLevel matters, not its value, and a missing map counts as
			// no mineLevel.
			onMineMap = ((map != null) ? haxe.lang.Runtime.getField(map, "mineLevel", 206537201, true) : null) != null;
		}
		
		if (onMineMap) {
			return false;
		}
		
		return true;
	}
	
	
	/// <summary>
	/// Returns the player's energy plus the value of the reserved BattleEnergy perk, multiplied by
	/// 100 and truncated: 12 plus 0.5 gives 1250. Missing player energy throws.
	/// </summary>
	public static int convertEnergyState(Context context, evtedor.modules.perks.IPerksProvider perkProvider) {
		object self = haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
		object player = (self != null) ? haxe.lang.Runtime.getField(self, "player", 934865761, true) : null;
		object energyObj = ((player != null)) ? (((object) (haxe.lang.Runtime.getField_f(player, "energy", 2067310792, true))) ) : (((object) (null) ));
		double energy = 0.0D;
		if ((energyObj != null)) {
			energy = ((double) (haxe.lang.Runtime.toDouble(energyObj)) );
		}
		else {
			throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:1178: characters 28-74)");
		}
		
		// The perk id comes from the reserved BattleEnergy effect id, not from the perkTypes
		// table.
		energy = energy + perkProvider.getValue(evtedor._ReservedPerkEffectId.ReservedPerkEffectId_Impl_.toPerkEffectId("BattleEnergy"));
		return ((int) (energy * 100) );
	}
	
	
	/// <summary>
	/// Converts each hero ability effect definition into a HeroAbilityEffect keyed by effect id,
	/// choosing the variant by the effect's first key. Chances and percentages are multiplied by
	/// 100 and truncated, so 0.2 gives 20. Durations and counts are truncated without scaling, and
	/// ranges use the 8/100 integer scaling. boostAttack and boostHealth are left out of the map,
	/// and an unlisted kind throws.
	/// </summary>
	public static haxe.ds.StringMap convertHeroAbilityEffects(object defs) {
		haxe.ds.StringMap res = new haxe.ds.StringMap();
		{
			int i = 0;
			haxe.root.Array effectIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(defs);
			
			while ((i < effectIds.length)) {
				string effectId = global::haxe.lang.Runtime.toString(effectIds.__get(i));
				i = (i + 1);
				object effectDef = haxe.lang.Runtime.getField(haxe.root.Reflect.field(((object) (defs) ), ((string) (effectId) )), "effect", 1621318289, true);
				evtedor.battle.HeroAbilityEffect def = null;
				{
					string effectType = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(((object) (effectDef) )).__get(0));
					switch (effectType) {
						case "armor":
						{
							// armor is a bare number, multiplied by 100 and truncated, so 0.3
							// gives 30.
							def = evtedor.battle.HeroAbilityEffect.Armor((int) (haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(effectDef, "armor", 629911167, true)) * 100.0D));
							break;
						}
						
						
						case "berserk":
						{
							object berserk = haxe.lang.Runtime.getField(effectDef, "berserk", 1027709338, true);
							// duration and maxStack are truncated without scaling, while chance,
							// attackSpeedAddPercent and damageAddPercent are scaled by 100.
							def = evtedor.battle.HeroAbilityEffect.Berserk(new evtedor.battle.BerserkStats((int) (haxe.lang.Runtime.getField_f(berserk, "chance", 930254324, true) * 100.0D), (int) haxe.lang.Runtime.getField_f(berserk, "duration", 344854356, true), (int) (haxe.lang.Runtime.getField_f(berserk, "attackSpeedAddPercent", 2073775651, true) * 100.0D), (int) (haxe.lang.Runtime.getField_f(berserk, "damageAddPercent", 918481907, true) * 100.0D), (int) haxe.lang.Runtime.getField_f(berserk, "maxStack", 774420996, true)));
							break;
						}
						
						
						case "boostArtillery":
						{
							object artillery = haxe.lang.Runtime.getField(effectDef, "boostArtillery", 509952739, true);
							// The artillery range is multiplied by 8 and integer-divided by 100,
							// so 1000 becomes 80.
							def = evtedor.battle.HeroAbilityEffect.BoostArtillery(new evtedor.battle.actions.ArtilleryBoostStats((int) (haxe.lang.Runtime.getField_f(artillery, "percent", 2027596485, true) * 100.0D), (int) haxe.lang.Runtime.getField_f(artillery, "duration", 344854356, true), ((int) haxe.lang.Runtime.getField_f(artillery, "range", 1679795645, true)) * 8 / 100));
							break;
						}
						
						
						case "boostAttack":
						{
							// continue moves on to the next effect id, so no entry is stored.
							// convertHeroAbilityEffectsState sums these two kinds per hero.
							continue;
						}
						
						
						case "boostFreeze":
						{
							def = evtedor.battle.HeroAbilityEffect.BoostFreeze((int) (haxe.lang.Runtime.getField_f(haxe.lang.Runtime.getField(effectDef, "boostFreeze", 423076314, true), "damageAddPercent", 918481907, true) * 100.0D));
							break;
						}
						
						
						case "boostHealth":
						{
							continue;
						}
						
						
						case "boostMedkit":
						{
							def = evtedor.battle.HeroAbilityEffect.BoostMedkit((int) (haxe.lang.Runtime.getField_f(haxe.lang.Runtime.getField(effectDef, "boostMedkit", 1759307277, true), "armorPercent", 1637384710, true) * 100.0D));
							break;
						}
						
						
						case "boostParatroops":
						{
							object paratroops = haxe.lang.Runtime.getField(effectDef, "boostParatroops", 727050372, true);
							object slow = haxe.lang.Runtime.getField(paratroops, "damageAttackSlow", 1557569336, true);
							// The paratroops variant carries a nested damageAttackSlow block,
							// converted the same way as the standalone damageAttackSlow case
							// below.
							def = evtedor.battle.HeroAbilityEffect.BoostParatroops((int) (haxe.lang.Runtime.getField_f(paratroops, "healthBonusPercent", 1457716386, true) * 100.0D), new evtedor.battle.DamageAttackSlowStats((int) (haxe.lang.Runtime.getField_f(slow, "chance", 930254324, true) * 100.0D), (int) (haxe.lang.Runtime.getField_f(slow, "percent", 2027596485, true) * 100.0D), (int) haxe.lang.Runtime.getField_f(slow, "duration", 344854356, true), haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(slow, "stackable", 1619859682, true))));
							break;
						}
						
						
						case "buildingActionArmor":
						{
							def = evtedor.battle.HeroAbilityEffect.BuildingActionArmor((int) (haxe.lang.Runtime.getField_f(haxe.lang.Runtime.getField(effectDef, "buildingActionArmor", 1765822677, true), "percent", 2027596485, true) * 100.0D));
							break;
						}
						
						
						case "buildingAttackBoost":
						{
							object attackBoost = haxe.lang.Runtime.getField(effectDef, "buildingAttackBoost", 1341622311, true);
							def = evtedor.battle.HeroAbilityEffect.BuildingAttackBoost(new evtedor.battle.BuildingAttackBoostStats((int) (haxe.lang.Runtime.getField_f(attackBoost, "percent", 2027596485, true) * 100.0D), (int) haxe.lang.Runtime.getField_f(attackBoost, "maxStack", 774420996, true)));
							break;
						}
						
						
						case "buildingHitHeal":
						{
							def = evtedor.battle.HeroAbilityEffect.BuildingHitHeal((int) (haxe.lang.Runtime.getField_f(haxe.lang.Runtime.getField(effectDef, "buildingHitHeal", 1586887943, true), "percent", 2027596485, true) * 100.0D));
							break;
						}
						
						
						case "buildingShield":
						{
							def = evtedor.battle.HeroAbilityEffect.BuildingShield((int) haxe.lang.Runtime.getField_f(haxe.lang.Runtime.getField(effectDef, "buildingShield", 76997117, true), "duration", 344854356, true));
							break;
						}
						
						
						case "crit":
						{
							object crit = haxe.lang.Runtime.getField(effectDef, "crit", 1103559770, true);
							def = evtedor.battle.HeroAbilityEffect.Crit(new evtedor.battle.CritStats((int) (haxe.lang.Runtime.getField_f(crit, "chance", 930254324, true) * 100.0D), (int) (haxe.lang.Runtime.getField_f(crit, "percent", 2027596485, true) * 100.0D)));
							break;
						}
						
						
						case "damageAttackSlow":
						{
							object attackSlow = haxe.lang.Runtime.getField(effectDef, "damageAttackSlow", 1557569336, true);
							def = evtedor.battle.HeroAbilityEffect.DamageAttackSlow(new evtedor.battle.DamageAttackSlowStats((int) (haxe.lang.Runtime.getField_f(attackSlow, "chance", 930254324, true) * 100.0D), (int) (haxe.lang.Runtime.getField_f(attackSlow, "percent", 2027596485, true) * 100.0D), (int) haxe.lang.Runtime.getField_f(attackSlow, "duration", 344854356, true), haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(attackSlow, "stackable", 1619859682, true))));
							break;
						}
						
						
						case "damageMissChance":
						{
							object missChance = haxe.lang.Runtime.getField(effectDef, "damageMissChance", 115855199, true);
							def = evtedor.battle.HeroAbilityEffect.DamageMissChance(new evtedor.battle.DamageMissChanceStats((int) (haxe.lang.Runtime.getField_f(missChance, "chance", 930254324, true) * 100.0D), (int) (haxe.lang.Runtime.getField_f(missChance, "percent", 2027596485, true) * 100.0D), (int) haxe.lang.Runtime.getField_f(missChance, "duration", 344854356, true)));
							break;
						}
						
						
						case "damageStun":
						{
							object stun = haxe.lang.Runtime.getField(effectDef, "damageStun", 874255689, true);
							def = evtedor.battle.HeroAbilityEffect.DamageStun(new evtedor.battle.DamageStunStats((int) (haxe.lang.Runtime.getField_f(stun, "chance", 930254324, true) * 100.0D), (int) haxe.lang.Runtime.getField_f(stun, "duration", 344854356, true)));
							break;
						}
						
						
						case "evasion":
						{
							object evasion = haxe.lang.Runtime.getField(effectDef, "evasion", 1011239429, true);
							def = evtedor.battle.HeroAbilityEffect.Evasion(new evtedor.battle.EvasionStats((int) (haxe.lang.Runtime.getField_f(evasion, "chance", 930254324, true) * 100.0D), (int) (haxe.lang.Runtime.getField_f(evasion, "percent", 2027596485, true) * 100.0D)));
							break;
						}
						
						
						case "hitHeal":
						{
							def = evtedor.battle.HeroAbilityEffect.HitHeal((int) (haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(effectDef, "hitHeal", 1519436059, true)) * 100.0D));
							break;
						}
						
						
						case "militia":
						{
							object militia = haxe.lang.Runtime.getField(effectDef, "militia", 623043091, true);
							// healthTreshold is scaled by 100, while unitId, unitLevel and
							// unitCount are passed as they are. convertUnitDefs builds the
							// matching militia unit at that unitLevel.
							def = evtedor.battle.HeroAbilityEffect.Militia(new evtedor.battle.MilitiaStats((int) (haxe.lang.Runtime.getField_f(militia, "healthTreshold", 1574529383, true) * 100.0D), haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(militia, "unitId", 1670689663, true)), (int) haxe.lang.Runtime.getField_f(militia, "unitLevel", 1900420192, true), (int) haxe.lang.Runtime.getField_f(militia, "unitCount", 1229343659, true)));
							break;
						}
						
						
						case "reflectDamage":
						{
							object reflect = haxe.lang.Runtime.getField(effectDef, "reflectDamage", 2050675852, true);
							def = evtedor.battle.HeroAbilityEffect.ReflectDamage(new evtedor.battle.ReflectDamageStats((int) (haxe.lang.Runtime.getField_f(reflect, "chance", 930254324, true) * 100.0D), (int) (haxe.lang.Runtime.getField_f(reflect, "percent", 2027596485, true) * 100.0D)));
							break;
						}
						
						
						case "resurrection":
						{
							object resurrection = haxe.lang.Runtime.getField(effectDef, "resurrection", 360798471, true);
							def = evtedor.battle.HeroAbilityEffect.Resurrection((int) (haxe.lang.Runtime.getField_f(resurrection, "selfHealPercent", 1270971985, true) * 100.0D), (int) (haxe.lang.Runtime.getField_f(resurrection, "otherHealPercent", 861708685, true) * 100.0D));
							break;
						}
						
						
						case "splash":
						{
							object splash = haxe.lang.Runtime.getField(effectDef, "splash", 1066959207, true);
							// chance and percent are scaled by 100, and range is scaled by 8/100,
							// so 300 becomes 24.
							def = evtedor.battle.HeroAbilityEffect.Splash(new evtedor.battle.SplashStats((int) (haxe.lang.Runtime.getField_f(splash, "chance", 930254324, true) * 100.0D), ((int) haxe.lang.Runtime.getField_f(splash, "range", 1679795645, true)) * 8 / 100, (int) (haxe.lang.Runtime.getField_f(splash, "percent", 2027596485, true) * 100.0D)));
							break;
						}
						
						
						default:
						{
							throw haxe.lang.HaxeException.wrap("invalid choice");
						}
						
					}
					
				}
				
				// def is set whenever this line runs, because every case assigns it, continues or
				// throws.
				res.set(effectId, ((object) (def) ));
			}
			
		}
		
		return res;
	}
	
	
}

}
