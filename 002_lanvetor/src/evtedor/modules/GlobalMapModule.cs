/*
 * Runs the player's global map: which cells are open, whether a cell is held by this player or by
 * an NPC base, timed spawning of enemy bases onto the player's zones, and tribute collection from
 * zones and mines. All mutable state lives in context.storage under self.globalMap (openCells
 * keyed by cell id, lastSpawnTime, zoneTribute, lastZoneTributeTime, capturedZoneCount), while
 * static cell settings are read from context.defs under globalMap.cells. Opening flows openCell →
 * doOpenCell → setOpenCell → setNpcMapState → setNpcMapData, spawning flows spawnBase → spawnBases
 * → spawnNpcBase, and collection flows collectTribute → collectZonesTribute or
 * collectMinesTribute. Requests for opponents found elsewhere are queued as ExecuteServerCommand
 * changes on context.modules.transaction. The __hx_ methods at the end expose fields and methods
 * to the Haxe runtime's dynamic access by name hash.
 */
using haxe.lang;
using evtedor.core;
using evtedor.matchmaking;

namespace evtedor.modules
{
	/// <summary>
	/// Keeps no state of its own beyond the context and matchmaking references; everything else is
	/// read from and written to context.storage, so two instances on the same context see the same
	/// map.
	/// </summary>
	public class GlobalMapModule : HxObject
	{
		/// <summary>
		/// Leaves context and matchmaking null and registers no map-storage listener, so any method
		/// that touches context fails until the fields are assigned, for example through
		/// __hx_setField.
		/// </summary>
		public GlobalMapModule(EmptyObject empty)
		{
		}
		
		
		/// <summary>
		/// Delegates all setup to the static initializer below.
		/// </summary>
		public GlobalMapModule(Context context, Matchmaking matchmaking)
		{
			GlobalMapModule.__hx_ctor_evtedor_modules_GlobalMapModule(this, context, matchmaking);
		}
		
		
		/// <summary>
		/// Assigns both fields before building the CellBaseListener, so the listener receives a
		/// module whose context is already set; a null context is stored and then throws on
		/// context.modules before any listener is added.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_GlobalMapModule(GlobalMapModule __hx_this, Context context, Matchmaking matchmaking)
		{
			__hx_this.context = context;
			__hx_this.matchmaking = matchmaking;
			context.modules.mapStorage.changeHandler.addListener(new global::evtedor.modules._GlobalMapModule.CellBaseListener(context.modules.mapStorage, __hx_this));
		}

		
		/// <summary>
		/// The only path to defs, storage and the other modules; every method reads and writes game
		/// state through it.
		/// </summary>
		public Context context;
		
