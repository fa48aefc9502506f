/*
 * Answers queries about NPC chain events by joining the player's records under storage.data.self
 * with definitions fetched by path from defStorage. Most queries start with getEvent, which looks
 * up the record under self.npcChains by id. getChainDefFromEvent then finds the event's current
 * stage and loads the chain of cells that stage names. The stage comes from the levels table, or
 * else from stored progress clamped to the stage count. Cell queries compare the record's
 * completedCells with each cell's unlocks list, and battle checks filter units, actions and heroes
 * through the first restriction def of the current difficulty. Recovery-pack and time queries
 * combine the record's consumables with the event def's recoveryOptions and a stored tzOffset.
 */
using haxe.root;
using System;

namespace evtedor.modules.npcChains
{
	/// <summary>
	/// Holds the four dependencies and exposes every query as a virtual method, so a subclass can
	/// replace any single rule without touching the others.
	/// </summary>
	public class NpcChainQueries : global::haxe.lang.HxObject
	{
		/// <summary>
		/// Builds an instance without setting any dependency. The other constructor chains to this
		/// one and then assigns the fields.
		/// </summary>
		public NpcChainQueries(global::haxe.lang.EmptyObject empty) : base(empty)
		{
		}
		
		/// <summary>
		/// Main constructor. It hands all four dependencies to the static initializer below, so
		/// every query can use them from the first call.
		/// </summary>
		public NpcChainQueries(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defStorage, global::evtedor.modules.player.CurrentLevelProvider playerLevelProvider, global::evtedor.modules.TimeZoneModule timeZone) : this(default(global::haxe.lang.EmptyObject))
		{
			global::evtedor.modules.npcChains.NpcChainQueries.__hx_ctor_evtedor_modules_npcChains_NpcChainQueries(this, storage, defStorage, playerLevelProvider, timeZone);
		}
		
		
		/// <summary>
		/// Stores the four dependencies without checking them. A null argument only fails later,
		/// when a query first reads through that field.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_npcChains_NpcChainQueries(global::evtedor.modules.npcChains.NpcChainQueries __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defStorage, global::evtedor.modules.player.CurrentLevelProvider playerLevelProvider, global::evtedor.modules.TimeZoneModule timeZone)
		{
			__hx_this.storage = storage;
			__hx_this.defStorage = defStorage;
			__hx_this.playerLevelProvider = playerLevelProvider;
			__hx_this.timeZone = timeZone;
		}
		
		
		/// <summary>
		/// Player data. Queries read it through data.self: npcChains records, npcChainScores,
		/// heroes, squads, npcChainEventStageProgressRecords and tzOffset.
		/// </summary>
		public global::evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Definition store, read through _get with a path array such as ["npcChains", "events",
		/// id] or ["units", unitId].
		/// </summary>
		public global::evtedor.core.DefStorage defStorage;
		
		/// <summary>
		/// Supplies the current player level for entry checks, and the stage level when a record
		/// has no playerLevelAtSpawn.
		/// </summary>
		public global::evtedor.modules.player.CurrentLevelProvider playerLevelProvider;
		
		/// <summary>
		/// Only its own storage is read here, for tzOffset in getNextDayStart.
		/// getExplicitChainStartTime reads tzOffset from the main storage instead.
		/// </summary>
		public global::evtedor.modules.TimeZoneModule timeZone;
		
		/// <summary>
		/// Returns the cell the player should play next, or null. With progress, it is the first
		/// cell unlocked by the most recently completed cell. Without progress, it is the first
		/// startpoint in the chain def's key order.
		/// </summary>
		public virtual string getCurrentCellId(string defId)
		{
			object event1 = this.getEvent(defId);
			object chainDef = this.getChainDefFromEvent(event1);
			string cellId = null;
			// completedCells is treated as ordered, with its last entry taken as the latest
			// completion.
			if (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(event1, "completedCells", (int) (1701356294), true)) ).length > 0)
			{
				// For completedCells ["a", "b"], the chain def entry for "b" is read and its
				// unlocks array becomes the candidate list.
				global::haxe.root.Array candidates = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(chainDef, global::haxe.lang.Runtime.toString(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(event1, "completedCells", (int) (1701356294), true)) ).__get(((int) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(event1, "completedCells", (int) (1701356294), true)) ).length - 1) )))), "unlocks", (int) (1971439919), true)) );
				// A completed cell that unlocks nothing leaves cellId null. This is how the end of
				// a branch is reported.
				if (candidates.length > 0)
				{
					cellId = global::haxe.lang.Runtime.toString(candidates.__get(0));
				}
				
				
			}
			else
			{
				int _g = 0;
				// Key order from orderedKeys decides which startpoint wins when the chain has
				// several.
				global::haxe.root.Array<object> _g1 = global::haxe.root.@_DynamicObject.DynamicObject_Impl_.orderedKeys(chainDef);
				while (_g < _g1.length)
				{
					string cellId2 = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					_g = _g + 1;
					// isCellAStartpoint reloads the event and the chain def on every pass, so the
					// loop costs one full lookup per key.
					if (global::haxe.lang.Runtime.eq(this.isCellAStartpoint(defId, cellId2), false))
					{
						continue;
					}
					
					cellId = cellId2;
					break;
				}
				
				
			}
			
			// Null means either nothing follows the last completed cell, or no key in a fresh
			// chain qualified as a startpoint.
			return cellId;
		}
		
		
		/// <summary>
		/// A cell counts as a startpoint when no cell in the current chain def lists it in its
		/// unlocks. An id that is not in the chain at all therefore also returns true.
		/// </summary>
		public virtual bool isCellAStartpoint(string defId, string targetCellId)
		{
			object chainDef = this.getChainDefFromEvent(this.getEvent(defId));
			int _g = 0;
			global::haxe.root.Array<object> _g1 = global::haxe.root.@_DynamicObject.DynamicObject_Impl_.orderedKeys(chainDef);
			while (_g < _g1.length)
			{
				string cellKey = global::haxe.lang.Runtime.toString(_g1.__get(_g));
				_g = _g + 1;
				// One hit in any cell's unlocks is enough to disqualify the target, so the scan
				// stops at the first match.
				if (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(chainDef, cellKey), "unlocks", (int) (1971439919), true)) ).indexOf(targetCellId, default(object)) > - 1)
				{
					return false;
				}
				
			}
			
			// Reached only after every cell's unlocks list has been searched without finding the
			// target.
			return true;
		}
		
		
		/// <summary>
		/// Finds the first squad in any recorded chain whose heroId equals the argument. It returns
		/// an object with chainDefId, squadId, eventStarted and eventCompleted.
		/// </summary>
		public virtual object getHeroStatus(int heroId)
		{
			global::evtedor.modules.npcChains.NpcChainQueries _gthis = this;
			// Starts with chainDefId and squadId null and both flags false. This is the result
			// returned when the hero is in no squad.
			object result = new global::haxe.lang.DynamicObject(new int[]{(int) (786123839), (int) (1164976199), (int) (1476257297), (int) (2059653429)}, new object[]{default(object), false, false, default(object)}, new int[]{}, new double[]{});
			// If self or self.npcChains is missing, the loops are skipped and the default result
			// is returned.
			object npcChainsMap = global::haxe.lang.Runtime.getField(this.storage.data, "self", (int) (1280347020), true);
			object @object = npcChainsMap != null?global::haxe.lang.Runtime.getField(npcChainsMap, "npcChains", (int) (714946835), true):default(object);
			if (@object != default(object))
			{
				int _g = 0;
				global::haxe.root.Array<object> _g1 = global::haxe.root.@Reflect.fields(@object);
				while (_g < _g1.length)
				{
					string npcChainId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					_g = _g + 1;
					// Each chain id is resolved through getEvent to reach that record's squads
					// map.
					object event1 = global::haxe.lang.Runtime.getField(_gthis.getEvent(npcChainId), "squads", (int) (1492251769), true);
					int _g2 = 0;
					global::haxe.root.Array<object> _g3 = global::haxe.root.@Reflect.fields(event1);
					while (_g2 < _g3.length)
					{
						string squadId = global::haxe.lang.Runtime.toString(_g3.__get(_g2));
						_g2 = _g2 + 1;
						object heroObj = global::haxe.lang.Runtime.getField(global::haxe.root.@Reflect.field(event1, squadId), "heroId", (int) (138734197), true);
						// A squad without a heroId compares as -1, so an argument of -1 matches
						// the first squad that has no hero.
						if (((heroObj != null?((int) (global::haxe.lang.Runtime.toInt(heroObj)) ):- 1)) == heroId)
						{
							global::haxe.lang.Runtime.setField(result, "chainDefId", 786123839, ((object) (npcChainId) ));
							// Squad keys are strings in the record and are returned as parsed
							// integers.
							global::haxe.lang.Runtime.setField(result, "squadId", 2059653429, global::haxe.root.Std.parseInt(squadId));
							global::haxe.lang.Runtime.setField(result, "eventStarted", 1164976199, _gthis.isEventStarted(npcChainId));
							global::haxe.lang.Runtime.setField(result, "eventCompleted", 1476257297, _gthis.allCellsCompleted(npcChainId));
							break;
						}
						
					}
					
					// squadId being set marks a match, so the outer loop stops after the chain
					// that held the hero.
					if (global::haxe.lang.Runtime.getField(result, "squadId", (int) (2059653429), true) != null)
					{
						break;
					}
					
				}
				
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Reads endTime from the record. Unlike getEventEndTime, it throws through getEvent when
		/// the id has no record instead of returning -1.
		/// </summary>
		public virtual double getChainEndTime(string eventId)
		{
			return global::haxe.lang.Runtime.getField_f(this.getEvent(eventId), "endTime", (int) (790726024), true);
		}
		
		
		/// <summary>
		/// Counts the fields of the chain def for the current stage, with one field per cell.
		/// </summary>
		public virtual int getTotalCellsCountInNpcChain(string defId)
		{
			return ((int) (global::haxe.root.Reflect.fields(this.getChainDefFromEvent(this.getEvent(defId))).length) );
		}
		
		
		/// <summary>
		/// Checks membership in the record's completedCells and does not consult the chain def.
		/// </summary>
		public virtual bool isCellComplete(string defId, string cell)
		{
			return ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(this.getEvent(defId), "completedCells", (int) (1701356294), true)) ).indexOf(cell, default(object)) > - 1;
		}
		
		
		/// <summary>
		/// A cell is available when any completed cell unlocks it, or when it is a startpoint. A
		/// cell that is already completed is still reported available if either holds.
		/// </summary>
		public virtual bool isCellAvailable(string defId, string cell)
		{
			object @event = this.getEvent(defId);
			object chainDef = this.getChainDefFromEvent(@event);
			int _g = 0;
			global::haxe.root.Array relatedCells = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(@event, "completedCells", (int) (1701356294), true)) );
			while (_g < relatedCells.length)
			{
				string key = global::haxe.lang.Runtime.toString(relatedCells.__get(_g));
				_g = _g + 1;
				// Looks up each completed cell in the current chain def. If the stage changes,
				// completed ids are checked against the new chain.
				if (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(chainDef, key), "unlocks", (int) (1971439919), true)) ).indexOf(cell, default(object)) > - 1)
				{
					return true;
				}
				
			}
			
			// Falls back to the startpoint test, so a chain with no completions offers exactly its
			// startpoints.
			return this.isCellAStartpoint(defId, cell);
		}
		
		
		/// <summary>
		/// Any state other than 0 counts as started, including 3 and 4, which other methods test
		/// for.
		/// </summary>
		public virtual bool isEventStarted(string defId)
		{
			return global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField_f(this.getEvent(defId), "state", (int) (67859985), true), 0) == false;
		}
		
		
		/// <summary>
		/// True only when the record's numeric state equals 3.
		/// </summary>
		public virtual bool isEventLocked(string defId)
		{
			return global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField_f(this.getEvent(defId), "state", (int) (67859985), true), 3);
		}
		
		
		/// <summary>
		/// Counts squads in the event record that have both a heroId and units with count above 0.
		/// It compares that count with the number of fields in self.squads.
		/// </summary>
		public virtual bool allSquadsIsReady(string defId)
		{
			object squads = global::haxe.lang.Runtime.getField(this.getEvent(defId), "squads", (int) (1492251769), true);
			int filledSquadsCount = 0;
			object npcChainSquads = global::haxe.lang.Runtime.getField(this.storage.data, "self", (int) (1280347020), true);
			// self.squads is read from player data, not from the event record. If it is missing,
			// the method throws before any squad is counted.
			object npcChainSquadsStruct = npcChainSquads != null?global::haxe.lang.Runtime.getField(npcChainSquads, "squads", (int) (1492251769), true):default(object);
			object npcChainsSquadsMap = default(object);
			if (npcChainSquadsStruct != default(object))
			{
				npcChainsSquadsMap = npcChainSquadsStruct;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:111: characters 28-59)");
			}
			
			int _g = 0;
			global::haxe.root.Array<object> _g1 = global::haxe.root.@_DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
			while (_g < _g1.length)
			{
				string squadId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
				_g = _g + 1;
				bool squadNotEmpty = false;
				// A squad with no units object is never counted, whatever its hero.
				if (global::haxe.lang.Runtime.getField(global::haxe.root.@Reflect.field(squads, squadId), "units", (int) (652700015), true) != default(object))
				{
					object squadObject = global::haxe.lang.Runtime.getField(global::haxe.root.@Reflect.field(squads, squadId), "units", (int) (652700015), true);
					if (squadObject != default(object))
					{
						squadNotEmpty = ((int) (global::haxe.lang.Runtime.getField_f(squadObject, "count", (int) (1248019663), true)) ) > 0;
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:115: characters 13-41)");
					}
					
				}
				else
				{
					squadNotEmpty = false;
				}
				
				// Both conditions are needed. For example, a squad with units.count 3 and no
				// heroId adds nothing.
				if (( squadNotEmpty ) && global::haxe.lang.Runtime.getField(global::haxe.root.@Reflect.field(squads, squadId), "heroId", (int) (138734197), true) != default(object))
				{
					(filledSquadsCount)++;
				}
				
			}
			
			// With 2 filled squads and 2 fields in self.squads, the result is true. An empty
			// self.squads makes the result true even when nothing is filled.
			return filledSquadsCount >= global::haxe.root.Reflect.fields(npcChainsSquadsMap).length;
		}
		
		
		/// <summary>
		/// Builds a quest id of the form chainsSetId_type_eventId from the event def. For
		/// chainsSetId "setA", a type with a regular field and id "ev1", it returns
		/// "setA_regular_ev1".
		/// </summary>
		public virtual string getNpcChainQuestId(string chainEventId)
		{
			object eventDef = this.defStorage._get(new global::haxe.root.Array<object>(new object[]{"npcChains", "events", chainEventId}));
			if (eventDef == default(object))
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:121: characters 19-72)");
			}
			
			string indexSetChainsSetId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(eventDef, "chainsSetId", (int) (1041121899), true));
			// If chainsSetId converts to null, "none" is used instead, giving for example
			// "none_explicit_ev1".
			string setChainsSetId = indexSetChainsSetId != default(string)?indexSetChainsSetId:"none";
			string characterPart = global::System.String.Empty;
			{
				// The type def is an object whose first field name picks the variant. Only
				// "explicit" and "regular" are accepted, and any other name throws.
				string _g = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(eventDef, "type", (int) (1292432058), true)).__get(0));
				switch (_g)
				{
					case "explicit":
					{
						characterPart = "explicit";
						break;
					}
					
					
					case "regular":
					{
						characterPart = "regular";
						break;
					}
					
					
					default:
					{
						throw global::haxe.lang.HaxeException.wrap("invalid choice");
					}
					
				}
				
			}
			
			// Parts are joined with underscores in set, type, id order.
			return global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.toString(setChainsSetId), "_"), characterPart), "_"), chainEventId);
		}
		
		
		/// <summary>
		/// Returns the first reason the event cannot start: "level", "lockedSetElement", "heroes"
		/// or "units". It returns "none" when every check passes. The order of checks decides which
		/// reason is reported when several apply.
		/// </summary>
		public virtual string canStartEvent(string defId)
		{
			// The level check runs first, so a low-level player gets "level" even if the squads
			// are also incomplete.
			if (global::haxe.lang.Runtime.eq(this.canEnterEvent(defId), false))
			{
				return "level";
			}
			
			// State 4 blocks the start before squads are examined. getEvent is called again here
			// and for the squads.
			if (global::haxe.lang.Runtime.eq(global::haxe.lang.Runtime.getField_f(this.getEvent(defId), "state", (int) (67859985), true), 4))
			{
				return "lockedSetElement";
			}
			
			object squads = global::haxe.lang.Runtime.getField(this.getEvent(defId), "squads", (int) (1492251769), true);
			global::evtedor.modules.npcChains.heroRestrictions.HeroValidator valid = this.getHeroValidator(defId);
			int _g = 0;
			// Squads are checked in orderedKeys order, and the first bad squad ends the scan. An
			// event with no squads passes straight to "none".
			global::haxe.root.Array<object> _g1 = global::haxe.root.@_DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
			while (_g < _g1.length)
			{
				string squadId = global::haxe.lang.Runtime.toString(_g1.__get(_g++));
				object squad = global::haxe.root.@Reflect.field(squads, squadId);
				bool wrongHero = false;
				// The hero id is converted to a string before validation, because HeroValidator
				// takes string ids.
				if (global::haxe.lang.Runtime.getField(squad, "heroId", (int) (138734197), true) != default(object))
				{
					object heroObjID = global::haxe.lang.Runtime.getField(squad, "heroId", (int) (138734197), true);
					int heroId = 0;
					if (heroObjID != default(object))
					{
						heroId = ((int) (global::haxe.lang.Runtime.toInt(heroObjID)) );
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:140: characters 72-91)");
					}
					
					wrongHero = valid.isHeroAllowed(global::haxe.root.Std.@string(((int) (heroId) ))) == false;
				}
				else
				{
					// A squad with no hero is rejected the same way as a disallowed hero.
					wrongHero = true;
				}
				
				if (wrongHero)
				{
					return "heroes";
				}
				
				// A missing units object fails before the allowed-unit check, so an empty squad
				// reports "units".
				if (global::haxe.lang.Runtime.getField(squad, "units", (int) (652700015), true) == default(object))
				{
					return "units";
				}
				
				object unitObj = global::haxe.lang.Runtime.getField(squad, "units", (int) (652700015), true);
				if (unitObj == default(object))
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:144: characters 36-54)");
				}
				
				// canUseUnit rebuilds the allowed-unit list on every call, so this runs once per
				// squad.
				if (global::haxe.lang.Runtime.eq(this.canUseUnit(defId, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(unitObj, "defId", (int) (1461859584), true))), false))
				{
					return "units";
				}
				
			}
			
			// Every squad has an allowed hero and an allowed unit type.
			return "none";
		}
		
		
		/// <summary>
		/// Takes a hero record from self.heroes. It reports the hero as locked while the chain
		/// named by its npcChainId still has uncompleted cells.
		/// </summary>
		public virtual bool isHeroLockedInternal(object hero)
		{
			// A hero without npcChainId belongs to no chain and is never locked.
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "npcChainId", (int) (519344987), true)) == default(object))
			{
				return false;
			}
			
			string npcChainId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "npcChainId", (int) (519344987), true));
			if (npcChainId == default(object))
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:153: characters 31-53)");
			}
			
			// allCellsCompleted goes through getEvent, so an npcChainId with no record throws
			// instead of returning a value.
			if (this.allCellsCompleted(npcChainId))
			{
				return false;
			}
			
			return true;
		}
		
		
		/// <summary>
		/// Looks up the hero by id in self.heroes and throws if self, heroes or that hero is
		/// missing. It then applies isHeroLockedInternal.
		/// </summary>
		public virtual bool isHeroLocked(string heroId)
		{
			object npcChainHeroesMap = global::haxe.lang.Runtime.getField(this.storage.data, "self", (int) (1280347020), true);
			object npcChainHeroesStruct = npcChainHeroesMap != null?global::haxe.lang.Runtime.getField(npcChainHeroesMap, "heroes", (int) (138740456), true):default(object);
			// The hero id is used directly as a field name in the heroes map.
			object npcChainsHeroesMap = npcChainHeroesStruct != default(object)?global::haxe.root.Reflect.field(npcChainHeroesStruct, heroId):default(object);
			object hero = default(object);
			if (npcChainsHeroesMap != default(object))
			{
				hero = npcChainsHeroesMap;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:159: characters 20-59)");
			}
			
			return this.isHeroLockedInternal(hero);
		}
		
		
		/// <summary>
		/// Compares the provider's current level with the record's minPlayerLevel. Equal levels
		/// pass, so level 10 enters an event with minimum 10.
		/// </summary>
		public virtual bool canEnterEvent(string defId)
		{
			int playerLevel = this.playerLevelProvider.getCurrentLevel();
			return playerLevel >= ((int) (global::haxe.lang.Runtime.getField_f(this.getEvent(defId), "minPlayerLevel", (int) (494233073), true)) );
		}
		
		
		/// <summary>
		/// Returns the same minPlayerLevel that canEnterEvent compares against, truncated to int.
		/// </summary>
		public virtual int getRequiredLevel(string defId)
		{
			return ((int) (global::haxe.lang.Runtime.getField_f(this.getEvent(defId), "minPlayerLevel", (int) (494233073), true)) );
		}
		
		
		/// <summary>
		/// Counts entries in completedCells, including any duplicates.
		/// </summary>
		public virtual int getCompletedCellsCountInNpcChain(string defId)
		{
			return ((int) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(this.getEvent(defId), "completedCells", (int) (1701356294), true)) ).length) );
		}
		
		
		/// <summary>
		/// Completion is judged by count, not by identity. The chain is complete when
		/// completedCells has at least as many entries as the current chain def has keys.
		/// </summary>
		public virtual bool allCellsCompleted(string defId)
		{
			object npcChainRecord = this.getEvent(defId);
			object chainDef = this.getChainDefFromEvent(npcChainRecord);
			// For a 5-cell chain, 5 entries give true and 4 give false. The check does not confirm
			// that the entries name cells of this chain.
			return ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(npcChainRecord, "completedCells", (int) (1701356294), true)) ).length >= global::haxe.root.@_DynamicObject.DynamicObject_Impl_.orderedKeys(chainDef).length;
		}
		
		
		/// <summary>
		/// Chooses the stage index. The levels table in the event def wins whenever it exists.
		/// Otherwise the stored progress value is used, clamped so it cannot exceed the last stage.
		/// </summary>
		public virtual int getCurrentStageIndex(string eventDefId)
		{
			int indexFromEvent = 0;
			// tryGetStageIndexFromLevels returns -1 only when the def has no levels field. Any
			// event with a levels table therefore never reaches the stored progress below.
			int levelsIdx = this.tryGetStageIndexFromLevels(eventDefId);
			if (( levelsIdx != -1 ))
			{
				return ((int) (levelsIdx) );
			}
			
			// A missing self or progress map leaves the index at 0.
			object npcChainsStageProgressRecordsObj = global::haxe.lang.Runtime.getField(this.storage.data, "self", (int) (1280347020), true);
			object npcChainsStageProgressRecordsStruct = npcChainsStageProgressRecordsObj != null?global::haxe.lang.Runtime.getField(npcChainsStageProgressRecordsObj, "npcChainEventStageProgressRecords", (int) (889925937), true):default(object);
			if (npcChainsStageProgressRecordsStruct != default(object))
			{
				object npcChainsStageProgressRecords = npcChainsStageProgressRecordsStruct;
				if (global::haxe.root.Reflect.hasField(npcChainsStageProgressRecords, eventDefId))
				{
					// The stored progress is keyed by event def id, and a missing key also leaves
					// 0.
					indexFromEvent = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(npcChainsStageProgressRecords, eventDefId));
				}
				
			}
			
			global::haxe.root.Array<object> stageDefs = ((global::haxe.root.Array<object>) (this.defStorage._get(new global::haxe.root.Array<object>(new object[]{"npcChains", "events", eventDefId, "stages"}))) );
			if (stageDefs == default(global::haxe.root.Array<object>))
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:195: characters 22-80)");
			}
			
			// Only the upper end is clamped. With 3 stages, a stored 5 becomes 2 while a stored 1
			// stays 1.
			if (indexFromEvent < stageDefs.length - 1)
			{
				return indexFromEvent;
			}
			
			// Also covers a progress value equal to the last index, which returns that same index.
			return ((int) ((stageDefs.length - 1)) );
		}
		
		
		/// <summary>
		/// Maps a player level to a stage index through the event def's levels table. Keys are
		/// level thresholds as strings and values are stage indices. It returns -1 when the def has
		/// no table and 0 when no threshold is reached.
		/// </summary>
		public virtual int tryGetStageIndexFromLevels(string eventDefId)
		{
			object npcChainDef = this.defStorage._get(new global::haxe.root.Array<object>(new object[]{"npcChains", "events", eventDefId}));
			if (npcChainDef == default(object))
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:200: characters 19-70)");
			}
			
			int npcChainLVL = 0;
			object npcChainsRecordsObj = global::haxe.lang.Runtime.getField(this.storage.data, "self", (int) (1280347020), true);
			object npcChainsRecordsRecordMap = npcChainsRecordsObj != null?global::haxe.lang.Runtime.getField(npcChainsRecordsObj, "npcChains", (int) (714946835), true):default(object);
			object npcChainRecord = npcChainsRecordsRecordMap != default(object)?global::haxe.root.Reflect.field(npcChainsRecordsRecordMap, eventDefId):default(object);
			// The level saved at spawn takes priority, so the stage stays fixed for a spawned
			// chain even after the player levels up.
			if ((npcChainRecord != default(object)?global::haxe.lang.Runtime.getField(npcChainRecord, "playerLevelAtSpawn", (int) (1798879269), true):default(object)) != default(object))
			{
				object spawnTimeObj = global::haxe.lang.Runtime.getField(this.storage.data, "self", (int) (1280347020), true);
				object spawnTimeMap = spawnTimeObj != null?global::haxe.lang.Runtime.getField(spawnTimeObj, "npcChains", (int) (714946835), true):default(object);
				object spawnTimeRecord = spawnTimeMap != default(object)?global::haxe.root.Reflect.field(spawnTimeMap, eventDefId):default(object);
				object spawnTimeLVLObj = spawnTimeRecord != default(object)?global::haxe.lang.Runtime.getField(spawnTimeRecord, "playerLevelAtSpawn", (int) (1798879269), true):default(object);
				if (spawnTimeLVLObj != default(object))
				{
					npcChainLVL = global::haxe.lang.Runtime.toInt(spawnTimeLVLObj);
				}
				else
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:202: characters 9-74)");
				}
				
			}
			else
			{
				// Without a saved spawn level, the live current level is used.
				npcChainLVL = this.playerLevelProvider.getCurrentLevel();
			}
			
			
			// -1 tells getCurrentStageIndex to use stored progress instead.
			if (global::haxe.lang.Runtime.getField(npcChainDef, "levels", (int) (609205871), true) == default(object))
			{
				return -1;
			}
			
			object levelMap = global::haxe.lang.Runtime.getField(npcChainDef, "levels", (int) (609205871), true);
			if (levelMap == default(object))
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:205: characters 23-40)");
			}
			
			string levelsEntry = default(string);
			global::haxe.root.Array<object> keys = global::haxe.root.@_DynamicObject.DynamicObject_Impl_.orderedKeys(levelMap);
			// The comparator instance is created once, kept in a static field, and reused by later
			// calls.
			global::evtedor.modules.npcChains.NpcChainQueries_tryGetStageIndexFromLevels_208__Fun keyComparer = global::evtedor.modules.npcChains.NpcChainQueries_tryGetStageIndexFromLevels_208__Fun.__hx_current;
			if (keyComparer == null)
			{
				keyComparer = new global::evtedor.modules.npcChains.NpcChainQueries_tryGetStageIndexFromLevels_208__Fun();
				global::evtedor.modules.npcChains.NpcChainQueries_tryGetStageIndexFromLevels_208__Fun.__hx_current = keyComparer;
			}
			
			// The pick below depends on this order. With an ascending comparator and levels
			// {"1":0,"10":1,"20":2}, level 15 ends on key "10" and returns 1.
			keys.sort(keyComparer);
			int _g = 0;
			while (_g < keys.length)
			{
				string keyStr = global::haxe.lang.Runtime.toString(keys.__get(_g));
				_g = _g + 1;
				// Every key whose numeric value is at most the level overwrites the previous
				// choice, so the last qualifying key in sorted order wins.
				if (npcChainLVL >= global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(keyStr)))
				{
					levelsEntry = keyStr;
				}
				
			}
			
			// A level below every threshold falls back to stage 0.
			if (levelsEntry == default(string))
			{
				return 0;
			}
			
			// The chosen threshold's value is returned as is, with no check against the number of
			// stages.
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(levelMap, levelsEntry));
		}
		
		
		/// <summary>
		/// Returns the stage def at the current index. It throws if the event def has no stages
		/// array.
		/// </summary>
		public virtual object getCurrentStage(string eventDefId)
		{
			int stageIdx = this.getCurrentStageIndex(eventDefId);
			global::haxe.root.Array<object> stagesDef = ((global::haxe.root.Array<object>) (this.defStorage._get(new global::haxe.root.Array<object>(new object[]{"npcChains", "events", eventDefId, "stages"}))) );
			if (stagesDef == default(global::haxe.root.Array<object>))
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:221: characters 22-80)");
			}
			
			// The index is bounded above by getCurrentStageIndex only when it comes from stored
			// progress. Indices from the levels table are used unchanged.
			return stagesDef.__get(stageIdx);
		}
		
		
		/// <summary>
		/// Returns the current stage's entry in difficulties for the record's difficulty key, or
		/// for "normal" when the record sets none.
		/// </summary>
		public virtual object getCurrentDifficulty(string eventDefId)
		{
			object currentStageDef = this.getCurrentStage(eventDefId);
			// "normal" is used when the record, the npcChains map or self is missing.
			string diffKey = "normal";
			object npcchainRecordObj = global::haxe.lang.Runtime.getField(this.storage.data, "self", (int) (1280347020), true);
			object npcchainRecordStruct = npcchainRecordObj != null?global::haxe.lang.Runtime.getField(npcchainRecordObj, "npcChains", (int) (714946835), true):default(object);
			object npcchainRecordMap = npcchainRecordStruct != default(object)?global::haxe.root.Reflect.field(npcchainRecordStruct, eventDefId):default(object);
			// The record is looked up by event def id, the same key used for the stage lookup.
			string tempDiffKey = npcchainRecordMap != default(object)?global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(npcchainRecordMap, "difficulty", (int) (1200508475), true)):default(string);
			if (tempDiffKey != default(string))
			{
				diffKey = tempDiffKey;
			}
			
			// An unknown difficulty key yields whatever Reflect.field returns for a missing field,
			// which is not checked here.
			return global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(currentStageDef, "difficulties", (int) (39765849), true), diffKey);
		}
		
		
		/// <summary>
		/// Lists unit ids usable in the event. It returns allowedUnits from the restriction def
		/// when that list exists, and otherwise all unit defs not marked hidden.
		/// </summary>
		public virtual global::haxe.root.Array<object> getAvailableUnits(string defId)
		{
			object eventRestrictions = this.getEventBattleRestriction(defId);
			// Both a missing restriction and a restriction without allowedUnits fall through to
			// the full unit list.
			if (eventRestrictions == default(object) || ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(eventRestrictions, "allowedUnits", (int) (296007463), true)) ) == default(global::haxe.root.Array<object>))
			{
				// Walks every unit def in key order, so the result keeps the units table order.
				global::haxe.root.Array<object> allUnits = global::haxe.root.@_DynamicObject.DynamicObject_Impl_.orderedKeys(this.defStorage._get(new global::haxe.root.Array<object>(new object[]{"units"})));
				global::haxe.root.Array<object> result = new global::haxe.root.Array<object>(new object[]{});
				int _g = 0;
				while (_g < allUnits.length)
				{
					string unit = global::haxe.lang.Runtime.toString(allUnits.__get(_g));
					_g = _g + 1;
					object unitDef = this.defStorage._get(new global::haxe.root.Array<object>(new object[]{"units", unit}));
					if (unitDef == default(object))
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:241: characters 27-63)");
					}
					
					bool hiddenUnit = false;
					// A unit whose hidden field is absent counts as visible, and only a true
					// hidden flag drops it.
					if (global::haxe.lang.Runtime.getField(unitDef, "hidden", (int) (1284898666), true) != default(object))
					{
						object hiddenObj = global::haxe.lang.Runtime.getField(unitDef, "hidden", (int) (1284898666), true);
						if (hiddenObj != default(object))
						{
							hiddenUnit = global::haxe.lang.Runtime.toBool(hiddenObj);
						}
						else
						{
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:242: characters 44-61)");
						}
						
					}
					else
					{
						hiddenUnit = false;
					}
					
					if (hiddenUnit)
					{
						continue;
					}
					
					result.push(unit);
				}
				
				return result;
			}
			
			// The allowed list is returned as stored, without filtering hidden units.
			global::haxe.root.Array<object> fromRestrictions = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(eventRestrictions, "allowedUnits", (int) (296007463), true)) );
			if (fromRestrictions != default(global::haxe.root.Array<object>))
			{
				return fromRestrictions;
			}
			
			throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:248: characters 17-48)");
		}
		
		
		/// <summary>
		/// Returns all action ids from the actions defs, minus those listed in the restriction's
		/// forbiddenActions. Without a restriction or a forbidden list, the full list is returned.
		/// </summary>
		public virtual global::haxe.root.Array<object> getAvailableActions(string defId)
		{
			object eventRestrictions = this.getEventBattleRestriction(defId);
			global::haxe.root.Array<object> actions = global::haxe.root.@_DynamicObject.DynamicObject_Impl_.orderedKeys(this.defStorage._get(new global::haxe.root.Array<object>(new object[]{"actions"})));
			// The full action key list is built before this check, so both paths share it.
			if (eventRestrictions == default(object) || ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(eventRestrictions, "forbiddenActions", (int) (1209082884), true)) ) == default(global::haxe.root.Array<object>))
			{
				return actions;
			}
			
			global::haxe.root.Array<object> forbiddenActions = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(eventRestrictions, "forbiddenActions", (int) (1209082884), true)) );
			if (forbiddenActions == default(global::haxe.root.Array<object>))
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:256: characters 25-60)");
			}
			
			global::haxe.root.Array<object> availableActions = new global::haxe.root.Array<object>(new object[]{});
			int _g = 0;
			while (_g < actions.length)
			{
				string action = global::haxe.lang.Runtime.toString(actions.__get(_g));
				_g = _g + 1;
				// With actions [a, b, c] and forbidden [b], the result is [a, c] in the original
				// order.
				if (forbiddenActions.indexOf(action, default(object)) < 0)
				{
					availableActions.push(action);
				}
				
			}
			
			return availableActions;
		}
		
		
		/// <summary>
		/// Returns the restriction's forbiddenActions, or a new empty array when there is no
		/// restriction or no list.
		/// </summary>
		public virtual global::haxe.root.Array<object> getForbiddenActions(string defId)
		{
			object eventRestrictions = this.getEventBattleRestriction(defId);
			if (eventRestrictions == default(object) || ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(eventRestrictions, "forbiddenActions", (int) (1209082884), true)) ) == default(global::haxe.root.Array<object>))
			{
				// A fresh array is built on each call in this case.
				return new global::haxe.root.Array<object>(new object[]{});
			}
			
			global::haxe.root.Array<object> forbiddenActions = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(eventRestrictions, "forbiddenActions", (int) (1209082884), true)) );
			if (forbiddenActions != default(global::haxe.root.Array<object>))
			{
				return forbiddenActions;
			}
			
			throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:265: characters 16-51)");
		}
		
		
		/// <summary>
		/// Tests whether the unit id is in getAvailableUnits, so it inherits that method's fallback
		/// to every non-hidden unit.
		/// </summary>
		public virtual bool canUseUnit(string defId, string army)
		{
			return this.getAvailableUnits(defId).indexOf(army, default(object)) > - 1;
		}
		
		
		/// <summary>
		/// Tests whether the action is in getAvailableActions for the event.
		/// </summary>
		public virtual bool canUseAction(string defId, string action)
		{
			return this.getAvailableActions(defId).indexOf(action, default(object)) > - 1;
		}
		
		
		/// <summary>
		/// Builds an object keyed by every hero id in self.heroes. Each value is the validator's
		/// result for that hero under the event's restrictions. It throws when self.heroes is
		/// missing.
		/// </summary>
		public virtual object checkHeroes(string defId)
		{
			global::evtedor.modules.npcChains.heroRestrictions.HeroValidator validator = this.getHeroValidator(defId);
			object heroesObj = global::haxe.lang.Runtime.getField(this.storage.data, "self", (int) (1280347020), true);
			object heroesStruct = heroesObj != null?global::haxe.lang.Runtime.getField(heroesObj, "heroes", (int) (138740456), true):default(object);
			object heroes = default(object);
			if (heroesStruct != default(object))
			{
				heroes = heroesStruct;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:278: characters 23-54)");
			}
			
			// Heroes are processed in orderedKeys order, and each id becomes a field of the
			// result.
			global::haxe.root.Array<object> keys = global::haxe.root.@_DynamicObject.DynamicObject_Impl_.orderedKeys(heroes);
			object result = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			int _g = 0;
			while (_g < keys.length)
			{
				string key = global::haxe.lang.Runtime.toString(keys.__get(_g));
				_g = _g + 1;
				// The validation result is stored exactly as validateHero returns it.
				global::haxe.root.Reflect.setField(result, key, validator.validateHero(key));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Builds a HeroValidator over the player storage and adds one restriction per entry in the
		/// restriction def's heroRestrictions, in list order.
		/// </summary>
		public virtual global::evtedor.modules.npcChains.heroRestrictions.HeroValidator getHeroValidator(string defId)
		{
			object battleRestrictions = this.getEventBattleRestriction(defId);
			// The validator is created before the restriction check, so an event without
			// restrictions still gets a validator with none added.
			global::evtedor.modules.npcChains.heroRestrictions.HeroValidator result = new global::evtedor.modules.npcChains.heroRestrictions.HeroValidator(this.storage);
			// A missing restriction def and a missing heroRestrictions list are treated the same
			// way.
			if (battleRestrictions == default(object) || ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(battleRestrictions, "heroRestrictions", (int) (750104065), true)) ) == default(global::haxe.root.Array<object>))
			{
				return result;
			}
			
			global::haxe.root.Array<object> restrictions = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(battleRestrictions, "heroRestrictions", (int) (750104065), true)) );
			if (restrictions == default(global::haxe.root.Array<object>))
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:291: characters 21-56)");
			}
			
			int _g = 0;
			while (_g < restrictions.length)
			{
				// Each entry is turned into a restriction object by the factory before it is
				// added.
				result.addRestrinction(global::evtedor.modules.npcChains.heroRestrictions.HeroRestrictionFactory.createRestriction(restrictions.__get(_g++)));
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Same lookup as getEvent, but it returns null instead of throwing when self, npcChains or
		/// the record is missing.
		/// </summary>
		public virtual object tryGetEvent(string defId)
		{
			object npcChainsEventsObj = global::haxe.lang.Runtime.getField(this.storage.data, "self", (int) (1280347020), true);
			object npcChainsMap = npcChainsEventsObj != null?global::haxe.lang.Runtime.getField(npcChainsEventsObj, "npcChains", (int) (714946835), true):default(object);
			object npcChainsRecord = npcChainsMap != default(object)?global::haxe.root.Reflect.field(npcChainsMap, defId):default(object);
			{
				object record = npcChainsRecord;
				if (record != default(object))
				{
					return record;
				}
				
			}
			
			// Lets callers such as getEventDuration and getEventEndTime supply defaults for absent
			// events.
			return default(object);
		}
		
		
		/// <summary>
		/// Central lookup used by most queries. It returns the record under self.npcChains for the
		/// id and throws a message naming the id when there is none.
		/// </summary>
		public virtual object getEvent(string defId)
		{
			object npcChainsEventsObj = global::haxe.lang.Runtime.getField(this.storage.data, "self", (int) (1280347020), true);
			object npcChainsMap = npcChainsEventsObj != null?global::haxe.lang.Runtime.getField(npcChainsEventsObj, "npcChains", (int) (714946835), true):default(object);
			object npcChainsRecord = npcChainsMap != default(object)?global::haxe.root.Reflect.field(npcChainsMap, defId):default(object);
			{
				object record = npcChainsRecord;
				if (record != default(object))
				{
					return record;
				}
				
			}
			
			// This exception propagates out of every query that calls getEvent with an unknown id.
			throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("There is no NpcChain event with id ", defId));
		}
		
		
		/// <summary>
		/// Returns the record for the id under self.npcChainScores. The error text for a missing
		/// record is the same one getEvent uses.
		/// </summary>
		public virtual object getEventScore(string defId)
		{
			object npcChainsScoreObj = global::haxe.lang.Runtime.getField(this.storage.data, "self", (int) (1280347020), true);
			object npcChainsMap = npcChainsScoreObj != null?global::haxe.lang.Runtime.getField(npcChainsScoreObj, "npcChainScores", (int) (730950753), true):default(object);
			object npcChainsRecord = npcChainsMap != default(object)?global::haxe.root.Reflect.field(npcChainsMap, defId):default(object);
			if (npcChainsRecord == default(object))
			{
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("There is no NpcChain event with id ", defId));
			}
			
			object result = default(object);
			if (npcChainsRecord != default(object))
			{
				result = npcChainsRecord;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:310: characters 16-28)");
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Returns the ids of all recorded chains in orderedKeys order, or an empty array when self
		/// or npcChains is missing.
		/// </summary>
		public virtual global::haxe.root.Array<object> getEventKeys()
		{
			object npcChainsObj = global::haxe.lang.Runtime.getField(this.storage.data, "self", (int) (1280347020), true);
			// Missing data gives an empty list instead of an exception, so callers can iterate
			// without checking.
			if ((( npcChainsObj != default(object)?global::haxe.lang.Runtime.getField(npcChainsObj, "npcChains", (int) (714946835), true):default(object) )) == default(object))
			{
				return new global::haxe.root.Array<object>(new object[]{});
			}
			
			object npcChainsObj1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", (int) (1280347020), true);
			object npcChains = npcChainsObj1 != null?global::haxe.lang.Runtime.getField(npcChainsObj1, "npcChains", (int) (714946835), true):default(object);
			if (npcChains == default(object))
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:316: characters 72-106)");
			}
			
			return global::haxe.root.@_DynamicObject.DynamicObject_Impl_.orderedKeys(npcChains);
		}
		
		
		/// <summary>
		/// Reports whether a record exists for the id. It returns false instead of throwing when
		/// self or npcChains is missing.
		/// </summary>
		public virtual bool hasEvent(string defId)
		{
			object npcChainsObj = global::haxe.lang.Runtime.getField(this.storage.data, "self", (int) (1280347020), true);
			if ((( npcChainsObj != default(object)?global::haxe.lang.Runtime.getField(npcChainsObj, "npcChains", (int) (714946835), true):default(object) )) == default(object))
			{
				return false;
			}
			
			object npcChainsObj2 = global::haxe.lang.Runtime.getField(this.storage.data, "self", (int) (1280347020), true);
			object npcChains = npcChainsObj2 != null?global::haxe.lang.Runtime.getField(npcChainsObj2, "npcChains", (int) (714946835), true):default(object);
			if (npcChains == default(object))
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:323: characters 72-106)");
			}
			
			// Checks only that the field exists, not what it holds.
			if (global::haxe.lang.Runtime.eq(global::haxe.root.Reflect.hasField(npcChains, defId), false))
			{
				return false;
			}
			
			return true;
		}
		
		
		/// <summary>
		/// Shortcut that loads the record and then the chain def for its current stage.
		/// </summary>
		public virtual object getChainDef(string defId)
		{
			return this.getChainDefFromEvent(this.getEvent(defId));
		}
		
		
		/// <summary>
		/// Returns the restriction def named by the first id in the current difficulty's
		/// restrictions, or null when that list is empty. Any ids after the first are not used.
		/// </summary>
		public virtual object getEventBattleRestriction(string defId)
		{
			// Called only so an unknown id throws before the difficulty lookup. The returned
			// record is not used.
			this.getEvent(defId);
			object curDiff = this.getCurrentDifficulty(defId);
			// An empty restrictions list is the normal way to mean "unrestricted", and all callers
			// treat the null result that way.
			if (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(curDiff, "restrictions", (int) (1109859047), true)) ).length > 0)
			{
				// Only the entry at index 0 is resolved, under the npcChains restrictions defs.
				object restrictionsDef = this.defStorage._get(new global::haxe.root.Array<object>(new object[]{"npcChains", "restrictions", global::haxe.lang.Runtime.toString(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(curDiff, "restrictions", (int) (1109859047), true)) ).__get(0))}));
				if (restrictionsDef == default(object))
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:339: characters 20-80)");
				}
				
				return restrictionsDef;
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Goes from a record to its current chain def. It takes the record's eventDefId, finds the
		/// current stage, and loads the chain def named by the stage's chain field.
		/// </summary>
		public virtual object getChainDefFromEvent(object @event)
		{
			// The stage is found from the record's eventDefId field, not from the id the caller
			// looked the record up by.
			object stage = this.getCurrentStage(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(@event, "eventDefId", (int) (1400716934), true)));
			// A missing chain def throws with the chain key in the message, so the failing key is
			// visible.
			if (this.defStorage._get(new global::haxe.root.Array<object>(new object[]{"npcChains", "chains", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(stage, "chain", (int) (1169396993), true))})) == default(object))
			{
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Def of NpcChain with key ", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(stage, "chain", (int) (1169396993), true))), " doesnt exist"));
			}
			
			object chainDef = this.defStorage._get(new global::haxe.root.Array<object>(new object[]{"npcChains", "chains", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(stage, "chain", (int) (1169396993), true))}));
			if (chainDef != default(object))
			{
				return chainDef;
			}
			
			throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:349: characters 16-75)");
		}
		
		
		/// <summary>
		/// Loads the event def named by the record's eventDefId and throws with that key in the
		/// message when it is absent.
		/// </summary>
		public virtual object getEventDefFromEvent(object @event)
		{
			if (this.defStorage._get(new global::haxe.root.Array<object>(new object[]{"npcChains", "events", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(@event, "eventDefId", (int) (1400716934), true))})) == default(object))
			{
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Def of NpcEvent with key ", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(@event, "eventDefId", (int) (1400716934), true))), " doesnt exist"));
			}
			
			object chainDef = this.defStorage._get(new global::haxe.root.Array<object>(new object[]{"npcChains", "events", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(@event, "eventDefId", (int) (1400716934), true))}));
			if (chainDef != default(object))
			{
				return chainDef;
			}
			
			throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainQueries.hx:355: characters 16-73)");
		}
		
		
		/// <summary>
		/// Returns when the next recovery pack arrives: the next day start when charging is over
		/// for now, otherwise the earlier of lastSpawnTime plus cooldown and that day start.
		/// </summary>
		public virtual double getNextSpawnTime(string defId, double timeNow)
		{
			object npcChainsEventsObj = this.getConsumableRec(defId);
			object recoveryOptionsDef = this.getConsumablesDef(defId);
			double dayStart = this.getNextDayStart(timeNow);
			// When packs are full or none remain today, the next chance is the day boundary.
			if (global::haxe.lang.Runtime.eq(this.chargeCompleded(npcChainsEventsObj, recoveryOptionsDef), true))
			{
				return dayStart;
			}
			
			// With lastSpawnTime 1000, cooldown 500 and a day start of 2000, the result is 1500. A
			// cooldown that ends after the boundary is cut to the boundary.
			return global::System.Math.Min(global::haxe.lang.Runtime.getField_f(npcChainsEventsObj, "lastSpawnTime", (int) (717269682), true) + global::haxe.lang.Runtime.getField_f(recoveryOptionsDef, "cooldown", (int) (2040679339), true), dayStart);
		}
		
		
		/// <summary>
		/// Returns the recoveryOptions object from the event def, which supplies packsAtStart and
		/// cooldown.
		/// </summary>
		public virtual object getConsumablesDef(string defId)
		{
			return global::haxe.lang.Runtime.getField(this.getEventDefFromEvent(this.getEvent(defId)), "recoveryOptions", (int) (191816329), true);
		}
		
		
		/// <summary>
		/// Current pack count held in the record's consumables.
		/// </summary>
		public virtual int getRecoveryPacksNumber(string defId)
		{
			return ((int) (global::haxe.lang.Runtime.getField_f(this.getConsumableRec(defId), "recoveryPacks", (int) (955131365), true)) );
		}
		
		
		/// <summary>
		/// Capacity is the def's packsAtStart. chargeCompleded treats reaching it as full.
		/// </summary>
		public virtual int getRecoveryPacksCapacity(string defId)
		{
			return ((int) (global::haxe.lang.Runtime.getField_f(this.getConsumablesDef(defId), "packsAtStart", (int) (1492451861), true)) );
		}
		
		
		/// <summary>
		/// Picks the price for the next paid refill from the refillRealCosts list, indexed by how
		/// many refills were paid today. The last price repeats once the list runs out.
		/// </summary>
		public virtual int getReallRecoverCost(string defId)
		{
			global::haxe.root.Array<object> refillRealCosts = ((global::haxe.root.Array<object>) (this.defStorage._get(new global::haxe.root.Array<object>(new object[]{"npcChains", "misc", "refillRealCosts"}))) );
			// With costs [10, 20, 40], payedToday 1 gives 20 and payedToday 5 is clamped to index
			// 2, giving 40.
			return global::haxe.lang.Runtime.toInt(refillRealCosts.__get(((int) (global::System.Math.Min(((double) ((int) (global::haxe.lang.Runtime.getField_f(this.getConsumableRec(defId), "payedToday", (int) (568375930), true))) ), ((double) ((refillRealCosts.length - 1)) ))) )));
		}
		
		
		/// <summary>
		/// True when recovery has nothing left to do: packs are at or above packsAtStart, or
		/// remainsToday is below 1.
		/// </summary>
		public virtual bool chargeCompleded(object rec, object def)
		{
			// For example, 3 packs against a capacity of 3 counts as complete.
			if (((int) (global::haxe.lang.Runtime.getField_f(rec, "recoveryPacks", (int) (955131365), true)) ) >= ((int) (global::haxe.lang.Runtime.getField_f(def, "packsAtStart", (int) (1492451861), true)) ))
			{
				return true;
			}
			
			// A day's allowance of 0 also ends charging, even when packs are below capacity.
			if (((int) (global::haxe.lang.Runtime.getField_f(rec, "remainsToday", (int) (1651828922), true)) ) < 1)
			{
				return true;
			}
			
			return false;
		}
		
		
		/// <summary>
		/// The consumables sub-record of the event, holding packs, spawn time and daily counters.
		/// </summary>
		public virtual object getConsumableRec(string defId)
		{
			return global::haxe.lang.Runtime.getField(this.getEvent(defId), "consumables", (int) (1021241968), true);
		}
		
		
		/// <summary>
		/// Returns the first boundary after the given time when time plus the stored offset crosses
		/// a multiple of 86,400,000, in the caller's time scale. A missing offset counts as 0.
		/// </summary>
		public virtual double getNextDayStart(double time)
		{
			// The offset is read from the time zone module's storage, not from this object's
			// storage.
			object offsetObj = global::haxe.lang.Runtime.getField(this.timeZone.storage.data, "self", (int) (1280347020), true);
			object offsetStruct = offsetObj != null?global::haxe.lang.Runtime.getField(offsetObj, "tzOffset", (int) (1357535673), true):default(object);
			double offset = offsetStruct != default(object)?global::haxe.lang.Runtime.toDouble(offsetStruct):0.0;
			// With offset 3,600,000 and time 100,000,000, shifted time 103,600,000 minus remainder
			// 17,200,000 gives 86,400,000. Removing the offset gives 82,800,000, and adding one
			// period gives 169,200,000.
			return global::System.Math.Floor(time + offset - (time + offset) % 8.64e+07 - offset + 0.5) + 8.64e+07;
		}
		
		
		/// <summary>
		/// Returns the duration from the explicit or regular variant of the event def's type, or 0
		/// when the id has no record.
		/// </summary>
		public virtual double getEventDuration(string defId)
		{
			object @event = this.tryGetEvent(defId);
			// A missing record gives 0 instead of throwing, unlike the other def lookups.
			if (@event == default(object))
			{
				return 0.0;
			}
			
			object eventDef = this.getEventDefFromEvent(@event);
			object type = global::haxe.lang.Runtime.getField(eventDef, "type", (int) (1292432058), true);
			{
				// As in getNpcChainQuestId, the first field name of type picks the variant, and
				// any other name throws.
				string _g = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(type).__get(0));
				switch (_g)
				{
					case "explicit":
					{
						return global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(type, "explicit", (int) (1273537268), true), "duration", (int) (344854356), true);
					}
					
					
					case "regular":
					{
						return global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(type, "regular", (int) (42488412), true), "duration", (int) (344854356), true);
					}
					
					
					default:
					{
						throw global::haxe.lang.HaxeException.wrap("invalid choice");
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Returns the record's endTime, or -1 when there is no record, so callers can test absence
		/// without catching.
		/// </summary>
		public virtual double getEventEndTime(string defId)
		{
			object @event = this.tryGetEvent(defId);
			if (@event == default(object))
			{
				// -1 marks absence and is distinct from any stored time.
				return - 1.0;
			}
			
			return global::haxe.lang.Runtime.getField_f(@event, "endTime", (int) (790726024), true);
		}
		
		
		/// <summary>
		/// Shifts a time by the player's stored tzOffset, read from the main storage. A missing
		/// offset leaves the time unchanged.
		/// </summary>
		public virtual double getExplicitChainStartTime(double utcTime)
		{
			object offsetObj = global::haxe.lang.Runtime.getField(this.storage.data, "self", (int) (1280347020), true);
			object offsetStruct = offsetObj != null?global::haxe.lang.Runtime.getField(offsetObj, "tzOffset", (int) (1357535673), true):default(object);
			double offset = offsetStruct != default(object)?global::haxe.lang.Runtime.toDouble(offsetStruct):0.0;
			// With utcTime 10,000 and offset 3,000, the result is 7,000. The offset is subtracted,
			// the opposite direction from the shift in getNextDayStart.
			return utcTime - offset;
		}
		
		/// <summary>
		/// Lets dynamic code assign the four dependency fields by name hash. Any other hash goes to
		/// the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object @value, bool handleProperties)
		{
			switch (hash)
			{
				case 1901733081:
				{
					this.timeZone = ((global::evtedor.modules.TimeZoneModule) (@value) );
					return @value;
				}
				
				
				case 416481972:
				{
					this.playerLevelProvider = ((global::evtedor.modules.player.CurrentLevelProvider) (@value) );
					return @value;
				}
				
				
				case 845725686:
				{
					this.defStorage = ((global::evtedor.core.DefStorage) (@value) );
					return @value;
				}
				
				
				case 1151917883:
				{
					this.storage = ((global::evtedor.core.DataStorage) (@value) );
					return @value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, @value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic read by name hash. The four fields return their values, each query method
		/// returns a closure bound to this instance, and unknown hashes go to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 1901733081:
				{
					return this.timeZone;
				}
				
				
				case 416481972:
				{
					return this.playerLevelProvider;
				}
				
				
				case 845725686:
				{
					return this.defStorage;
				}
				
				
				case 1151917883:
				{
					return this.storage;
				}
				
				
				// Method hashes return a new closure on each access, so two reads of the same
				// method give distinct objects.
				case 101726104:
				{
					return new global::haxe.lang.Closure(this, "getExplicitChainStartTime", (int) (101726104));
				}
				
				
				case 1650512452:
				{
					return new global::haxe.lang.Closure(this, "getEventEndTime", (int) (1650512452));
				}
				
				
				case 951183128:
				{
					return new global::haxe.lang.Closure(this, "getEventDuration", (int) (951183128));
				}
				
				
				case 1588027951:
				{
					return new global::haxe.lang.Closure(this, "getNextDayStart", (int) (1588027951));
				}
				
				
				case 1279942135:
				{
					return new global::haxe.lang.Closure(this, "getConsumableRec", (int) (1279942135));
				}
				
				
				case 281334887:
				{
					return new global::haxe.lang.Closure(this, "chargeCompleded", (int) (281334887));
				}
				
				
				case 77168409:
				{
					return new global::haxe.lang.Closure(this, "getReallRecoverCost", (int) (77168409));
				}
				
				
				case 688853961:
				{
					return new global::haxe.lang.Closure(this, "getRecoveryPacksCapacity", (int) (688853961));
				}
				
				
				case 443647896:
				{
					return new global::haxe.lang.Closure(this, "getRecoveryPacksNumber", (int) (443647896));
				}
				
				
				case 176086123:
				{
					return new global::haxe.lang.Closure(this, "getConsumablesDef", (int) (176086123));
				}
				
				
				case 733486591:
				{
					return new global::haxe.lang.Closure(this, "getNextSpawnTime", (int) (733486591));
				}
				
				
				case 1664647567:
				{
					return new global::haxe.lang.Closure(this, "getEventDefFromEvent", (int) (1664647567));
				}
				
				
				case 886738166:
				{
					return new global::haxe.lang.Closure(this, "getChainDefFromEvent", (int) (886738166));
				}
				
				
				case 1403645296:
				{
					return new global::haxe.lang.Closure(this, "getEventBattleRestriction", (int) (1403645296));
				}
				
				
				case 801666554:
				{
					return new global::haxe.lang.Closure(this, "getChainDef", (int) (801666554));
				}
				
				
				case 35459680:
				{
					return new global::haxe.lang.Closure(this, "hasEvent", (int) (35459680));
				}
				
				
				case 90867640:
				{
					return new global::haxe.lang.Closure(this, "getEventKeys", (int) (90867640));
				}
				
				
				case 1369889038:
				{
					return new global::haxe.lang.Closure(this, "getEventScore", (int) (1369889038));
				}
				
				
				case 1436276644:
				{
					return new global::haxe.lang.Closure(this, "getEvent", (int) (1436276644));
				}
				
				
				case 1767518207:
				{
					return new global::haxe.lang.Closure(this, "tryGetEvent", (int) (1767518207));
				}
				
				
				case 1484078594:
				{
					return new global::haxe.lang.Closure(this, "getHeroValidator", (int) (1484078594));
				}
				
				
				case 1784075728:
				{
					return new global::haxe.lang.Closure(this, "checkHeroes", (int) (1784075728));
				}
				
				
				case 1341207853:
				{
					return new global::haxe.lang.Closure(this, "canUseAction", (int) (1341207853));
				}
				
				
				case 127445051:
				{
					return new global::haxe.lang.Closure(this, "canUseUnit", (int) (127445051));
				}
				
				
				case 37194938:
				{
					return new global::haxe.lang.Closure(this, "getForbiddenActions", (int) (37194938));
				}
				
				
				case 801830378:
				{
					return new global::haxe.lang.Closure(this, "getAvailableActions", (int) (801830378));
				}
				
				
				case 989730332:
				{
					return new global::haxe.lang.Closure(this, "getAvailableUnits", (int) (989730332));
				}
				
				
				case 1178142302:
				{
					return new global::haxe.lang.Closure(this, "getCurrentDifficulty", (int) (1178142302));
				}
				
				
				case 1845601659:
				{
					return new global::haxe.lang.Closure(this, "getCurrentStage", (int) (1845601659));
				}
				
				
				case 171856328:
				{
					return new global::haxe.lang.Closure(this, "tryGetStageIndexFromLevels", (int) (171856328));
				}
				
				
				case 269461399:
				{
					return new global::haxe.lang.Closure(this, "getCurrentStageIndex", (int) (269461399));
				}
				
				
				case 1715503035:
				{
					return new global::haxe.lang.Closure(this, "allCellsCompleted", (int) (1715503035));
				}
				
				
				case 1863211832:
				{
					return new global::haxe.lang.Closure(this, "getCompletedCellsCountInNpcChain", (int) (1863211832));
				}
				
				
				case 357057839:
				{
					return new global::haxe.lang.Closure(this, "getRequiredLevel", (int) (357057839));
				}
				
				
				case 718110738:
				{
					return new global::haxe.lang.Closure(this, "canEnterEvent", (int) (718110738));
				}
				
				
				case 943657262:
				{
					return new global::haxe.lang.Closure(this, "isHeroLocked", (int) (943657262));
				}
				
				
				case 12653195:
				{
					return new global::haxe.lang.Closure(this, "isHeroLockedInternal", (int) (12653195));
				}
				
				
				case 1259850888:
				{
					return new global::haxe.lang.Closure(this, "canStartEvent", (int) (1259850888));
				}
				
				
				case 1147617511:
				{
					return new global::haxe.lang.Closure(this, "getNpcChainQuestId", (int) (1147617511));
				}
				
				
				case 1104436927:
				{
					return new global::haxe.lang.Closure(this, "allSquadsIsReady", (int) (1104436927));
				}
				
				
				case 909680890:
				{
					return new global::haxe.lang.Closure(this, "isEventLocked", (int) (909680890));
				}
				
				
				case 1007812433:
				{
					return new global::haxe.lang.Closure(this, "isEventStarted", (int) (1007812433));
				}
				
				
				case 1468931453:
				{
					return new global::haxe.lang.Closure(this, "isCellAvailable", (int) (1468931453));
				}
				
				
				case 841363333:
				{
					return new global::haxe.lang.Closure(this, "isCellComplete", (int) (841363333));
				}
				
				
				case 847434481:
				{
					return new global::haxe.lang.Closure(this, "getTotalCellsCountInNpcChain", (int) (847434481));
				}
				
				
				case 1537769533:
				{
					return new global::haxe.lang.Closure(this, "getChainEndTime", (int) (1537769533));
				}
				
				
				case 1858545410:
				{
					return new global::haxe.lang.Closure(this, "getHeroStatus", (int) (1858545410));
				}
				
				
				case 628808995:
				{
					return new global::haxe.lang.Closure(this, "isCellAStartpoint", (int) (628808995));
				}
				
				
				case 1375713472:
				{
					return new global::haxe.lang.Closure(this, "getCurrentCellId", (int) (1375713472));
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic call by name hash. It converts each dynamic argument to the parameter's type
		/// before calling the method, and record-object parameters are passed through unconverted.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 101726104:
				{
					return this.getExplicitChainStartTime(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				
				
				case 1650512452:
				{
					return this.getEventEndTime(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 951183128:
				{
					return this.getEventDuration(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1588027951:
				{
					return this.getNextDayStart(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				
				
				case 1279942135:
				{
					return this.getConsumableRec(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 281334887:
				{
					return this.chargeCompleded(dynargs[0], dynargs[1]);
				}
				
				
				case 77168409:
				{
					return this.getReallRecoverCost(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 688853961:
				{
					return this.getRecoveryPacksCapacity(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 443647896:
				{
					return this.getRecoveryPacksNumber(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 176086123:
				{
					return this.getConsumablesDef(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 733486591:
				{
					return this.getNextSpawnTime(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
				}
				
				
				case 1664647567:
				{
					return this.getEventDefFromEvent(dynargs[0]);
				}
				
				
				case 886738166:
				{
					return this.getChainDefFromEvent(dynargs[0]);
				}
				
				
				case 1403645296:
				{
					return this.getEventBattleRestriction(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 801666554:
				{
					return this.getChainDef(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 35459680:
				{
					return this.hasEvent(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 90867640:
				{
					return this.getEventKeys();
				}
				
				
				case 1369889038:
				{
					return this.getEventScore(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1436276644:
				{
					return this.getEvent(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1767518207:
				{
					return this.tryGetEvent(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1484078594:
				{
					return this.getHeroValidator(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1784075728:
				{
					return this.checkHeroes(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1341207853:
				{
					return this.canUseAction(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				case 127445051:
				{
					return this.canUseUnit(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				case 37194938:
				{
					return this.getForbiddenActions(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 801830378:
				{
					return this.getAvailableActions(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 989730332:
				{
					return this.getAvailableUnits(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1178142302:
				{
					return this.getCurrentDifficulty(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1845601659:
				{
					return this.getCurrentStage(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 171856328:
				{
					return this.tryGetStageIndexFromLevels(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 269461399:
				{
					return this.getCurrentStageIndex(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1715503035:
				{
					return this.allCellsCompleted(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1863211832:
				{
					return this.getCompletedCellsCountInNpcChain(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 357057839:
				{
					return this.getRequiredLevel(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 718110738:
				{
					return this.canEnterEvent(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 943657262:
				{
					return this.isHeroLocked(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 12653195:
				{
					return this.isHeroLockedInternal(dynargs[0]);
				}
				
				
				case 1259850888:
				{
					return this.canStartEvent(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1147617511:
				{
					return this.getNpcChainQuestId(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1104436927:
				{
					return this.allSquadsIsReady(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 909680890:
				{
					return this.isEventLocked(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1007812433:
				{
					return this.isEventStarted(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1468931453:
				{
					return this.isCellAvailable(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				case 841363333:
				{
					return this.isCellComplete(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				case 847434481:
				{
					return this.getTotalCellsCountInNpcChain(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1537769533:
				{
					return this.getChainEndTime(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1858545410:
				{
					return this.getHeroStatus(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
				}
				
				
				case 628808995:
				{
					return this.isCellAStartpoint(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				case 1375713472:
				{
					return this.getCurrentCellId(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Adds the names of the four dependency fields to the list before the base class appends
		/// its own, which is how the instance reports its fields to dynamic code.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr)
		{
			baseArr.push("timeZone");
			baseArr.push("playerLevelProvider");
			baseArr.push("defStorage");
			baseArr.push("storage");
			base.__hx_getFields(baseArr);
		}
		
		
	}
}