		/// <summary>
		/// Stored at construction and reachable through __hx_getField and __hx_setField.
		/// </summary>
		public Matchmaking matchmaking;

		
		/// <summary>
		/// Player command that swaps the opponent on one open cell after a per-type cooldown.
		/// Hero-parts cells, mines and non-NPC zones ask the server for a new opponent; NPC zones
		/// get a new NPC base on the spot at a cost in NPC rating.
		/// </summary>
		public virtual void changeEnemy(double time, string cellId)
		{
			GlobalMapModule module = this;
			// The type comes from the static cell definition, not from the open cell in storage.
			string cellType = global::haxe.lang.Runtime.toString(context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId, "type"})));
			if (cellType != null)
			{
			}
			else
			{
				// Throughout the class, a required value missing from defs or storage throws a
				// "Value is null!" error instead of continuing with null.
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:33: characters 24-77)");
			}
			
			// Each branch applies the same cooldown rule: the command time must be at least the
			// open cell's stored time plus a period from commonVariables; a cell with no stored
			// time counts from 0.
			switch (cellType)
			{
				case "heroPartsCell":
				{
					// Example: stored time 10,000 and changeEnemyPeriod 3,600,000 give an earliest
					// allowed time of 3,610,000; a command at 3,000,000 throws.
					double changeEnemyPeriod = global::haxe.lang.Runtime.toDouble(context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "changeEnemyPeriod"})));
					object self = global::haxe.lang.Runtime.getField(module.context.storage.data, "self", 1280347020, true);
					object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
					object openCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
					object openCell = (openCells != null) ? global::haxe.root.Reflect.field(openCells, cellId) : null;
					object cellTime = (openCell != null) ? global::haxe.lang.Runtime.getField(openCell, "time", 1291635725, true) : null;
					// The throw happens before any change is pushed, so a too-early command queues
					// nothing.
					if (time < ((cellTime != null) ? global::haxe.lang.Runtime.toDouble(cellTime) : 0d) + changeEnemyPeriod)
					{
						throw global::haxe.lang.HaxeException.wrap("Прошло недостаточно времени для смены соперника");
					}
					
					// The cell id is wrapped in an array because findZoneOpponents also takes
					// several cells at once, as spawnBases sends; this path passes false where
					// setOpenCell and spawnBases pass true.
					context.modules.transaction.changes.push(global::evtedor.core.Change.ExecuteServerCommand("findZoneOpponents", new global::haxe.root.Array(new object[]{new global::haxe.root.Array(new object[]{cellId}), false})));
					break;
				}
				
				
				case "mine":
				{
					// Mines use their own period, changeEnemyPeriodForMines, instead of
					// changeEnemyPeriod.
					double changeEnemyPeriod1 = global::haxe.lang.Runtime.toDouble(context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "changeEnemyPeriodForMines"})));
					object self = global::haxe.lang.Runtime.getField(module.context.storage.data, "self", 1280347020, true);
					object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
					object openCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
					object openCell = (openCells != null) ? global::haxe.root.Reflect.field(openCells, cellId) : null;
					object cellTime = (openCell != null) ? global::haxe.lang.Runtime.getField(openCell, "time", 1291635725, true) : null;
					if (time < ((cellTime != null) ? global::haxe.lang.Runtime.toDouble(cellTime) : 0d) + changeEnemyPeriod1)
					{
						throw global::haxe.lang.HaxeException.wrap("Прошло недостаточно времени для смены соперника");
					}
					
					double changeEnemyNewMineChance = global::haxe.lang.Runtime.toDouble(context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "changeEnemyNewMineChance"})));
					// shouldGenNewMine is true when the draw from context.modules.random falls
					// below changeEnemyNewMineChance; it travels as the third argument of
					// findMineOpponents.
					bool shouldGenNewMine = (context.modules.random.random() < changeEnemyNewMineChance);
					context.modules.transaction.changes.push(global::evtedor.core.Change.ExecuteServerCommand("findMineOpponents", new global::haxe.root.Array(new object[]{cellId, false, shouldGenNewMine})));
					break;
				}
				
				
				case "zone":
				{
					// Zones split on the owner field of the cell definition: only owner "npc" is
					// handled locally, any other owner goes to the server like a hero-parts cell.
					string cellOwner = global::haxe.lang.Runtime.toString(context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId, "owner"})));
					if (cellOwner != null)
					{
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:36: characters 33-87)");
					}
					
					if (cellOwner == "npc")
					{
						// NPC zones use changeNpcPeriod as their cooldown.
						double changeEnemyPeriod2 = global::haxe.lang.Runtime.toDouble(context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "changeNpcPeriod"})));
						object self = global::haxe.lang.Runtime.getField(module.context.storage.data, "self", 1280347020, true);
						object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
						object openCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
						object openCell = (openCells != null) ? global::haxe.root.Reflect.field(openCells, cellId) : null;
						object cellTime = (openCell != null) ? global::haxe.lang.Runtime.getField(openCell, "time", 1291635725, true) : null;
						if (time < ((cellTime != null) ? global::haxe.lang.Runtime.toDouble(cellTime) : 0d) + changeEnemyPeriod2)
						{
							throw global::haxe.lang.HaxeException.wrap("Прошло недостаточно времени для смены соперника");
						}
						
						// Changing an NPC opponent costs NPC rating: changeEnemyNpcRatingLoss is
						// negated and passed to changeNpcRating before spawnNpcBase, which reads
						// self.player.npcRating to pick the map pack.
						context.modules.player.changeNpcRating(-global::haxe.lang.Runtime.toInt(context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "changeEnemyNpcRatingLoss"}))));
						// Replaces the NPC base with interval start 0, no battle report and lost
						// rating 0; nothing is sent to the server on this path.
						this.spawnNpcBase(time, 0d, cellId, false, 0);
					}
					else
					{
						double changeEnemyPeriod3 = global::haxe.lang.Runtime.toDouble(context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "changeEnemyPeriod"})));
						object self = global::haxe.lang.Runtime.getField(module.context.storage.data, "self", 1280347020, true);
						object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
						object openCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
						object openCell = (openCells != null) ? global::haxe.root.Reflect.field(openCells, cellId) : null;
						object cellTime = (openCell != null) ? global::haxe.lang.Runtime.getField(openCell, "time", 1291635725, true) : null;
						if (time < ((cellTime != null) ? global::haxe.lang.Runtime.toDouble(cellTime) : 0d) + changeEnemyPeriod3)
						{
							throw global::haxe.lang.HaxeException.wrap("Прошло недостаточно времени для смены соперника");
						}
						
						context.modules.transaction.changes.push(global::evtedor.core.Change.ExecuteServerCommand("findZoneOpponents", new global::haxe.root.Array(new object[]{new global::haxe.root.Array(new object[]{cellId}), false})));
					}
					
					break;
				}
				
				
				default:
				{
					// Any other cell type, mission and story included, cannot change opponents;
					// the message names the offending type.
					throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Попытка сменить соперника для ячейки типа ", cellType));
				}
				
			}
		}

		
		/// <summary>
		/// Converts the time elapsed since the last spawn into a number of spawn attempts and hands
		/// them to spawnBases.
		/// </summary>
		public virtual void spawnBase(double time)
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object lastSpawnTimeValue = (globalMap != null) ? (object) global::haxe.lang.Runtime.getField_f(globalMap, "lastSpawnTime", 717269682, true) : null;
			double lastSpawnTime = (lastSpawnTimeValue != null) ? global::haxe.lang.Runtime.toDouble(lastSpawnTimeValue) : 0d;
			// A zero or missing lastSpawnTime means spawning has never run: the current time
			// becomes the starting point and no base spawns on this call.
			if (lastSpawnTime == 0d)
			{
				global::haxe.Log.trace.__hx_invoke2_o(0d, "first time skip", 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBase", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{62d}));
				context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "lastSpawnTime"}), (object) time);
				return;
			}
			
			// Times are in milliseconds, so the difference is divided by 1000 and truncated to
			// whole seconds.
			int passedSeconds = (int) ((time - lastSpawnTime) / 1000d);
			double secondsToSpawn = global::haxe.lang.Runtime.toDouble(context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "secondsToSpawn"})));
			// Example: lastSpawnTime 1,000,000, time 1,600,000 and secondsToSpawn 120 give 600
			// seconds, 5 attempts and an interval start of 1,120,000, the end of the first spawn
			// period, which bounds the battle-report times. With fewer than secondsToSpawn seconds
			// passed the count is 0, yet spawnBases still stores time as lastSpawnTime.
			this.spawnBases(time, lastSpawnTime + secondsToSpawn * 1000d, (int) (passedSeconds / secondsToSpawn));
		}

		
		/// <summary>
		/// Puts an NPC base on one randomly chosen mission cell owned by the player that is not
		/// listed in usedCellIds, and returns that cell's id.
		/// </summary>
		public virtual string spawnMissionNpc(double time, global::haxe.root.Array usedCellIds)
		{
			global::haxe.root.Array foundCellIds = new global::haxe.root.Array();
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			// The player's userId must exist; every ownership test in this class compares an open
			// cell's playerId with it.
			string checkUserID = (self != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "userId", 1106197254, true)) : null;
			string userID = null;
			if (checkUserID != null)
			{
				userID = checkUserID;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:82: characters 22-61)");
			}
			
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "globalMap", 1487753465, true) : null;
			object checkOpenCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object openCells = null;
			if (checkOpenCells != null)
			{
				openCells = checkOpenCells;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:83: characters 21-73)");
			}
			
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
			while (index < keys.length)
			{
				string cellId = global::haxe.lang.Runtime.toString(keys.__get(index));
				index++;
				string cellPlayerId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(openCells, cellId), "playerId", 1213433244, true));
				// Only cells whose stored playerId equals the player's id qualify; cells without a
				// playerId are skipped.
				if (cellPlayerId != null && cellPlayerId == userID)
				{
					object cellDef = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
					if (cellDef != null)
					{
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:86: characters 21-69)");
					}
					
					// indexOf returns -1 for ids not in usedCellIds, so only mission cells not
					// used yet are collected.
					if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "mission" && usedCellIds.indexOf(cellId, null) == -1)
					{
						foundCellIds.push(cellId);
					}
				}
				
			}
			
			// Throws when no owned, unused mission cell remains, so the caller never receives an
			// empty id.
			if (foundCellIds.length == 0)
			{
				throw global::haxe.lang.HaxeException.wrap("Невозможно найти ячейку для спауна сложного противника");
			}
			
			int foundCount = foundCellIds.length;
			// The random draw is scaled by the count and truncated to an index; with three cells a
			// draw of 0.7 gives 2.1 and so index 2.
			string mapId = global::haxe.lang.Runtime.toString(foundCellIds.__get((int) (context.modules.random.random() * foundCount)));
			// Passes time as both time and interval start and createReport false, so mission
			// spawns write no battle report.
			this.spawnNpcBase(time, time, mapId, false, 0);
			return mapId;
		}

		
		/// <summary>
		/// limitDef maps threshold strings to limits; returns the limit stored under the largest
		/// threshold not above takenCount.
		/// </summary>
		public virtual int getSpawnLimit(object limitDef, int takenCount)
		{
			// -1 marks that no threshold has qualified yet, which also means negative thresholds
			// are never selected.
			int minDiff = -1;
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(limitDef);
			while (index < keys.length)
			{
				object nextValue = global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(keys.__get(index++)));
				// A threshold is skipped when it is above takenCount or below the best one so far.
				// Example: keys "0", "3" and "6" with takenCount 4 keep 0, then 3, skip 6, so the
				// limit under "3" is returned.
				if (takenCount < global::haxe.lang.Runtime.toInt(nextValue) || global::haxe.lang.Runtime.toInt(nextValue) < minDiff)
				{
				}
				else
				{
					minDiff = global::haxe.lang.Runtime.toInt(nextValue);
				}
				
			}
			
			// Fails when every threshold exceeds takenCount, for example when the table has no "0"
			// row and no zone is taken.
			if (minDiff == -1)
			{
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Не удалось получить лимит из дефа для значения takenCount = ", global::haxe.lang.Runtime.toString((object) takenCount)));
			}
			
			// The chosen threshold is turned back into its key string to read the limit.
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(limitDef, global::haxe.root.Std.@string((object) minDiff)));
		}

		
		/// <summary>
		/// Runs up to spawnCount random spawn attempts over the player's zone and story cells. Each
		/// successful attempt either reserves a zone for a server-found opponent or puts an NPC
		/// base on the cell at once; the attempts stop early on the session limit, on running out
		/// of cells or when the spawn chance reaches zero.
		/// </summary>
		public virtual void spawnBases(double time, double npcSpawnIntervalStartTime, int spawnCount)
		{
			// lastSpawnTime is set to time first, so the whole elapsed period counts as used even
			// when the loop spawns fewer than spawnCount bases or none.
			context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "lastSpawnTime"}), (object) time);
			// playerSpawnCellIds holds the player's zones that may receive a server-found
			// opponent; npcSpawnCellIds holds the player's zones and story cells that may receive
			// an NPC base.
			global::haxe.root.Array playerSpawnCellIds = new global::haxe.root.Array();
			global::haxe.root.Array npcSpawnCellIds = new global::haxe.root.Array();
			// currEnemyCount counts zone and story cells not held by the player, currNpcCount
			// those among them with an npcMapId; both grow as spawns happen below.
			int currEnemyCount = 0;
			int currNpcCount = 0;
			// Number of zone and story cells with takenCount above zero; it selects the row of
			// both spawn limits.
			int countZonesWithPlayers = 0;
			// spawnRnd is the base spawn chance in percent, shrunk below as enemies approach
			// enemiesLimit.
			int magicGdNumber = global::haxe.lang.Runtime.toInt(context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "spawnRnd"})));
			int currentLevel = context.modules.player.getCurrentLevel();
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			string checkUserID = (self != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "userId", 1106197254, true)) : null;
			string userID = null;
			if (checkUserID != null)
			{
				userID = checkUserID;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:124: characters 22-61)");
			}
			
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "globalMap", 1487753465, true) : null;
			object checkOpenCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object openCells = null;
			if (checkOpenCells != null)
			{
				openCells = checkOpenCells;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:126: characters 21-73)");
			}
			
			// Collects the cells handed to server-found opponents in this call; they go out in one
			// command after the loop.
			global::haxe.root.Array freeZonesWithRating = new global::haxe.root.Array(new object[0]);
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
			while (index < keys.length)
			{
				string cellId = global::haxe.lang.Runtime.toString(keys.__get(index));
				index++;
				object cell = global::haxe.root.Reflect.field(openCells, cellId);
				object cellDef = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
				if (cellDef != null)
				{
				}
				else
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:130: characters 27-75)");
				}
				
				// Only zone and story cells take part; mines, missions and other types are ignored
				// for spawning.
				if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "zone" || global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "story")
				{
					string cellOwner = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "playerId", 1213433244, true));
					bool isPlayer = cellOwner != null && cellOwner == userID;
					// A cell counts as holding an NPC base when its npcMapId is set.
					bool isnpcMapSpawned = !(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "npcMapId", 1890799606, true)) == null);
					// Story cells owned by the player can only get NPC bases, while zones can get
					// either kind.
					if (isPlayer)
					{
						npcSpawnCellIds.push(cellId);
						if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "zone")
						{
							playerSpawnCellIds.push(cellId);
						}
						
					}
					else if (!isPlayer || isnpcMapSpawned)
					{
						currEnemyCount++;
						if (isnpcMapSpawned)
						{
							currNpcCount++;
						}
						
					}
					
					// takenCount is counted for owned and enemy cells alike; a missing value
					// counts as 0.
					object takenCount = global::haxe.lang.Runtime.getField(cell, "takenCount", 941034760, true);
					if (((takenCount != null) ? global::haxe.lang.Runtime.toInt(takenCount) : 0) > 0)
					{
						countZonesWithPlayers++;
					}
					
				}
				
			}
			
			// Both limits use the same countZonesWithPlayers row; enemiesLimit shapes the spawn
			// chance, enemiesLimitInSession caps how many this call may add.
			int enemiesLimit = this.getSpawnLimit(context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "enemiesLimit"})), countZonesWithPlayers);
			int enemiesLimitInSession = this.getSpawnLimit(context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "enemiesLimitInSession"})), countZonesWithPlayers);
			global::haxe.Log.trace.__hx_invoke2_o(0d, global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("enemiesNow: ", global::haxe.lang.Runtime.toString((object) currEnemyCount)), " | enemiesLimitInSession: "), global::haxe.lang.Runtime.toString((object) enemiesLimitInSession)), " | enemiesLimit: "), global::haxe.lang.Runtime.toString((object) enemiesLimit)), " | magicGdNumber: "), global::haxe.lang.Runtime.toString((object) magicGdNumber)), " | spawnForPlayers: "), global::haxe.lang.Runtime.toString((object) playerSpawnCellIds.length)), " | spawnForNpc: "), global::haxe.lang.Runtime.toString((object) npcSpawnCellIds.length)), 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{150d}));
			global::haxe.Log.trace.__hx_invoke2_o(0d, global::haxe.lang.Runtime.concat("count to spawn:", global::haxe.lang.Runtime.toString((object) spawnCount)), 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{156d}));
			// globalCount freezes the enemy count from before the loop, so currEnemyCount -
			// globalCount is the number spawned in this call.
			int globalCount = currEnemyCount;
			int spawnIndex = 0;
			// Each iteration is one attempt; an attempt that loses its random roll still uses up
			// one of spawnCount.
			while (spawnIndex < spawnCount)
			{
				spawnIndex++;
				// Example: enemiesLimitInSession 2 ends the loop after the second successful spawn
				// even when attempts remain.
				if (currEnemyCount - globalCount >= enemiesLimitInSession)
				{
					break;
				}
				
				// Cells leave both lists once used, so after every owned zone and story cell is
				// taken the loop ends.
				if (playerSpawnCellIds.length == 0 && npcSpawnCellIds.length == 0)
				{
					global::haxe.Log.trace.__hx_invoke2_o(0d, "no free zones", 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{164d}));
					break;
				}
				
				// Spawn chance falls linearly with the number of enemies. Example: spawnRnd 80, 2
				// enemies and enemiesLimit 8 give 80 × (1 − 0.25) = 60; at 8 or more enemies the
				// value is 0 or less and the loop ends.
				int needSpawnRnd = (int) (magicGdNumber * (1d - (double) currEnemyCount / (double) enemiesLimit));
				global::haxe.Log.trace.__hx_invoke2_o(0d, global::haxe.lang.Runtime.concat("needSpawnRnd: ", global::haxe.lang.Runtime.toString((object) needSpawnRnd)), 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{169d}));
				if (needSpawnRnd <= 0)
				{
					break;
				}
				
				// The attempt succeeds when needSpawnRnd is at least the truncated random() × 100;
				// with draws in [0,1) that runs 0 to 99, so 60 wins on 61 of the 100 values.
				if (needSpawnRnd >= (int) (context.modules.random.random() * 100d))
				{
					global::haxe.Log.trace.__hx_invoke2_o(0d, "one spawn going...", 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{174d}));
					// spawnPerLevel is walked in order, keeping the pvp and pve weights of the
					// last entry whose minLevel is not above the player's level; the walk stops at
					// the first higher minLevel, so the table must be sorted by minLevel. With no
					// entry matched both weights stay 1.
					global::haxe.root.Array spawnRND = (global::haxe.root.Array) context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "spawnPerLevel"}));
					int minCoef = 1;
					int maxCoef = 1;
					int levelIndex = 0;
					while (levelIndex < spawnRND.length)
					{
						object value = spawnRND.__get(levelIndex);
						levelIndex++;
						if (currentLevel >= (int) global::haxe.lang.Runtime.getField_f(value, "minLevel", 1771733650, true))
						{
							minCoef = (int) global::haxe.lang.Runtime.getField_f(value, "pvp", 5596074, true);
							maxCoef = (int) global::haxe.lang.Runtime.getField_f(value, "pve", 5596063, true);
						}
						else
						{
							break;
						}
						
					}
					
					// realPlayerSpawnRnd is the percent chance that this spawn goes to a
					// server-found opponent instead of an NPC; it stays 0 while there are no
					// enemies.
					int realPlayerSpawnRnd = 0;
					if (currEnemyCount > 0)
					{
						// Example: pvp 1, pve 3 and 2 NPC bases among 4 enemies give 0.25 × (4 /
						// 4) × 100 = 25; the larger the NPC share of enemies, the higher the
						// chance of a real-player spawn.
						realPlayerSpawnRnd = (int) ((double) minCoef / (double) (minCoef + maxCoef) * ((double) (2 * currNpcCount) / (double) currEnemyCount) * 100d);
					}
					
					global::haxe.Log.trace.__hx_invoke2_o(0d, global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("realPlayerRnd: ", global::haxe.lang.Runtime.toString((object) realPlayerSpawnRnd)), " | pvp: "), global::haxe.lang.Runtime.toString((object) minCoef)), " | pve: "), global::haxe.lang.Runtime.toString((object) maxCoef)), " | enemiesNpcNow: "), global::haxe.lang.Runtime.toString((object) currNpcCount)), " | enemiesNow: "), global::haxe.lang.Runtime.toString((object) currEnemyCount)), " | (2*enemiesNpcNow/enemiesNow): "), global::haxe.lang.Runtime.toString((object) ((double) (2 * currNpcCount) / (double) currEnemyCount))), " | (pvp/(pvp + pve)"), global::haxe.lang.Runtime.toString((object) ((double) minCoef / (double) (minCoef + maxCoef)))), 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{194d}));
					// Below levelToRealSpawn the chance becomes -1, which no roll can beat, so
					// only NPC bases spawn.
					if (currentLevel < global::haxe.lang.Runtime.toInt(context.defs._get(new global::haxe.root.Array(new object[]{"spawnSettings", "levelToRealSpawn"}))))
					{
						global::haxe.Log.trace.__hx_invoke2_o(0d, "level less then 5", 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{204d}));
						realPlayerSpawnRnd = -1;
					}
					
					global::haxe.Log.trace.__hx_invoke2_o(0d, global::haxe.lang.Runtime.concat("real player rnd : ", global::haxe.lang.Runtime.toString((object) realPlayerSpawnRnd)), 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{207d}));
					string newCell = null;
					// A real-player spawn needs a remaining zone and a roll below
					// realPlayerSpawnRnd; otherwise the attempt falls through to an NPC spawn if
					// any cell is left.
					if (playerSpawnCellIds.length > 0 && realPlayerSpawnRnd > (int) (context.modules.random.random() * 100d))
					{
						int playerCellCount = playerSpawnCellIds.length;
						newCell = global::haxe.lang.Runtime.toString(playerSpawnCellIds.__get((int) (context.modules.random.random() * playerCellCount)));
						// The chosen cell leaves both lists so no later attempt in this call picks
						// it again.
						playerSpawnCellIds.remove(newCell);
						npcSpawnCellIds.remove(newCell);
						global::haxe.Log.trace.__hx_invoke2_o(0d, global::haxe.lang.Runtime.concat("spawn real player on ", newCell), 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{213d}));
						// The cell is only collected here; the server request for all collected
						// cells is queued after the loop.
						freeZonesWithRating.push(newCell);
						// Removes any npcMapId from the stored cell; the ownership fields are not
						// touched at this point.
						context.storage._delete(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", newCell, "npcMapId"}));
					}
					else if (npcSpawnCellIds.length > 0)
					{
						int npcCellCount = npcSpawnCellIds.length;
						newCell = global::haxe.lang.Runtime.toString(npcSpawnCellIds.__get((int) (context.modules.random.random() * npcCellCount)));
						npcSpawnCellIds.remove(newCell);
						playerSpawnCellIds.remove(newCell);
						global::haxe.Log.trace.__hx_invoke2_o(0d, global::haxe.lang.Runtime.concat("spawn npc on ", newCell), 0d, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnBases", "evtedor.modules.GlobalMapModule", "GlobalMapModule.hx"}, new int[]{1981972957}, new double[]{221d}));
						// NPC spawns write a battle report dated randomly between
						// npcSpawnIntervalStartTime and time, passing -1 as lost rating in step
						// with the changeRating(-1) below.
						this.spawnNpcBase(time, npcSpawnIntervalStartTime, newCell, true, -1);
						context.modules.player.changeRating(-1);
						// Each NPC spawn pushes a LoseCell event for the cell; real-player spawns
						// push none here.
						context.modules.commandEvents.events.push(Event.LoseCell(newCell));
						// Raising currNpcCount keeps the next attempt's realPlayerSpawnRnd in step
						// with the new NPC base.
						currNpcCount++;
					}
					
					// newCell stays null when the real-player roll failed and no NPC cell was
					// left; such an attempt does not raise the enemy count.
					if (newCell != null)
					{
						currEnemyCount++;
					}
					
				}
				
			}
			
			// All real-player cells go out in one findZoneOpponents command with true as its
			// second argument.
			if (freeZonesWithRating.length > 0)
			{
				context.modules.transaction.changes.push(global::evtedor.core.Change.ExecuteServerCommand("findZoneOpponents", new global::haxe.root.Array(new object[]{freeZonesWithRating, true})));
			}
			
		}

		
		/// <summary>
		/// Replaces whatever holds cellId with an NPC base and returns the chosen npcMapId. Mission
		/// cells use normal maps from the next pack up, informersBase cells normal maps from the
		/// rating's own pack, and every other type the normal-or-hard choice of
		/// getNpcMapCandidates.
		/// </summary>
		public virtual string spawnNpcBase(double time, double intervalStartTime, string cellId, bool createReport, int lostRating)
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object player = (self != null) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null;
			object npcRating = (player != null) ? global::haxe.lang.Runtime.getField(player, "npcRating", 783851742, true) : null;
			// A missing npcRating counts as 0 for pack selection.
			int playerRating = (npcRating != null) ? global::haxe.lang.Runtime.toInt(npcRating) : 0;
			global::haxe.root.Array candidates = null;
			bool hard = false;
			object cellDef = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
			if (cellDef != null)
			{
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:242: characters 23-71)");
			}
			
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "mission")
			{
				// Shift 1 selects the pack after the one matching the rating, so mission bases
				// come one pack higher.
				candidates = this.getNormalMapCandidates(cellId, playerRating, 1);
				hard = false;
			}
			else if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "informersBase")
			{
				candidates = this.getNormalMapCandidates(cellId, playerRating, 0);
				hard = false;
			}
			else
			{
				// The candidates object carries the map list under maps and the hard flag, which
				// setNpcMapData stores on the cell.
				object npcCandidates = this.getNpcMapCandidates(cellId, playerRating);
				candidates = (global::haxe.root.Array) global::haxe.lang.Runtime.getField(npcCandidates, "maps", 1213611607, true);
				hard = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(npcCandidates, "hard", 1158164203, true));
			}
			
			// Prefers maps that no other open cell already uses.
			string npcMapId = this.chooseNpcMapFromCandidates(candidates);
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "globalMap", 1487753465, true) : null;
			object openCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object checkCell = (openCells != null) ? global::haxe.root.Reflect.field(openCells, cellId) : null;
			object storedCell = null;
			if (checkCell != null)
			{
				storedCell = checkCell;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:257: characters 31-91)");
			}
			
			// Changes are made on the object returned by copyObjectDynamic and written back with a
			// single _set further down.
			object cell = global::evtedor.core.CopyObject.copyObjectDynamic(storedCell);
			string cellPlayerID = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "playerId", 1213433244, true));
			object self2 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			string checkUserID = (self2 != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self2, "userId", 1106197254, true)) : null;
			string userID = null;
			if (checkUserID != null)
			{
				userID = checkUserID;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:258: characters 50-89)");
			}
			
			// Taking the cell away affects zone tribute only when the player held it.
			if ((cellPlayerID != null ? cellPlayerID : null) == userID)
			{
				if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "zone" || global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "story")
				{
					// Tribute is banked at the current captured zone count before the count drops,
					// so time already passed is paid at the old rate; moving the decrement above
					// this call would rate that time with one zone less.
					context.modules.globalMap.updateZoneTribute(time);
					object self3 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
					object globalMap1 = (self3 != null) ? global::haxe.lang.Runtime.getField(self3, "globalMap", 1487753465, true) : null;
					object capturedZoneCount = (globalMap1 != null) ? global::haxe.lang.Runtime.getField(globalMap1, "capturedZoneCount", 852253189, true) : null;
					// A missing capturedZoneCount is read as 0, so the stored count can go to -1;
					// getZonesTributeRate and getTributeLimit clamp negative counts to row 0.
					context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "capturedZoneCount"}), (object) (((capturedZoneCount != null) ? global::haxe.lang.Runtime.toInt(capturedZoneCount) : 0) - 1));
				}
				
			}
			
			// Dropping playerMapId and playerId ends the previous holding; doForOwnCells,
			// getOwnZones and the spawn lists stop treating the cell as the player's.
			global::haxe.root.Reflect.deleteField(cell, "playerMapId");
			global::haxe.root.Reflect.deleteField(cell, "playerId");
			this.setNpcMapData(time, cell, cellDef, npcMapId, hard);
			context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}), cell);
			// Sets the cell's battle reward to false, as setOpenCell does for new NPC cells.
			context.modules.battle.setCellBattleReward(cellId, (object) false);
			if (createReport)
			{
				// Example: interval start 1,120,000 and time 1,600,000 give a range of 480,000, so
				// the report seed falls from 1,120,000 up to just below 1,600,000; a start after
				// time gives range 0 and the seed equals the start.
				double timeRange = global::System.Math.Max(time - intervalStartTime, 0d);
				double seed = intervalStartTime + global::System.Math.Floor(context.modules.random.random() * timeRange);
				string checkCellType = global::haxe.lang.Runtime.toString(context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId, "type"})));
				if (checkCellType != null)
				{
				}
				else
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:276: characters 28-81)");
				}
				
				// lostRating goes straight into the report; spawnBases passes -1, the other
				// callers in this class pass 0 with no report.
				context.modules.battleReports.addReport(BattleReportFactory.createNpcBaseSpawnBattleReport(seed, cellId, checkCellType, npcMapId, lostRating));
			}
			
			return npcMapId;
		}

		
		/// <summary>
		/// Picks a random bonus hero for a temporary buff cell from the list for the player's
		/// headquarters level and writes it into the cell's bonusHero.
		/// </summary>
		public virtual void setupTemporaryBuffCellBonusHero(object cell)
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object levels = (self != null) ? global::haxe.lang.Runtime.getField(self, "levels", 609205871, true) : null;
			object headquarters = (levels != null) ? global::haxe.root.Reflect.field(levels, "headquarters") : null;
			// A missing headquarters level counts as 0.
			int hqLevel = (headquarters != null) ? global::haxe.lang.Runtime.toInt(headquarters) : 0;
			global::haxe.root.Array bonusHeroesByHqLevel = (global::haxe.root.Array) context.defs._get(new global::haxe.root.Array(new object[]{"temporaryBuffCellSettings", "bonusHeroes"}));
			// Levels beyond the table use its last row. Example: three rows and headquarters level
			// 5 use row 2.
			global::haxe.root.Array bonusHeroes = (global::haxe.root.Array) bonusHeroesByHqLevel.__get((hqLevel < bonusHeroesByHqLevel.length) ? hqLevel : bonusHeroesByHqLevel.length - 1);
			int bonusHeroCount = bonusHeroes.length;
			global::haxe.lang.Runtime.setField(cell, "bonusHero", 440206905, (object) global::haxe.lang.Runtime.toString(bonusHeroes.__get((int) (context.modules.random.random() * bonusHeroCount))));
		}

		
		/// <summary>
		/// Picks one rewardConsumables entry of the cell definition by weight and returns a new
		/// object holding its consumable id and amount.
		/// </summary>
		public virtual object chooseTemporaryBuffCellRewardConsumable(object cellDef)
		{
			RandomModule random = context.modules.random;
			object rewardConsumables = global::haxe.lang.Runtime.getField(cellDef, "rewardConsumables", 1254608705, true);
			GlobalMapModule_chooseTemporaryBuffCellRewardConsumable_291__Fun weightFunc;
			// The weight function object is built once and kept in the static __hx_current, so
			// later calls reuse the same instance.
			if (GlobalMapModule_chooseTemporaryBuffCellRewardConsumable_291__Fun.__hx_current != null)
			{
				weightFunc = GlobalMapModule_chooseTemporaryBuffCellRewardConsumable_291__Fun.__hx_current;
			}
			else
			{
				weightFunc = new GlobalMapModule_chooseTemporaryBuffCellRewardConsumable_291__Fun();
				GlobalMapModule_chooseTemporaryBuffCellRewardConsumable_291__Fun.__hx_current = weightFunc;
			}
			
			object chosen = random.weightedRandom(rewardConsumables, weightFunc);
			string consumableId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(chosen, "consumableId", 103682910, true));
			int amount = (int) global::haxe.lang.Runtime.getField_f(chosen, "amount", 1426264536, true);
			// A fresh object is returned, so storing it on a cell does not store the definition
			// entry itself.
			return new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{consumableId}, new int[]{1248019663}, new double[]{amount});
		}

		
		/// <summary>
		/// Gives the open mine cellId to the player at mineLevel and drops its stored name.
		/// </summary>
		public virtual void captureMine(double commandTime, string cellId, int mineLevel)
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object openCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object checkCell = (openCells != null) ? global::haxe.root.Reflect.field(openCells, cellId) : null;
			object storedCell = null;
			if (checkCell != null)
			{
				storedCell = checkCell;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:296: characters 32-92)");
			}
			
			// as_MineMapCell views the stored cell as a mine cell; the object returned by
			// copyObjectDynamic is the one changed and stored.
			object cell = global::evtedor.core.CopyObject.copyObjectDynamic(CastTools.as_MineMapCell(storedCell));
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			string checkUserID = (self1 != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self1, "userId", 1106197254, true)) : null;
			string userID = null;
			if (checkUserID != null)
			{
				userID = checkUserID;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:298: characters 25-64)");
			}
			
			global::haxe.lang.Runtime.setField(cell, "playerId", 1213433244, (object) userID);
			global::haxe.lang.Runtime.setField(cell, "mineLevel", 206537201, (object) mineLevel);
			// The cell is stored before name is deleted, so the deletion reaches the new entry.
			context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}), cell);
			context.modules.battle.removeCurrentBattleReward();
			context.storage._delete(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "name"}));
		}

		
		/// <summary>
		/// Returns heroLimit from the definition of the open cell whose playerMapId equals mapId,
		/// read as a mine definition; returns 0 when no open cell has that map.
		/// </summary>
		public virtual int getHeroLimit(string mapId)
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object checkOpenCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object openCells = null;
			if (checkOpenCells != null)
			{
				openCells = checkOpenCells;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:307: characters 21-73)");
			}
			
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
			while (index < keys.length)
			{
				string cellId = global::haxe.lang.Runtime.toString(keys.__get(index));
				index++;
				string cellMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(openCells, cellId), "playerMapId", 167693942, true));
				// The first match in key order wins.
				if (cellMapId != null && cellMapId == mapId)
				{
					object cellDef = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
					if (cellDef != null)
					{
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:310: characters 31-79)");
					}
					
					return (int) global::haxe.lang.Runtime.getField_f(CastTools.to_GlobalMapCellMineDef(cellDef), "heroLimit", 827600097, true);
				}
				
			}
			
			return 0;
		}

		
		/// <summary>
		/// Gives every open playerBase or mission cell without a playerId to the current player;
		/// cells that already have any playerId keep it.
		/// </summary>
		public virtual void initOwnCellsPlayerId()
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object checkOpenCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object openCells = null;
			if (checkOpenCells != null)
			{
				openCells = checkOpenCells;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:321: characters 21-73)");
			}
			
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			string checkUserID = (self1 != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self1, "userId", 1106197254, true)) : null;
			string userID = null;
			if (checkUserID != null)
			{
				userID = checkUserID;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:322: characters 24-65)");
			}
			
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
			while (index < keys.length)
			{
				string cellId = global::haxe.lang.Runtime.toString(keys.__get(index));
				index++;
				object cellDef = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
				if (cellDef != null)
				{
				}
				else
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:325: characters 27-75)");
				}
				
				if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "playerBase" || global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "mission")
				{
					if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(openCells, cellId), "playerId", 1213433244, true)) == null)
					{
						context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "playerId"}), (object) userID);
					}
					
				}
				
			}
			
		}

		
		/// <summary>
		/// Writes level to the first open cell owned by the player whose definition is a player
		/// base, then stops; when the player owns no such cell nothing is written.
		/// </summary>
		public virtual void setOwnBaseLevel(int level)
		{
			GlobalMapModule module = this;
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object checkOpenCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object openCells = null;
			if (checkOpenCells != null)
			{
				openCells = checkOpenCells;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:336: characters 21-73)");
			}
			
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			string checkUserID = (self1 != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self1, "userId", 1106197254, true)) : null;
			string userID = null;
			if (checkUserID != null)
			{
				userID = checkUserID;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:337: characters 24-65)");
			}
			
			bool cellFound = false;
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
			while (index < keys.length)
			{
				string cellId = global::haxe.lang.Runtime.toString(keys.__get(index));
				index++;
				string cellPlayerId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(openCells, cellId), "playerId", 1213433244, true));
				if (cellPlayerId != null && cellPlayerId == userID)
				{
					object cellDef = module.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
					if (cellDef != null)
					{
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:342: characters 35-83)");
					}
					
					// A non-null result of as_GlobalMapCellPlayerBaseDef is the test for a
					// player-base definition.
					if (CastTools.as_GlobalMapCellPlayerBaseDef(cellDef) != null)
					{
						module.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "level"}), (object) level);
						cellFound = true;
					}
					
				}
				
				if (cellFound)
				{
					break;
				}
				
			}
			
		}

		
		/// <summary>
		/// Copies mineLevel and owner from storage.data.map and the owner player's name from
		/// storage.data.owner into openCells[cellId]; each field is written only when its source is
		/// present, so missing data leaves the old value.
		/// </summary>
		public virtual void updateMineLevel(string cellId)
		{
			GlobalMapModule module = this;
			object map = global::haxe.lang.Runtime.getField(context.storage.data, "map", 5442204, true);
			object mineLevel = (map != null) ? global::haxe.lang.Runtime.getField(map, "mineLevel", 206537201, true) : null;
			if (mineLevel != null)
			{
				module.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "mineLevel"}), mineLevel);
			}
			
			object map1 = global::haxe.lang.Runtime.getField(context.storage.data, "map", 5442204, true);
			string mapOwner = (map1 != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(map1, "owner", 947296307, true)) : null;
			if (mapOwner != null)
			{
				module.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "playerId"}), (object) mapOwner);
			}
			
			object owner = global::haxe.lang.Runtime.getField(context.storage.data, "owner", 947296307, true);
			object ownerPlayer = (owner != null) ? global::haxe.lang.Runtime.getField(owner, "player", 934865761, true) : null;
			string ownerName = (ownerPlayer != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(ownerPlayer, "name", 1224700491, true)) : null;
			if (ownerName != null)
			{
				module.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "name"}), (object) ownerName);
			}
			
		}

		
		/// <summary>
		/// Sets the cell level from owner.player.exp through player.getLevel; without exp the level
		/// is left as it is.
		/// </summary>
		public virtual void updateCellLevel(string cellId)
		{
			GlobalMapModule module = this;
			object owner = global::haxe.lang.Runtime.getField(context.storage.data, "owner", 947296307, true);
			object ownerPlayer = (owner != null) ? global::haxe.lang.Runtime.getField(owner, "player", 934865761, true) : null;
			object exp = (ownerPlayer != null) ? global::haxe.lang.Runtime.getField(ownerPlayer, "exp", 5049501, true) : null;
			if (exp != null)
			{
				module.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "level"}), (object) module.context.modules.player.getLevel(global::haxe.lang.Runtime.toInt(exp)));
			}
			
		}

		
		/// <summary>
		/// A cell is open exactly when openCells has an entry for it; missing self, globalMap or
		/// openCells give false instead of throwing.
		/// </summary>
		public virtual bool isCellOpen(string cellId)
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object openCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			return !(((openCells != null) ? global::haxe.root.Reflect.field(openCells, cellId) : null) == null);
		}

		
		/// <summary>
		/// True when the open cell has any takeoverTime value; cells that are not open give false.
		/// </summary>
		public virtual bool isCellEverTakenOver(string cellId)
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object openCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object openCell = (openCells != null) ? global::haxe.root.Reflect.field(openCells, cellId) : null;
			if (openCell != null)
			{
				return !(global::haxe.lang.Runtime.getField(openCell, "takeoverTime", 1823906504, true) == null);
			}
			
			return false;
		}

		
		/// <summary>
		/// A cell is locked only when its definition has a fogRestriction that is not met; an
		/// unknown cell id throws.
		/// </summary>
		public virtual bool isCellLocked(string cellId)
		{
			bool locked = false;
			object cellDef = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
			if (cellDef != null)
			{
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:373: characters 23-71)");
			}
			
			object fogRestriction = global::haxe.lang.Runtime.getField(cellDef, "fogRestriction", 1663583662, true);
			if (fogRestriction != null)
			{
				locked = !context.modules.restrictions.areRestrictionsMet(fogRestriction);
			}
			
			return locked;
		}

		
		/// <summary>
		/// Tells whether the player could buy cellId now: it needs a cost, a passing buyRestriction
		/// if it has one, and an open non-clanBase orthogonal neighbour.
		/// </summary>
		public virtual bool isCellBuyable(string cellId)
		{
			object cellDef = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
			if (cellDef != null)
			{
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:381: characters 23-71)");
			}
			
			// Decor cells start out as not buyable.
			bool buyable = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) != "decor";
			// A cell with no cost can never be bought, whatever its type.
			if (global::haxe.lang.Runtime.getField(cellDef, "cost", 1103412813, true) == null)
			{
				return false;
			}
			
			object buyRestriction = global::haxe.lang.Runtime.getField(cellDef, "buyRestriction", 443260518, true);
			if (buyRestriction != null)
			{
				// When a buyRestriction exists its result replaces the decor test, so the
				// restriction alone decides.
				buyable = context.modules.restrictions.areRestrictionsMet(buyRestriction);
			}
			
			if (buyable)
			{
				return this.isNeighbourCellOpen(cellId);
			}
			
			return false;
		}

		
		/// <summary>
		/// True when at least one of the four orthogonal neighbours of cellId is open and is not a
		/// clanBase.
		/// </summary>
		public virtual bool isNeighbourCellOpen(string cellId)
		{
			GlobalMapModule module = this;
			object cellDef = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
			if (cellDef != null)
			{
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:392: characters 23-71)");
			}
			
			// The two loops visit offsets -1 to 1 in x and y; the check below keeps only the four
			// orthogonal ones.
			int dx = -1;
			while (dx < 2)
			{
				int i = dx++;
				int dy = -1;
				while (dy < 2)
				{
					int j = dy++;
					// Skips the cell itself at (0,0) and the diagonals, where both offsets are
					// non-zero.
					if ((i == 0 && j == 0) || (i != 0 && j != 0))
					{
						continue;
					}
					
					bool neighbourValid = false;
					// Neighbours are found through the globalMapCellIndex table keyed "<x>x<y>".
					// Example: coords (3,5) try 2x5, 3x4, 3x6 and 4x5 in that order; positions
					// without an entry count as closed.
					string neighbourCellId = global::haxe.lang.Runtime.toString(context.defs._get(new global::haxe.root.Array(new object[]{"globalMapCellIndex", global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.toString((object) ((int) global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(cellDef, "coords", 1216652318, true), "x", 120, true) + i)), "x"), global::haxe.lang.Runtime.toString((object) ((int) global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(cellDef, "coords", 1216652318, true), "y", 121, true) + j)))})));
					if (neighbourCellId != null)
					{
						object self = global::haxe.lang.Runtime.getField(module.context.storage.data, "self", 1280347020, true);
						object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
						object openCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
						if (((openCells != null) ? global::haxe.root.Reflect.field(openCells, neighbourCellId) : null) != null)
						{
							string neighbourType = global::haxe.lang.Runtime.toString(module.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", neighbourCellId, "type"})));
							if (neighbourType != null)
							{
							}
							else
							{
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:400: characters 34-83)");
							}
							
							// An open clanBase neighbour does not make its neighbours reachable.
							neighbourValid = neighbourType != "clanBase";
						}
						
					}
					
					// Returns on the first valid neighbour.
					if (neighbourValid)
					{
						return true;
					}
					
				}
				
			}
			
			return false;
		}

		
		/// <summary>
		/// Player command that opens cellId: the cell must be closed, both restrictions of its
		/// definition must hold and an orthogonal neighbour must be open; only then is the cost
		/// spent and the cell opened.
		/// </summary>
		public virtual void openCell(double commandTime, string cellId, bool spendReal)
		{
			if (this.isCellOpen(cellId))
			{
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Ячейка ", cellId), " уже открыта!"));
			}
			
			object cellDef = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
			if (cellDef != null)
			{
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:414: characters 23-71)");
			}
			
			// Unlike isCellBuyable, opening enforces the fog restriction too, through
			// ensureRestrictionsMet called via a dynamic closure on the restrictions module.
			object fogRestriction = global::haxe.lang.Runtime.getField(cellDef, "fogRestriction", 1663583662, true);
			if (fogRestriction != null)
			{
				((global::haxe.lang.Function) new global::haxe.lang.Closure(context.modules.restrictions, "ensureRestrictionsMet", 607808855)).__hx_invoke1_o(0d, fogRestriction);
			}
			
			object buyRestriction = global::haxe.lang.Runtime.getField(cellDef, "buyRestriction", 443260518, true);
			if (buyRestriction != null)
			{
				((global::haxe.lang.Function) new global::haxe.lang.Closure(context.modules.restrictions, "ensureRestrictionsMet", 607808855)).__hx_invoke1_o(0d, buyRestriction);
			}
			
			// Checked after the restrictions, so a restriction failure is reported first.
			if (!this.isNeighbourCellOpen(cellId))
			{
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Не можем открыть ячейку ", cellId), ", так как не открыта хотя бы одна соседняя ячейка"));
			}
			
			// All checks come before spending, so a failing check throws before resources are
			// taken; cells without cost open for free, and spendReal is forwarded with a CellOpen
			// reason naming the cell.
			object cost = global::haxe.lang.Runtime.getField(cellDef, "cost", 1103412813, true);
			if (cost != null)
			{
				context.modules.player.spendResources(cost, ResourceChangeReason.CellOpen(cellId), (object) spendReal, null);
			}
			
			this.doOpenCell(commandTime, cellId, cellDef);
		}

		
		/// <summary>
		/// Opens cellId and every not-yet-open cell listed in its definition's openCells, records
		/// cellId as lastOpenedCell and pushes an OpenCell event; restrictions, neighbours and cost
		/// are not checked here.
		/// </summary>
		public virtual void doOpenCell(double time, string cellId, object cellDef)
		{
			GlobalMapModule module = this;
			this.setOpenCell(time, cellId);
			// The definition's openCells list names extra cells that open together with this one.
			global::haxe.root.Array nextOpenCells = (global::haxe.root.Array) global::haxe.lang.Runtime.getField(cellDef, "openCells", 921025639, true);
			if (nextOpenCells != null)
			{
				int index = 0;
				while (index < nextOpenCells.length)
				{
					string nextCellId = global::haxe.lang.Runtime.toString(nextOpenCells.__get(index));
					index++;
					// Already open cells are skipped so that setOpenCell does not rebuild their
					// stored owner, NPC base or times.
					if (!module.isCellOpen(nextCellId))
					{
						module.setOpenCell(time, nextCellId);
					}
					
				}
				
			}
			
			context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "lastOpenedCell"}), (object) cellId);
			// Only the requested cell gets an event, not the cells opened along with it.
			context.modules.commandEvents.events.push(Event.OpenCell(cellId));
		}

		
		/// <summary>
		/// Finds the first clanBase definition in key order and opens it free of charge at time 0
		/// when it is still closed and its fog and buy restrictions hold.
		/// </summary>
		public virtual void tryOpenClanBaseCell()
		{
			object cellDefs = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells"}));
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(cellDefs);
			while (index < keys.length)
			{
				string cellId = global::haxe.lang.Runtime.toString(keys.__get(index));
				index++;
				object cellDef = global::haxe.root.Reflect.field(cellDefs, cellId);
				if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "clanBase")
				{
					if (!this.isCellOpen(cellId))
					{
						object fogRestriction = global::haxe.lang.Runtime.getField(cellDef, "fogRestriction", 1663583662, true);
						// A missing restriction counts as met.
						bool restrictionMet = (fogRestriction != null) ? context.modules.restrictions.areRestrictionsMet(fogRestriction) : true;
						if (restrictionMet)
						{
							object buyRestriction = global::haxe.lang.Runtime.getField(cellDef, "buyRestriction", 443260518, true);
							// The buy restriction is checked with areRestrictionsMet, like the
							// fog restriction.
							restrictionMet = (buyRestriction != null) ? context.modules.restrictions.areRestrictionsMet(buyRestriction) : true;
						}
						
						if (restrictionMet)
						{
							this.doOpenCell(0d, cellId, cellDef);
						}
						
					}
					
					// Returns after the first clanBase definition even when it stayed closed, so
					// at most one clan base is considered per call.
					return;
				}
				
			}
			
		}

		
		/// <summary>
		/// Builds the stored state of a newly opened cell and writes it to openCells, replacing any
		/// entry already there.
		/// </summary>
		public virtual void setOpenCell(double time, string cellId)
		{
			GlobalMapModule module = this;
			object cellDef = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
			if (cellDef != null)
			{
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:478: characters 23-71)");
			}
			
			object newCell = null;
			// Mine cells start with their definition's mineLevel, mission cells belong to the
			// player from the start, other types store only cellId.
			switch (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)))
			{
				case "mine":
				{
					object mineLevel = global::haxe.lang.Runtime.getField_f(CastTools.to_GlobalMapCellMineDef(cellDef), "mineLevel", 206537201, true);
					newCell = new global::haxe.lang.DynamicObject(new int[]{75664925, 206537201}, new object[]{cellId, mineLevel}, new int[0], new double[0]);
					break;
				}
				
				
				case "mission":
				{
					object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
					string checkUserID = (self != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "userId", 1106197254, true)) : null;
					string userID = null;
					if (checkUserID != null)
					{
						userID = checkUserID;
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:485: characters 48-87)");
					}
					
					// Mission cells carry the player's id from the moment they open, which is what
					// spawnMissionNpc searches for.
					newCell = new global::haxe.lang.DynamicObject(new int[]{75664925, 1213433244}, new object[]{cellId, userID}, new int[0], new double[0]);
					break;
				}
				
				
				default:
				{
					newCell = new global::haxe.lang.DynamicObject(new int[]{75664925}, new object[]{cellId}, new int[0], new double[0]);
					break;
				}
				
			}
			
			bool isNpcCell = false;
			// A definition without owner yields a neutral cell with no NPC base and no server
			// request.
			string cellOwner = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "owner", 947296307, true));
			if (cellOwner != null)
			{
				bool isPlayerOwner = cellOwner == "player";
				// Zones stay NPC-held while the player is below level 4, even when their owner is
				// "player".
				if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "zone" && module.context.modules.player.getCurrentLevel() < 4)
				{
					isPlayerOwner = false;
				}
				
				// Player-owned cells get their opponent from the server; mines pass false as the
				// new-mine flag.
				if (isPlayerOwner)
				{
					if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "mine")
					{
						module.context.modules.transaction.changes.push(global::evtedor.core.Change.ExecuteServerCommand("findMineOpponents", new global::haxe.root.Array(new object[]{cellId, true, false})));
					}
					else
					{
						module.context.modules.transaction.changes.push(global::evtedor.core.Change.ExecuteServerCommand("findZoneOpponents", new global::haxe.root.Array(new object[]{new global::haxe.root.Array(new object[]{cellId}), true})));
					}
					
				}
				else
				{
					object self = global::haxe.lang.Runtime.getField(module.context.storage.data, "self", 1280347020, true);
					object player = (self != null) ? global::haxe.lang.Runtime.getField(self, "player", 934865761, true) : null;
					object npcRating = (player != null) ? global::haxe.lang.Runtime.getField(player, "npcRating", 783851742, true) : null;
					// Any other owner value, and low-level zones, get an NPC base chosen with the
					// player's npcRating, 0 when missing.
					module.setNpcMapState(time, newCell, cellDef, (npcRating != null) ? global::haxe.lang.Runtime.toInt(npcRating) : 0);
					isNpcCell = true;
				}
				
			}
			
			// Storage is written only after the cell object is complete.
			context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}), newCell);
			if (isNpcCell)
			{
				// NPC cells get their battle reward set to false once stored.
				context.modules.battle.setCellBattleReward(cellId, (object) false);
			}
			
		}

		
		/// <summary>
		/// Returns the normal map list of the cell's npcPack, taken from the pack matching
		/// npcRating moved npcPackShift packs further on when that pack exists.
		/// </summary>
		public virtual global::haxe.root.Array getNormalMapCandidates(string cellId, int npcRating, int npcPackShift)
		{
			global::haxe.root.Array npcPacks = (global::haxe.root.Array) context.defs._get(new global::haxe.root.Array(new object[]{"npcPacks"}));
			int index = 0;
			int len = npcPacks.length;
			while (index < len)
			{
				int i = index++;
				object npcPack = npcPacks.__get(i);
				if (npcRating >= (int) global::haxe.lang.Runtime.getField_f(npcPack, "minNpcRating", 1246145772, true) && npcRating <= (int) global::haxe.lang.Runtime.getField_f(npcPack, "maxNpcRating", 1178337690, true))
				{
					// Example: four packs, a rating in pack 1 and shift 1 use pack 2; a rating in
					// the last pack keeps it because 3 < 4 − 1 fails.
					if (i < npcPacks.length - npcPackShift)
					{
						npcPack = npcPacks.__get(i + npcPackShift);
					}
					
					string cellNpcPack = global::haxe.lang.Runtime.toString(context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId, "npcPack"})));
					if (cellNpcPack != null)
					{
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:521: characters 31-87)");
					}
					
					// Each pack holds maps by the definition's npcPack name, each with normal and
					// hard lists.
					return (global::haxe.root.Array) global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(npcPack, "maps", 1213611607, true), cellNpcPack), "normal", 812216871, true);
				}
				
			}
			
			// Thrown when no pack's rating range, both ends included, contains npcRating.
			throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("No npc map for cell ", cellId), " and npcRating "), global::haxe.lang.Runtime.toString((object) npcRating)));
		}

		
		/// <summary>
		/// Returns the first npcPacks entry whose inclusive rating range contains npcRating;
		/// overlapping ranges resolve to the earlier pack.
		/// </summary>
		public virtual object getNpcPack(int npcRating)
		{
			global::haxe.root.Array npcPacks = (global::haxe.root.Array) context.defs._get(new global::haxe.root.Array(new object[]{"npcPacks"}));
			int index = 0;
			while (index < npcPacks.length)
			{
				object value = npcPacks.__get(index);
				index++;
				if (npcRating >= (int) global::haxe.lang.Runtime.getField_f(value, "minNpcRating", 1246145772, true) && npcRating <= (int) global::haxe.lang.Runtime.getField_f(value, "maxNpcRating", 1178337690, true))
				{
					return value;
				}
				
			}
			
			throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("No NPC pack found for rating ", global::haxe.lang.Runtime.toString((object) npcRating)));
		}

		
		/// <summary>
		/// Removes the npcMapHard flag from every open cell that has it and leaves the NPC map
		/// itself in place; afterwards getNpcMapCandidates counts no hard bases.
		/// </summary>
		public virtual void unsetNpcMapHard()
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object checkOpenCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object openCells = null;
			if (checkOpenCells != null)
			{
				openCells = checkOpenCells;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:538: characters 21-73)");
			}
			
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
			while (index < keys.length)
			{
				string cellId = global::haxe.lang.Runtime.toString(keys.__get(index));
				index++;
				if (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(openCells, cellId), "npcMapHard", 2138349510, true) != null)
				{
					context.storage._delete(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "npcMapHard"}));
				}
				
			}
			
		}

		
		/// <summary>
		/// Chooses between the hard and normal map lists of the pack for npcRating, keeping the
		/// share of hard NPC bases on zone and story cells near the pack's hardMapsRatio.
		/// </summary>
		public virtual object getNpcMapCandidates(string cellId, int npcRating)
		{
			int normalMaps = 0;
			int hardMaps = 0;
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object checkOpenCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object openCells = null;
			if (checkOpenCells != null)
			{
				openCells = checkOpenCells;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:551: characters 25-77)");
			}
			
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
			while (index < keys.length)
			{
				string openCellId = global::haxe.lang.Runtime.toString(keys.__get(index));
				index++;
				object cell = global::haxe.root.Reflect.field(openCells, openCellId);
				// Only cells holding an NPC map are counted.
				if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "npcMapId", 1890799606, true)) != null)
				{
					string openCellType = global::haxe.lang.Runtime.toString(context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", openCellId, "type"})));
					if (openCellType != null)
					{
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:555: characters 29-82)");
					}
					
					switch (openCellType)
					{
						case "story":
						case "zone":
						{
							// normalMaps counts every NPC zone or story cell, hard ones included;
							// hardMaps counts only the hard ones.
							normalMaps++;
							object npcMapHard = global::haxe.lang.Runtime.getField(cell, "npcMapHard", 2138349510, true);
							if (npcMapHard != null && global::haxe.lang.Runtime.toBool(npcMapHard))
							{
								hardMaps++;
							}
							
							break;
						}
						
						default:
						{
							break;
						}
						
					}
					
				}
				
			}
			
			object npcPack = this.getNpcPack(npcRating);
			string cellNpcPack = global::haxe.lang.Runtime.toString(context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId, "npcPack"})));
			if (cellNpcPack != null)
			{
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:568: characters 23-79)");
			}
			
			object packMaps = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(npcPack, "maps", 1213611607, true), cellNpcPack);
			// Adding 1 to both counts means a map with no NPC bases starts at ratio 1 and gets
			// normal maps unless hardMapsRatio is at least 1. Example: ratio 0.3 with 3 NPC bases
			// none hard gives 1/4 = 0.25, so the hard list is returned; with one hard base 2/4 =
			// 0.5 exceeds 0.3 and the normal list is returned.
			if ((double) (hardMaps + 1) / (double) (normalMaps + 1) > global::haxe.lang.Runtime.getField_f(npcPack, "hardMapsRatio", 39323337, true))
			{
				global::haxe.root.Array normalCandidates = (global::haxe.root.Array) global::haxe.lang.Runtime.getField(packMaps, "normal", 812216871, true);
				return new global::haxe.lang.DynamicObject(new int[]{1158164203, 1213611607}, new object[]{false, normalCandidates}, new int[0], new double[0]);
			}
			
			global::haxe.root.Array hardCandidates = (global::haxe.root.Array) global::haxe.lang.Runtime.getField(packMaps, "hard", 1158164203, true);
			// The hard flag tells setNpcMapData to mark the cell npcMapHard.
			return new global::haxe.lang.DynamicObject(new int[]{1158164203, 1213611607}, new object[]{true, hardCandidates}, new int[0], new double[0]);
		}

		
		/// <summary>
		/// Gives a freshly built cell its NPC base: the definition's npcDefaultMapId wins and is
		/// never hard, otherwise the map comes from getNpcMapCandidates and
		/// chooseNpcMapFromCandidates.
		/// </summary>
		public virtual void setNpcMapState(double time, object cell, object cellDef, int npcRating)
		{
			GlobalMapModule module = this;
			string mapID = null;
			bool isHard = false;
			string checkNpcMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "npcDefaultMapId", 703682711, true));
			if (checkNpcMapId != null)
			{
				mapID = checkNpcMapId;
				isHard = false;
			}
			else
			{
				// The cell's own cellId field selects the npcPack entry.
				object npcCandidates = module.getNpcMapCandidates(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cell, "cellId", 75664925, true)), npcRating);
				mapID = module.chooseNpcMapFromCandidates((global::haxe.root.Array) global::haxe.lang.Runtime.getField(npcCandidates, "maps", 1213611607, true));
				isHard = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(npcCandidates, "hard", 1158164203, true));
			}
			
			this.setNpcMapData(time, cell, cellDef, mapID, isHard);
			// Temporary buff cells also get a bonus hero and a reward consumable on top of the NPC
			// data.
			object checkTemporaryBuffCellDef = CastTools.as_GlobalMapCellTemporaryBuffDef(cellDef);
			if (checkTemporaryBuffCellDef != null)
			{
				object tempBuffCell = cell;
				this.setupTemporaryBuffCellBonusHero(tempBuffCell);
				global::haxe.lang.Runtime.setField(tempBuffCell, "rewardConsumable", 1546421490, this.chooseTemporaryBuffCellRewardConsumable(checkTemporaryBuffCellDef));
			}
			
		}

		
		/// <summary>
		/// Copies level and name from npcBases[mapId] onto the passed cell and stores mapId as
		/// npcMapId; throws when that base is not defined. Only the object is changed, storing it
		/// is up to the caller.
		/// </summary>
		public virtual void setNpcMapData(double time, object cell, object cellDef, string mapId, bool hard)
		{
			object npcBase = context.defs._get(new global::haxe.root.Array(new object[]{"npcBases", mapId}));
			if (npcBase != null)
			{
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:600: characters 26-66)");
			}
			
			global::haxe.lang.Runtime.setField(cell, "level", 1919096196, (object) (int) global::haxe.lang.Runtime.getField_f(npcBase, "level", 1919096196, true));
			global::haxe.lang.Runtime.setField(cell, "name", 1224700491, (object) global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(npcBase, "name", 1224700491, true)));
			global::haxe.lang.Runtime.setField(cell, "npcMapId", 1890799606, (object) mapId);
			// Mission and story cells carry no time; for other types time is the start that
			// changeEnemy adds its cooldown period to.
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) != "mission" && global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) != "story")
			{
				global::haxe.lang.Runtime.setField(cell, "time", 1291635725, (object) time);
			}
			else
			{
				global::haxe.root.Reflect.deleteField(cell, "time");
			}
			
			// npcMapHard is either true or absent, never false, and getNpcMapCandidates counts it.
			if (hard)
			{
				global::haxe.lang.Runtime.setField(cell, "npcMapHard", 2138349510, (object) true);
			}
			else
			{
				global::haxe.root.Reflect.deleteField(cell, "npcMapHard");
			}
			
		}

		
		/// <summary>
		/// Picks a random candidate not used as npcMapId by any open cell, or a random one from the
		/// whole list when every candidate is in use.
		/// </summary>
		public virtual string chooseNpcMapFromCandidates(global::haxe.root.Array candidates)
		{
			global::haxe.root.Array notUsedMapIds = new global::haxe.root.Array(new object[0]);
			int index = 0;
			while (index < candidates.length)
			{
				notUsedMapIds.push(global::haxe.lang.Runtime.toString(candidates.__get(index++)));
			}
			
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object checkOpenCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object openCells = null;
			if (checkOpenCells != null)
			{
				openCells = checkOpenCells;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:619: characters 21-73)");
			}
			
			int cellIndex = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
			while (cellIndex < keys.length)
			{
				string usedMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(openCells, global::haxe.lang.Runtime.toString(keys.__get(cellIndex++))), "npcMapId", 1890799606, true));
				if (usedMapId != null)
				{
					// remove deletes one occurrence per call, so the loop also clears duplicates
					// of the id.
					while (notUsedMapIds.remove(usedMapId))
					{
					}
					
				}
				
			}
			
			// Example: candidates [a, b, c] with a and c in use leave [b], which is returned; with
			// all three in use any of them may be chosen.
			global::haxe.root.Array candidatesToUse = (notUsedMapIds.length > 0) ? notUsedMapIds : candidates;
			int candidateCount = candidatesToUse.length;
			return global::haxe.lang.Runtime.toString(candidatesToUse.__get((int) (context.modules.random.random() * candidateCount)));
		}

		
		/// <summary>
		/// Collects tribute of one resource type: "bucks" comes from zones, every other type from
		/// mines; tryDropSaleGem runs afterwards even when storage was full.
		/// </summary>
		public virtual void collectTribute(string resType, double commandTime)
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object checkOpenCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object openCells = null;
			if (checkOpenCells != null)
			{
				openCells = checkOpenCells;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:630: characters 25-77)");
			}
			
			if (resType == "bucks")
			{
				this.collectZonesTribute(openCells, commandTime);
			}
			else
			{
				this.collectMinesTribute(openCells, resType, commandTime);
			}
			
			context.modules.sales.tryDropSaleGem(commandTime);
		}

		
		/// <summary>
		/// Computes, without writing storage, how much zone tribute plus pending sale pickup would
		/// fit into bucks storage now; the result holds the amount that fits, the captured zone
		/// count and the overflow.
		/// </summary>
		public virtual object getZoneTribute(object openCells, double commandTime)
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object pickupResByType = (self != null) ? global::haxe.lang.Runtime.getField(self, "resourceSalePickupRes", 1664973839, true) : null;
			object pickupRes = (pickupResByType != null) ? global::haxe.root.Reflect.field(pickupResByType, "bucks") : null;
			// Example: accrued tribute 500, pickup 100 and 450 free capacity give 600 due, 150
			// over capacity and 450 that fit; with 700 free the overflow is 0 and all 600 fit.
			int resDelta = this.calcZoneTribute(commandTime) + ((pickupRes != null) ? global::haxe.lang.Runtime.toInt(pickupRes) : 0);
			int accReductionDelta = resDelta;
			int remainCapacity = resDelta - context.modules.player.getRemainStorageCapacity("bucks");
			if (remainCapacity > 0)
			{
				accReductionDelta = resDelta - remainCapacity;
			}
			else
			{
				remainCapacity = 0;
			}
			
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "globalMap", 1487753465, true) : null;
			object capturedZoneCount = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "capturedZoneCount", 852253189, true) : null;
			// The three values are stored in the order fitting amount, captured zone count,
			// overflow.
			return new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[]{580645039, 996960205, 1094293975}, new double[]{accReductionDelta, (capturedZoneCount != null) ? global::haxe.lang.Runtime.toInt(capturedZoneCount) : 0, remainCapacity});
		}

		
		/// <summary>
		/// Moves pending resource-sale pickup of resType into storage, up to remainCapacity, and
		/// returns the capacity still free.
		/// </summary>
		public virtual int collectResourceSalePickupRes(string resType, int remainCapacity)
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object pickupResByType = (self != null) ? global::haxe.lang.Runtime.getField(self, "resourceSalePickupRes", 1664973839, true) : null;
			object pickupRes = (pickupResByType != null) ? global::haxe.root.Reflect.field(pickupResByType, resType) : null;
			int res = (pickupRes != null) ? global::haxe.lang.Runtime.toInt(pickupRes) : 0;
			if (res > 0)
			{
				// Example: pickup 120 with 100 free adds 100, leaves 20 pending and returns 0.
				if (remainCapacity <= res)
				{
					context.modules.player.addOneResource(resType, remainCapacity, ResourceChangeReason.TributeCollect);
					context.storage._set(new global::haxe.root.Array(new object[]{"self", "resourceSalePickupRes", resType}), (object) (res - remainCapacity));
					return 0;
				}
				
				// Example: pickup 120 with 300 free adds all 120, deletes the entry and returns
				// 180.
				context.modules.player.addOneResource(resType, res, ResourceChangeReason.TributeCollect);
				context.storage._delete(new global::haxe.root.Array(new object[]{"self", "resourceSalePickupRes", resType}));
				remainCapacity -= res;
			}
			
			return remainCapacity;
		}

		
		/// <summary>
		/// Banks zone tribute, fills storage from sale pickup first and then from tribute. Tribute
		/// that does not fit is converted back into time.
		/// </summary>
		public virtual void collectZonesTribute(object openCells, double commandTime)
		{
			// Banking first makes zoneTribute hold everything accrued up to commandTime and sets
			// lastZoneTributeTime to commandTime, which the overflow step below may move back.
			this.updateZoneTribute(commandTime);
			string resourceType = "bucks";
			int remainCapacity = context.modules.player.getRemainStorageCapacity(resourceType);
			// With full storage nothing is taken and the banked tribute waits for a later
			// collection.
			if (remainCapacity == 0)
			{
				return;
			}
			
			// Sale pickup is served before zone tribute.
			remainCapacity = this.collectResourceSalePickupRes("bucks", remainCapacity);
			if (remainCapacity == 0)
			{
				return;
			}
			
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object zoneTribute = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "zoneTribute", 1859671011, true) : null;
			int tribute = (zoneTribute != null) ? global::haxe.lang.Runtime.toInt(zoneTribute) : 0;
			int newAmount = tribute;
			int leftover = tribute - remainCapacity;
			if (leftover > 0)
			{
				newAmount -= leftover;
				object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
				object globalMap1 = (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "globalMap", 1487753465, true) : null;
				object capturedZoneCount = (globalMap1 != null) ? global::haxe.lang.Runtime.getField(globalMap1, "capturedZoneCount", 852253189, true) : null;
				// Overflow becomes time again: 3.6e6 milliseconds per hour divided by the hourly
				// rate gives milliseconds per unit. Example: tribute 500, 200 free and rate 100
				// per hour leave 300 over, worth 300 × 36,000 = 10,800,000 ms, so
				// lastZoneTributeTime is set three hours before commandTime and those 300 accrue
				// again.
				double reduceTime = (int) (leftover * (3.6e+06 / global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(this.getZonesTributeRate((capturedZoneCount != null) ? global::haxe.lang.Runtime.toInt(capturedZoneCount) : 0), resourceType))));
				context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "lastZoneTributeTime"}), (object) (commandTime - reduceTime));
			}
			
			// newAmount is the part that fits into storage.
			if (newAmount > 0)
			{
				context.modules.player.addOneResource(resourceType, newAmount, ResourceChangeReason.TributeCollect);
				// zoneTribute is cleared, since the amount that did not fit is carried by the
				// earlier lastZoneTributeTime instead.
				context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "zoneTribute"}), (object) 0);
			}
			
		}

		
		/// <summary>
		/// Tribute one mine cell has produced for resType since lastTributeTime, plus any
		/// accumulatedBonus stored on the cell, capped at the definition's capacity for that type.
		/// </summary>
		public virtual int getMineCellTribute(string cellId, object mineCellDef, double lastTributeTime, string resType, double commandTime)
		{
			int res = 0;
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object openCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object checkCell = (openCells != null) ? global::haxe.root.Reflect.field(openCells, cellId) : null;
			object storedCell = null;
			if (checkCell != null)
			{
				storedCell = checkCell;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:706: characters 24-84)");
			}
			
			object cell = CastTools.as_MineMapCell(storedCell);
			// rate and capacity are per-resource tables inside the mine definition.
			object rate = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(mineCellDef, "rate", 1269060320, true), resType);
			object capacity = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(mineCellDef, "capacity", 1136329018, true), resType);
			object accumulatedBonus = global::haxe.lang.Runtime.getField(cell, "accumulatedBonus", 1245937341, true);
			// A cell without accumulatedBonus, or without an entry for resType in it, adds 0.
			object cellAccumulatedBonus = (accumulatedBonus != null) ? accumulatedBonus : new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
			object bonus = global::haxe.root.Reflect.hasField(cellAccumulatedBonus, resType) ? global::haxe.root.Reflect.field(cellAccumulatedBonus, resType) : (object) 0;
			// Example: 7,200,000 ms elapsed at rate 50 per hour give 100, a bonus of 10 makes 110,
			// and capacity 100 cuts it to 100; the elapsed part is truncated before the bonus is
			// added.
			res = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.plus((object) (int) ((commandTime - lastTributeTime) * global::haxe.lang.Runtime.toDouble(rate) / 3.6e+06), bonus));
			if (res > global::haxe.lang.Runtime.toInt(capacity))
			{
				res = global::haxe.lang.Runtime.toInt(capacity);
			}
			
			return res;
		}

		
		/// <summary>
		/// Sums the mine bonus of every hero whose mapId equals the cell's playerMapId: each hero's
		/// base and rare skill at level -1, plus each slotted skill at its own level, all computed
		/// by the heroes module from the mine's capacity and rate.
		/// </summary>
		public virtual int getMineCellHeroBonusTribute(int amount, string cell, object mineCellDef, double lastTributeTime, string resType, double commandTime)
		{
			GlobalMapModule module = this;
			int bonus = 0;
			object capacity = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(mineCellDef, "capacity", 1136329018, true), resType);
			object rate = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(mineCellDef, "rate", 1269060320, true), resType);
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object checkHeroes = (self != null) ? global::haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null;
			object heroesDynamicObject = null;
			if (checkHeroes != null)
			{
				heroesDynamicObject = checkHeroes;
			}
			else
			{
				// The heroes object is required; a missing one throws.
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:721: characters 22-61)");
			}
			
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroesDynamicObject);
			while (index < keys.length)
			{
				object hero = global::haxe.root.Reflect.field(heroesDynamicObject, global::haxe.lang.Runtime.toString(keys.__get(index++)));
				string pMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "mapId", 52439447, true));
				if (pMapId != null)
				{
					object self1 = global::haxe.lang.Runtime.getField(module.context.storage.data, "self", 1280347020, true);
					object globalMap = (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "globalMap", 1487753465, true) : null;
					object openCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
					object openCell = (openCells != null) ? global::haxe.root.Reflect.field(openCells, cell) : null;
					string cellPlayerMapId = (openCell != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "playerMapId", 167693942, true)) : null;
					// A cell without playerMapId matches no hero, so the bonus stays 0.
					if (cellPlayerMapId != null && pMapId == cellPlayerMapId)
					{
						string skillId = global::haxe.lang.Runtime.toString(module.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)), "skillId"})));
						if (skillId != null)
						{
						}
						else
						{
							// Every matching hero's definition must name a skillId.
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:727: characters 43-94)");
						}
						
						bonus += module.context.modules.heroes.calculateHeroSkillMineBonus(hero, skillId, -1, resType, global::haxe.lang.Runtime.toInt(capacity), global::haxe.lang.Runtime.toInt(rate), commandTime, lastTributeTime);
						string checkRareSkillId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "rareSkillId", 1075329738, true));
						if (checkRareSkillId != null)
						{
							bonus += module.context.modules.heroes.calculateHeroSkillMineBonus(hero, checkRareSkillId, -1, resType, global::haxe.lang.Runtime.toInt(capacity), global::haxe.lang.Runtime.toInt(rate), commandTime, lastTributeTime);
						}
						
						// Heroes without skillSlots contribute only their base and rare skills.
						global::haxe.root.Array skills = (global::haxe.root.Array) global::haxe.lang.Runtime.getField(hero, "skillSlots", 1302228324, true);
						if (skills != null)
						{
							int skillIndex = 0;
							while (skillIndex < skills.length)
							{
								object skill = skills.__get(skillIndex);
								skillIndex++;
								bonus += module.context.modules.heroes.calculateHeroSkillMineBonus(hero, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(skill, "skillId", 857480140, true)), (int) global::haxe.lang.Runtime.getField_f(skill, "level", 1919096196, true), resType, global::haxe.lang.Runtime.toInt(capacity), global::haxe.lang.Runtime.toInt(rate), commandTime, lastTributeTime);
							}
							
						}
						
					}
					
				}
				
			}
			
			return bonus;
		}

		
		/// <summary>
		/// Start time for tribute on one open cell: mines use their own lastTributeTime, zones and
		/// story cells the shared lastZoneTributeTime, other types 0; a later takeoverTime replaces
		/// it.
		/// </summary>
		public virtual double getLastTributeTime(string cellId)
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object openCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object checkCell = (openCells != null) ? global::haxe.root.Reflect.field(openCells, cellId) : null;
			object rCell = null;
			if (checkCell != null)
			{
				rCell = checkCell;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:746: characters 20-80)");
			}
			
			object rDef = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
			if (rDef != null)
			{
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:747: characters 23-71)");
			}
			
			double result = 0d;
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rDef, "type", 1292432058, true)) == "mine")
			{
				object lastTributeTime = global::haxe.lang.Runtime.getField(rCell, "lastTributeTime", 1418071462, true);
				result = (lastTributeTime != null) ? global::haxe.lang.Runtime.toDouble(lastTributeTime) : 0d;
			}
			else if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rDef, "type", 1292432058, true)) == "zone" || global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(rDef, "type", 1292432058, true)) == "story")
			{
				object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
				object globalMap1 = (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "globalMap", 1487753465, true) : null;
				object lastZoneTributeTime = (globalMap1 != null) ? global::haxe.lang.Runtime.getField(globalMap1, "lastZoneTributeTime", 2014414810, true) : null;
				result = (lastZoneTributeTime != null) ? global::haxe.lang.Runtime.toDouble(lastZoneTributeTime) : 0d;
			}
			
			object takeoverTimeValue = global::haxe.lang.Runtime.getField(rCell, "takeoverTime", 1823906504, true);
			double takeoverTime = (takeoverTimeValue != null) ? global::haxe.lang.Runtime.toDouble(takeoverTimeValue) : 0d;
			// Example: lastZoneTributeTime 5,000 and takeoverTime 8,000 give 8,000, so time before
			// the capture is never paid.
			if (takeoverTime > result)
			{
				result = takeoverTime;
			}
			
			return result;
		}

		
		/// <summary>
		/// Previews mine tribute for resType against free storage, starting with pending sale
		/// pickup. Results pass through one-element arrays that the per-cell callback receives and
		/// that are read back after doForOwnCells returns.
		/// </summary>
		public virtual object getMinesTribute(object openCells, string resType, double commandTime)
		{
			GlobalMapModule module = this;
			int[] freeTribute = new int[1];
			int[] accTributeReduction = new int[1];
			int[] tributeReductionDelta = new int[1];
			int remainCapacity = context.modules.player.getRemainStorageCapacity(resType);
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object pickupResByType = (self != null) ? global::haxe.lang.Runtime.getField(self, "resourceSalePickupRes", 1664973839, true) : null;
			object pickupResValue = (pickupResByType != null) ? global::haxe.root.Reflect.field(pickupResByType, resType) : null;
			int pickupRes = (pickupResValue != null) ? global::haxe.lang.Runtime.toInt(pickupResValue) : 0;
			// Example: pickup 150 with 100 free gives 100 free tribute and 50 held back; pickup 40
			// gives 40 free tribute and nothing held back.
			if (pickupRes >= remainCapacity)
			{
				freeTribute[0] = remainCapacity;
				accTributeReduction[0] = pickupRes - remainCapacity;
			}
			else
			{
				freeTribute[0] = pickupRes;
			}
			
			global::evtedor.modules.perks.PerksQueries queries = context.modules.perks.queries;
			// The mine production perk for resType is read once here and handed to the callback.
			double perkValue = new global::evtedor.modules.perks.SelfPerkProvider(queries.storage, queries.defs, queries.idsProvider).getValue(global::evtedor.modules.perks.PerkProviderBase.getMineProduceEffectId(resType));
			this.doForOwnCells(openCells, new GlobalMapModule_getMinesTribute_776__Fun(freeTribute, accTributeReduction, resType, remainCapacity, perkValue, commandTime, tributeReductionDelta, module));
			// Values are returned in the order free tribute, reduction delta, accumulated
			// reduction.
			return new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[]{580645039, 996960205, 1094293975}, new double[]{freeTribute[0], tributeReductionDelta[0], accTributeReduction[0]});
		}

		
		/// <summary>
		/// Adds mine tribute for resType to storage: pending sale pickup first, then the per-cell
		/// amounts gathered by the callback, added in a single addOneResource call.
		/// </summary>
		public virtual void collectMinesTribute(object openCells, string resType, double commandTime)
		{
			GlobalMapModule module = this;
			int remainCapacity = context.modules.player.getRemainStorageCapacity(resType);
			// Full storage skips the callback entirely.
			if (remainCapacity == 0)
			{
				return;
			}
			
			remainCapacity = this.collectResourceSalePickupRes(resType, remainCapacity);
			if (remainCapacity == 0)
			{
				return;
			}
			
			int[] tribute = new int[1];
			global::evtedor.modules.perks.PerksQueries queries = context.modules.perks.queries;
			double perkValue = new global::evtedor.modules.perks.SelfPerkProvider(queries.storage, queries.defs, queries.idsProvider).getValue(global::evtedor.modules.perks.PerkProviderBase.getMineProduceEffectId(resType));
			// The callback receives the one-element tribute array, and whatever it adds there is
			// read back below.
			this.doForOwnCells(openCells, new GlobalMapModule_collectMinesTribute_823__Fun(tribute, resType, remainCapacity, perkValue, commandTime, module));
			if (tribute[0] > 0)
			{
				context.modules.player.addOneResource(resType, tribute[0], ResourceChangeReason.TributeCollect);
			}
			
		}

		
		/// <summary>
		/// Calls callback(cellId, openCell, cellDef) for each open cell, in key order, whose
		/// playerId equals the player's userId.
		/// </summary>
		public virtual void doForOwnCells(object openCells, global::haxe.lang.Function callback)
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			string checkUserId = (self != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "userId", 1106197254, true)) : null;
			string userId = null;
			if (checkUserId != null)
			{
				userId = checkUserId;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:854: characters 22-61)");
			}
			
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
			while (index < keys.length)
			{
				string key = global::haxe.lang.Runtime.toString(keys.__get(index));
				index++;
				object openCell = global::haxe.root.Reflect.field(openCells, key);
				string cellPlayerId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "playerId", 1213433244, true));
				// Cells with no playerId compare unequal to the non-null userId and are skipped.
				if (userId != (cellPlayerId != null ? cellPlayerId : null))
				{
					continue;
				}
				
				object cellDef = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", key}));
				if (cellDef != null)
				{
				}
				else
				{
					// An owned open cell without a definition throws; callbacks for earlier cells
					// have already run by then.
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:859: characters 27-75)");
				}
				
				callback.__hx_invoke3_o(0d, key, 0d, openCell, 0d, cellDef);
			}
			
		}
		
		
		/// <summary>
		/// Counts open zone and story cells owned by the player, from the cells themselves rather
		/// than from the stored capturedZoneCount.
		/// </summary>
		public virtual int getOwnZones()
		{
			GlobalMapModule module = this;
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object checkOpenCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object openCells = null;
			if (checkOpenCells != null)
			{
				openCells = checkOpenCells;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:865: characters 25-77)");
			}
			
			int result = 0;
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			string checkUserId = (self1 != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self1, "userId", 1106197254, true)) : null;
			string userId = null;
			if (checkUserId != null)
			{
				userId = checkUserId;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:867: characters 22-61)");
			}
			
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
			while (index < keys.length)
			{
				object openCell = global::haxe.root.Reflect.field(openCells, global::haxe.lang.Runtime.toString(keys.__get(index++)));
				string cellPlayerId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "playerId", 1213433244, true));
				if (cellPlayerId != null && cellPlayerId == userId)
				{
					// The definition is looked up by the cell's cellId field, not by its key in
					// openCells.
					object cellDef = module.context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "cellId", 75664925, true))}));
					if (cellDef != null)
					{
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:872: characters 35-92)");
					}
					
					if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "zone" || global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == "story")
					{
						result++;
					}
					
				}
				
			}
			
			return result;
		}

		
		/// <summary>
		/// Hourly tribute rate of one resource for the player: bucks come from the zone table at
		/// the owned zone count, other types are summed over owned cells by a callback with the
		/// mine production perk.
		/// </summary>
		public virtual int getResTributeRate(string type)
		{
			GlobalMapModule module = this;
			if (type == "bucks")
			{
				// Uses getOwnZones here, while calcZoneTribute and collectZonesTribute use the
				// stored capturedZoneCount.
				object rates = this.getZonesTributeRate(this.getOwnZones());
				if (!global::haxe.root.Reflect.hasField(rates, type))
				{
					// The selected row must list bucks.
					throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Tributes table should contain rate for ResourceType: ", type));
				}
				
				return global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(rates, type));
			}
			
			int[] rate = new int[1];
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object checkOpenCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object openCells = null;
			if (checkOpenCells != null)
			{
				openCells = checkOpenCells;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:889: characters 25-77)");
			}
			
			global::evtedor.modules.perks.PerksQueries queries = context.modules.perks.queries;
			double perkValue = new global::evtedor.modules.perks.SelfPerkProvider(queries.storage, queries.defs, queries.idsProvider).getValue(global::evtedor.modules.perks.PerkProviderBase.getMineProduceEffectId(type));
			// rate is a one-element array so the callback can add each owned cell's rate to it.
			this.doForOwnCells(openCells, new GlobalMapModule_getResTributeRate_893__Fun(type, rate, perkValue, openCells, module));
			return rate[0];
		}

		
		/// <summary>
		/// Returns each resource's hourly zone rate from the tributesTable row for sectorsCount,
		/// scaled by 1 plus that resource's zone production perk.
		/// </summary>
		public virtual object getZonesTributeRate(int sectorsCount)
		{
			global::haxe.root.Array ratesByZoneCount = (global::haxe.root.Array) context.defs._get(new global::haxe.root.Array(new object[]{"tributesTable"}));
			// Counts beyond the table use its last row and negative counts row 0. Example: five
			// rows and a count of 7 use row 4.
			if (sectorsCount >= ratesByZoneCount.length)
			{
				sectorsCount = ratesByZoneCount.length - 1;
			}
			
			if (sectorsCount < 0)
			{
				sectorsCount = 0;
			}
			
			object rateByType = ratesByZoneCount.__get(sectorsCount);
			object result = new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(rateByType);
			while (index < keys.length)
			{
				string type = global::haxe.lang.Runtime.toString(keys.__get(index));
				index++;
				double perkValue = 1d;
				global::evtedor.modules.perks.PerksQueries queries = context.modules.perks.queries;
				perkValue += new global::evtedor.modules.perks.SelfPerkProvider(queries.storage, queries.defs, queries.idsProvider).getValue(global::evtedor.modules.perks.PerkProviderBase.getZoneProduceEffectId(type));
				// Example: rate 120 and perk 0.25 give 120 × 1.25 = 150; the product is truncated
				// to an integer.
				global::haxe.root.Reflect.setField(result, type, (object) (int) ((int) global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(rateByType, type), "rate", 1269060320, true) * perkValue));
			}
			
			return result;
		}

		
		/// <summary>
		/// Returns each resource's accumulation limit from the same clamped tributesTable row,
		/// without perks.
		/// </summary>
		public virtual object getTributeLimit(int sectorsCount)
		{
			global::haxe.root.Array ratesByZoneCount = (global::haxe.root.Array) context.defs._get(new global::haxe.root.Array(new object[]{"tributesTable"}));
			if (sectorsCount >= ratesByZoneCount.length)
			{
				sectorsCount = ratesByZoneCount.length - 1;
			}
			
			if (sectorsCount < 0)
			{
				sectorsCount = 0;
			}
			
			object rateByType = ratesByZoneCount.__get(sectorsCount);
			object result = new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(rateByType);
			while (index < keys.length)
			{
				string resType = global::haxe.lang.Runtime.toString(keys.__get(index));
				index++;
				global::haxe.root.Reflect.setField(result, resType, (object) (int) global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(rateByType, resType), "limit", 1963007803, true));
			}
			
			return result;
		}

		
		/// <summary>
		/// Returns the first open cell whose playerMapId or npcMapId equals mapId, or null; on each
		/// cell playerMapId is tested first.
		/// </summary>
		public virtual object getCellByMapId(string mapId)
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object checkOpenCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object openCells = null;
			if (checkOpenCells != null)
			{
				openCells = checkOpenCells;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:965: characters 21-73)");
			}
			
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
			while (index < keys.length)
			{
				object openCell = global::haxe.root.Reflect.field(openCells, global::haxe.lang.Runtime.toString(keys.__get(index++)));
				string playerMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "playerMapId", 167693942, true));
				if (playerMapId != null && playerMapId == mapId)
				{
					return openCell;
				}
				
				string npcMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "npcMapId", 1890799606, true));
				if (npcMapId != null && npcMapId == mapId)
				{
					return openCell;
				}
				
			}
			
			return null;
		}

		
		/// <summary>
		/// Banks zone tribute: stores everything accrued up to time in zoneTribute and moves
		/// lastZoneTributeTime to time, so the next calculation starts from there.
		/// </summary>
		public virtual void updateZoneTribute(double time)
		{
			int tribute = this.calcZoneTribute(time);
			context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "zoneTribute"}), (object) tribute);
			context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "lastZoneTributeTime"}), (object) time);
		}

		
		/// <summary>
		/// Returns the banked zoneTribute plus bucks accrued since lastZoneTributeTime at the rate
		/// for capturedZoneCount, capped by the tribute limit; 0 when lastZoneTributeTime has never
		/// been set.
		/// </summary>
		public virtual int calcZoneTribute(double time)
		{
			GlobalMapModule module = this;
			string resType = "bucks";
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object capturedZoneCount = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "capturedZoneCount", 852253189, true) : null;
			int ownZones = (capturedZoneCount != null) ? global::haxe.lang.Runtime.toInt(capturedZoneCount) : 0;
			int result = 0;
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap1 = (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "globalMap", 1487753465, true) : null;
			object lastZoneTributeTime = (globalMap1 != null) ? global::haxe.lang.Runtime.getField(globalMap1, "lastZoneTributeTime", 2014414810, true) : null;
			if (lastZoneTributeTime != null)
			{
				object self2 = global::haxe.lang.Runtime.getField(module.context.storage.data, "self", 1280347020, true);
				object globalMap2 = (self2 != null) ? global::haxe.lang.Runtime.getField(self2, "globalMap", 1487753465, true) : null;
				object zoneTribute = (globalMap2 != null) ? global::haxe.lang.Runtime.getField(globalMap2, "zoneTribute", 1859671011, true) : null;
				// Example: banked 40, 5,400,000 ms elapsed and rate 100 give 40 + 150 = 190, and a
				// limit of 180 cuts it to 180; the cap covers the banked part as well.
				result = ((zoneTribute != null) ? global::haxe.lang.Runtime.toInt(zoneTribute) : 0) + (int) ((time - global::haxe.lang.Runtime.toDouble(lastZoneTributeTime)) / 3.6e+06 * global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(module.getZonesTributeRate(ownZones), resType)));
				object tributeLimit = module.getTributeLimit(ownZones);
				if (global::haxe.root.Reflect.hasField(tributeLimit, resType) && result > global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(tributeLimit, resType)))
				{
					result = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(tributeLimit, resType));
				}
				
			}
			
			return result;
		}

		
		/// <summary>
		/// Among open cells of cellType with neither playerMapId nor npcMapId, returns the cellId
		/// with the latest takeoverTime; null when none has a takeoverTime above 0.
		/// </summary>
		public virtual string getLastCapturedCell(string cellType)
		{
			string cellId = null;
			double tributeTime = 0d;
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object checkOpenCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object openCells = null;
			if (checkOpenCells != null)
			{
				openCells = checkOpenCells;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:1008: characters 21-73)");
			}
			
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
			while (index < keys.length)
			{
				string key = global::haxe.lang.Runtime.toString(keys.__get(index));
				index++;
				object openCell = global::haxe.root.Reflect.field(openCells, key);
				object cellDef = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", key}));
				if (cellDef != null)
				{
				}
				else
				{
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:1011: characters 23-67)");
				}
				
				if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "playerMapId", 167693942, true)) == null && global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "npcMapId", 1890799606, true)) == null && global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)) == cellType)
				{
					object takeoverTime = global::haxe.lang.Runtime.getField(openCell, "takeoverTime", 1823906504, true);
					// Strictly greater keeps the first of equal times.
					if (((takeoverTime != null) ? global::haxe.lang.Runtime.toDouble(takeoverTime) : 0d) > tributeTime)
					{
						cellId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "cellId", 75664925, true));
						object takeoverTime1 = global::haxe.lang.Runtime.getField(openCell, "takeoverTime", 1823906504, true);
						tributeTime = (takeoverTime1 != null) ? global::haxe.lang.Runtime.toDouble(takeoverTime1) : 0d;
					}
					
				}
				
			}
			
			return cellId;
		}

		
		/// <summary>
		/// Returns the cellId of the first open zone, in key order, that has a playerMapId and
		/// whose playerId is not the player's, or null.
		/// </summary>
		public virtual string getFirstPlayerEnemyBaseCellId()
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object checkOpenCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object openCells = null;
			if (checkOpenCells != null)
			{
				openCells = checkOpenCells;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:1026: characters 21-73)");
			}
			
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			string checkUserId = (self1 != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self1, "userId", 1106197254, true)) : null;
			string userId = null;
			if (checkUserId != null)
			{
				userId = checkUserId;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:1027: characters 22-61)");
			}
			
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
			while (index < keys.length)
			{
				string key = global::haxe.lang.Runtime.toString(keys.__get(index));
				index++;
				object openCell = global::haxe.root.Reflect.field(openCells, key);
				// A cell with playerMapId but no playerId also passes, since null differs from
				// userId.
				if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "playerMapId", 167693942, true)) != null && global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "playerId", 1213433244, true)) != userId)
				{
					string cellType = global::haxe.lang.Runtime.toString(context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", key, "type"})));
					if (cellType != null)
					{
					}
					else
					{
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:1032: characters 32-81)");
					}
					
					if (cellType == "zone")
					{
						return global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(openCell, "cellId", 75664925, true));
					}
					
				}
				
			}
			
			return null;
		}

		
		/// <summary>
		/// Resets a temporary buff cell once its cooldown has run out: the player loses it, it gets
		/// a new bonus hero and a new NPC base, and the result replaces the stored cell.
		/// </summary>
		public virtual void tickTemporaryBuffCellCooldown(double time, string cellId)
		{
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object globalMap = (self != null) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object openCells = (globalMap != null) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			object checkCell = (openCells != null) ? global::haxe.root.Reflect.field(openCells, cellId) : null;
			object storedCell = null;
			if (checkCell != null)
			{
				storedCell = checkCell;
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:1041: characters 20-80)");
			}
			
			// to_TemporaryBuffCell views the stored cell as a temporary buff cell.
			object cell = CastTools.to_TemporaryBuffCell(storedCell);
			object cellDef = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
			if (cellDef != null)
			{
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:1042: characters 23-71)");
			}
			
			object temporaryBuffCellDef = CastTools.to_GlobalMapCellTemporaryBuffDef(cellDef);
			object takeoverTime = global::haxe.lang.Runtime.getField(cell, "takeoverTime", 1823906504, true);
			double tributeTime = 0d;
			if (takeoverTime != null)
			{
				tributeTime = global::haxe.lang.Runtime.toDouble(takeoverTime);
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:1043: characters 28-52)");
			}
			
			object cooldownTime = global::haxe.lang.Runtime.getField(temporaryBuffCellDef, "cooldownTime", 763295064, true);
			double stopTime = 0d;
			if (cooldownTime != null)
			{
				stopTime = global::haxe.lang.Runtime.toDouble(cooldownTime);
			}
			else
			{
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/GlobalMapModule.hx:1044: characters 24-51)");
			}
			
			// Example: takeoverTime 100,000 and cooldownTime 60,000 allow the tick from 160,000
			// on, earlier times throw; both values are required.
			if (time < tributeTime + stopTime)
			{
				throw global::haxe.lang.HaxeException.wrap("Время тика ячейки для временных баффов еще не пришло");
			}
			
			object newCell = global::evtedor.core.CopyObject.copyObjectDynamic(cell);
			// setupTemporaryBuffCellBonusHero overwrites bonusHero; rewardConsumable is not set
			// again here.
			this.setupTemporaryBuffCellBonusHero(newCell);
			global::haxe.root.Reflect.deleteField(newCell, "playerId");
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object player = (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "player", 934865761, true) : null;
			object npcRating = (player != null) ? global::haxe.lang.Runtime.getField(player, "npcRating", 783851742, true) : null;
			// The NPC map comes straight from getNpcMapCandidates, never from npcDefaultMapId as
			// in setNpcMapState.
			object npcCandidates = this.getNpcMapCandidates(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(newCell, "cellId", 75664925, true)), (npcRating != null) ? global::haxe.lang.Runtime.toInt(npcRating) : 0);
			// setNpcMapData sets name, level, npcMapId, time and the hard flag; takeoverTime is
			// not touched, so the next cooldown still counts from it.
			this.setNpcMapData(time, newCell, temporaryBuffCellDef, this.chooseNpcMapFromCandidates((global::haxe.root.Array) global::haxe.lang.Runtime.getField(npcCandidates, "maps", 1213611607, true)), global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(npcCandidates, "hard", 1158164203, true)));
			context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}), newCell);
		}
		
		
		/// <summary>
		/// Dynamic field assignment by name hash: the two hashes handled here set matchmaking and
		/// context, anything else goes to the base class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties)
		{
			unchecked
			{
				switch (hash)
				{
					case 156730800:
					{
						this.matchmaking = (Matchmaking) value;
						return value;
					}
					
					
					case 427267567:
					{
						this.context = (Context) value;
						return value;
					}
					
					
					default:
					{
						return base.__hx_setField(@field, hash, value, handleProperties);
					}
					
				}
			}
		}
		
		
		/// <summary>
		/// Dynamic read by hash: method names return a Closure bound to this instance, the two
		/// field hashes return their values, unknown hashes go to the base class.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			unchecked
			{
				switch (hash)
				{
					case 1620342900:
					{
						return new global::haxe.lang.Closure(this, "tickTemporaryBuffCellCooldown", 1620342900);
					}
					
					
					case 2084827387:
					{
						return new global::haxe.lang.Closure(this, "getFirstPlayerEnemyBaseCellId", 2084827387);
					}
					
					
					case 1334690316:
					{
						return new global::haxe.lang.Closure(this, "getLastCapturedCell", 1334690316);
					}
					
					
					case 239247694:
					{
						return new global::haxe.lang.Closure(this, "calcZoneTribute", 239247694);
					}
					
					
					case 1396834394:
					{
						return new global::haxe.lang.Closure(this, "updateZoneTribute", 1396834394);
					}
					
					
					case 170420680:
					{
						return new global::haxe.lang.Closure(this, "getCellByMapId", 170420680);
					}
					
					
					case 1437276610:
					{
						return new global::haxe.lang.Closure(this, "getTributeLimit", 1437276610);
					}
					
					
					case 163669598:
					{
						return new global::haxe.lang.Closure(this, "getZonesTributeRate", 163669598);
					}
					
					
					case 1186340069:
					{
						return new global::haxe.lang.Closure(this, "getResTributeRate", 1186340069);
					}
					
					
					case 1582421847:
					{
						return new global::haxe.lang.Closure(this, "getOwnZones", 1582421847);
					}
					
					
					case 453539529:
					{
						return new global::haxe.lang.Closure(this, "doForOwnCells", 453539529);
					}
					
					
					case 2092547801:
					{
						return new global::haxe.lang.Closure(this, "collectMinesTribute", 2092547801);
					}
					
					
					case 2004503493:
					{
						return new global::haxe.lang.Closure(this, "getMinesTribute", 2004503493);
					}
					
					
					case 122400176:
					{
						return new global::haxe.lang.Closure(this, "getLastTributeTime", 122400176);
					}
					
					
					case 1025797525:
					{
						return new global::haxe.lang.Closure(this, "getMineCellHeroBonusTribute", 1025797525);
					}
					
					
					case 182512484:
					{
						return new global::haxe.lang.Closure(this, "getMineCellTribute", 182512484);
					}
					
					
					case 1487459186:
					{
						return new global::haxe.lang.Closure(this, "collectZonesTribute", 1487459186);
					}
					
					
					case 1448954373:
					{
						return new global::haxe.lang.Closure(this, "collectResourceSalePickupRes", 1448954373);
					}
					
					
					case 1987487469:
					{
						return new global::haxe.lang.Closure(this, "getZoneTribute", 1987487469);
					}
					
					
					case 1838865445:
					{
						return new global::haxe.lang.Closure(this, "collectTribute", 1838865445);
					}
					
					
					case 1782310380:
					{
						return new global::haxe.lang.Closure(this, "chooseNpcMapFromCandidates", 1782310380);
					}
					
					
					case 508036423:
					{
						return new global::haxe.lang.Closure(this, "setNpcMapData", 508036423);
					}
					
					
					case 272629844:
					{
						return new global::haxe.lang.Closure(this, "setNpcMapState", 272629844);
					}
					
					
					case 1891169953:
					{
						return new global::haxe.lang.Closure(this, "getNpcMapCandidates", 1891169953);
					}
					
					
					case 1583789071:
					{
						return new global::haxe.lang.Closure(this, "unsetNpcMapHard", 1583789071);
					}
					
					
					case 728328036:
					{
						return new global::haxe.lang.Closure(this, "getNpcPack", 728328036);
					}
					
					
					case 1515859695:
					{
						return new global::haxe.lang.Closure(this, "getNormalMapCandidates", 1515859695);
					}
					
					
					case 324651086:
					{
						return new global::haxe.lang.Closure(this, "setOpenCell", 324651086);
					}
					
					
					case 794066574:
					{
						return new global::haxe.lang.Closure(this, "tryOpenClanBaseCell", 794066574);
					}
					
					
					case 1349391671:
					{
						return new global::haxe.lang.Closure(this, "doOpenCell", 1349391671);
					}
					
					
					case 1660485260:
					{
						return new global::haxe.lang.Closure(this, "openCell", 1660485260);
					}
					
					
					case 1719429695:
					{
						return new global::haxe.lang.Closure(this, "isNeighbourCellOpen", 1719429695);
					}
					
					
					case 1205336724:
					{
						return new global::haxe.lang.Closure(this, "isCellBuyable", 1205336724);
					}
					
					
					case 584820950:
					{
						return new global::haxe.lang.Closure(this, "isCellLocked", 584820950);
					}
					
					
					case 1910357489:
					{
						return new global::haxe.lang.Closure(this, "isCellEverTakenOver", 1910357489);
					}
					
					
					case 327670934:
					{
						return new global::haxe.lang.Closure(this, "isCellOpen", 327670934);
					}
					
					
					case 855050553:
					{
						return new global::haxe.lang.Closure(this, "updateCellLevel", 855050553);
					}
					
					
					case 1541034664:
					{
						return new global::haxe.lang.Closure(this, "updateMineLevel", 1541034664);
					}
					
					
					case 1278498639:
					{
						return new global::haxe.lang.Closure(this, "setOwnBaseLevel", 1278498639);
					}
					
					
					case 2135586903:
					{
						return new global::haxe.lang.Closure(this, "initOwnCellsPlayerId", 2135586903);
					}
					
					
					case 1084934507:
					{
						return new global::haxe.lang.Closure(this, "getHeroLimit", 1084934507);
					}
					
					
					case 1465976377:
					{
						return new global::haxe.lang.Closure(this, "captureMine", 1465976377);
					}
					
					
					case 1279127041:
					{
						return new global::haxe.lang.Closure(this, "chooseTemporaryBuffCellRewardConsumable", 1279127041);
					}
					
					
					case 238443632:
					{
						return new global::haxe.lang.Closure(this, "setupTemporaryBuffCellBonusHero", 238443632);
					}
					
					
					case 142707095:
					{
						return new global::haxe.lang.Closure(this, "spawnNpcBase", 142707095);
					}
					
					
					case 1741849351:
					{
						return new global::haxe.lang.Closure(this, "spawnBases", 1741849351);
					}
					
					
					case 193713974:
					{
						return new global::haxe.lang.Closure(this, "getSpawnLimit", 193713974);
					}
					
					
					case 1601626896:
					{
						return new global::haxe.lang.Closure(this, "spawnMissionNpc", 1601626896);
					}
					
					
					case 547089388:
					{
						return new global::haxe.lang.Closure(this, "spawnBase", 547089388);
					}
					
					
					case 373340856:
					{
						return new global::haxe.lang.Closure(this, "changeEnemy", 373340856);
					}
					
					
					case 156730800:
					{
						return this.matchmaking;
					}
					
					
					case 427267567:
					{
						return this.context;
					}
					
					
					default:
					{
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
			}
		}
		
		
		public override object __hx_invokeField(string @field, int hash, object[] dynargs)
		{
			unchecked
			{
				switch (hash)
				{
					case 1620342900:
					{
						this.tickTemporaryBuffCellCooldown(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
						break;
					}
					
					
					case 2084827387:
					{
						return this.getFirstPlayerEnemyBaseCellId();
					}
					
					
					case 1334690316:
					{
						return this.getLastCapturedCell(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 239247694:
					{
						return this.calcZoneTribute(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					}
					
					
					case 1396834394:
					{
						this.updateZoneTribute(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
					
					
					case 170420680:
					{
						return this.getCellByMapId(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 1437276610:
					{
						return this.getTributeLimit(global::haxe.lang.Runtime.toInt(dynargs[0]));
					}
					
					
					case 163669598:
					{
						return this.getZonesTributeRate(global::haxe.lang.Runtime.toInt(dynargs[0]));
					}
					
					
					case 1186340069:
					{
						return this.getResTributeRate(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 1582421847:
					{
						return this.getOwnZones();
					}
					
					
					case 453539529:
					{
						this.doForOwnCells(dynargs[0], (global::haxe.lang.Function) dynargs[1]);
						break;
					}
					
					
					case 2092547801:
					{
						this.collectMinesTribute(dynargs[0], global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]));
						break;
					}
					
					
					case 2004503493:
					{
						return this.getMinesTribute(dynargs[0], global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]));
					}
					
					
					case 122400176:
					{
						return this.getLastTributeTime(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 1025797525:
					{
						return this.getMineCellHeroBonusTribute(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), dynargs[2], global::haxe.lang.Runtime.toDouble(dynargs[3]), global::haxe.lang.Runtime.toString(dynargs[4]), global::haxe.lang.Runtime.toDouble(dynargs[5]));
					}
					
					
					case 182512484:
					{
						return this.getMineCellTribute(global::haxe.lang.Runtime.toString(dynargs[0]), dynargs[1], global::haxe.lang.Runtime.toDouble(dynargs[2]), global::haxe.lang.Runtime.toString(dynargs[3]), global::haxe.lang.Runtime.toDouble(dynargs[4]));
					}
					
					
					case 1487459186:
					{
						this.collectZonesTribute(dynargs[0], global::haxe.lang.Runtime.toDouble(dynargs[1]));
						break;
					}
					
					
					case 1448954373:
					{
						return this.collectResourceSalePickupRes(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
					}
					
					
					case 1987487469:
					{
						return this.getZoneTribute(dynargs[0], global::haxe.lang.Runtime.toDouble(dynargs[1]));
					}
					
					
					case 1838865445:
					{
						this.collectTribute(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
						break;
					}
					
					
					case 1782310380:
					{
						return this.chooseNpcMapFromCandidates((global::haxe.root.Array) dynargs[0]);
					}
					
					
					case 508036423:
					{
						this.setNpcMapData(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1], dynargs[2], global::haxe.lang.Runtime.toString(dynargs[3]), global::haxe.lang.Runtime.toBool(dynargs[4]));
						break;
					}
					
					
					case 272629844:
					{
						this.setNpcMapState(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1], dynargs[2], global::haxe.lang.Runtime.toInt(dynargs[3]));
						break;
					}
					
					
					case 1891169953:
					{
						return this.getNpcMapCandidates(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
					}
					
					
					case 1583789071:
					{
						this.unsetNpcMapHard();
						break;
					}
					
					
					case 728328036:
					{
						return this.getNpcPack(global::haxe.lang.Runtime.toInt(dynargs[0]));
					}
					
					
					case 1515859695:
					{
						return this.getNormalMapCandidates(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]));
					}
					
					
					case 324651086:
					{
						this.setOpenCell(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
						break;
					}
					
					
					case 794066574:
					{
						this.tryOpenClanBaseCell();
						break;
					}
					
					
					case 1349391671:
					{
						this.doOpenCell(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), dynargs[2]);
						break;
					}
					
					
					case 1660485260:
					{
						this.openCell(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toBool(dynargs[2]));
						break;
					}
					
					
					case 1719429695:
					{
						return this.isNeighbourCellOpen(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 1205336724:
					{
						return this.isCellBuyable(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 584820950:
					{
						return this.isCellLocked(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 1910357489:
					{
						return this.isCellEverTakenOver(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 327670934:
					{
						return this.isCellOpen(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 855050553:
					{
						this.updateCellLevel(global::haxe.lang.Runtime.toString(dynargs[0]));
						break;
					}
					
					
					case 1541034664:
					{
						this.updateMineLevel(global::haxe.lang.Runtime.toString(dynargs[0]));
						break;
					}
					
					
					case 1278498639:
					{
						this.setOwnBaseLevel(global::haxe.lang.Runtime.toInt(dynargs[0]));
						break;
					}
					
					
					case 2135586903:
					{
						this.initOwnCellsPlayerId();
						break;
					}
					
					
					case 1084934507:
					{
						return this.getHeroLimit(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 1465976377:
					{
						this.captureMine(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]));
						break;
					}
					
					
					case 1279127041:
					{
						return this.chooseTemporaryBuffCellRewardConsumable(dynargs[0]);
					}
					
					
					case 238443632:
					{
						this.setupTemporaryBuffCellBonusHero(dynargs[0]);
						break;
					}
					
					
					case 142707095:
					{
						return this.spawnNpcBase(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]), global::haxe.lang.Runtime.toBool(dynargs[3]), global::haxe.lang.Runtime.toInt(dynargs[4]));
					}
					
					
					case 1741849351:
					{
						this.spawnBases(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]));
						break;
					}
					
					
					case 193713974:
					{
						return this.getSpawnLimit(dynargs[0], global::haxe.lang.Runtime.toInt(dynargs[1]));
					}
					
					
					case 1601626896:
					{
						return this.spawnMissionNpc(global::haxe.lang.Runtime.toDouble(dynargs[0]), (global::haxe.root.Array) dynargs[1]);
					}
					
					
					case 547089388:
					{
						this.spawnBase(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
					
					
					case 373340856:
					{
						this.changeEnemy(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
						break;
					}
					
					
					default:
					{
						return base.__hx_invokeField(@field, hash, dynargs);
					}
					
				}
				
				// Reached only by the void methods, which yield null to the dynamic caller.
				return null;
			}
		}
		
		
		/// <summary>
		/// Adds this class's two field names before the base class adds its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr)
		{
			baseArr.push("matchmaking");
			baseArr.push("context");
			base.__hx_getFields(baseArr);
		}
	}
}
