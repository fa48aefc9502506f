/*
 * Runs the NPC chain events kept in one player's save data. Each tick, updateChains queues a
 * finish for every chain past its end time, spawns chains whose configured time window is open,
 * charges recovery packs, and prunes stale scores and rewards. State is read from storage.data
 * under "self" (npcChains, npcChainScores, npcChainRewards, heroes, squads) on every access rather
 * than cached, and definitions come from defStorage under "npcChains". Player actions write into a
 * chain's squads map. Effects beyond the save data are pushed as changes onto TransactionManager
 * queues, and dynamic field access goes through the hash-keyed __hx_ overrides at the end.
 */
using System;
using haxe.lang;
using haxe.root;

namespace evtedor.modules.npcChains
{
	/// <summary>
	/// Holds no chain state of its own: every method reads and writes storage, so two instances
	/// over the same DataStorage see the same chains.
	/// </summary>
	public class NpcChainModule : global::haxe.lang.HxObject
	{
		/// <summary>
		/// Leaves every dependency field unset, so no method may be called until the fields are
		/// filled, for example through __hx_setField.
		/// </summary>
		public NpcChainModule(EmptyObject empty)
		{
		}


		/// <summary>
		/// Takes every collaborator explicitly and passes them on to the static initializer.
		/// serverCommands, statReporter, clientEventDispatcher and services share the
		/// TransactionManager type but are kept apart, because each method picks the queue matching
		/// the kind of change it emits.
		/// </summary>
		public NpcChainModule(global::evtedor.core.TransactionManager serverCommands, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defStorage, global::evtedor.modules.npcChains.NpcChainQueries queries, global::evtedor.modules.research.ResearchModule research, global::evtedor.modules.UnitsModule units, global::evtedor.modules.PlayerModule player, global::evtedor.modules.chests.ChestsModule chests, global::evtedor.modules.ConsumablesModule consumables, global::evtedor.modules.heroes.HeroesModule heroes, global::evtedor.modules.heroes.HeroAbilitiesModule heroAbilities, global::evtedor.modules.TimeZoneModule timeZone, global::evtedor.modules.RandomModule random, global::evtedor.modules.ClanModule clanModule, global::evtedor.core.TransactionManager statReporter, global::evtedor.core.TransactionManager clientEventDispatcher, global::evtedor.core.TransactionManager services)
		{
			global::evtedor.modules.npcChains.NpcChainModule.__hx_ctor_evtedor_modules_npcChains_NpcChainModule(this, serverCommands, storage, defStorage, queries, research, units, player, chests, consumables, heroes, heroAbilities, timeZone, random, clanModule, statReporter, clientEventDispatcher, services);
		}


		/// <summary>
		/// Copies the arguments into fields and then builds the two helper objects. The parameter
		/// called random is stored only inside NpcEventCreator, and heroAbilities, chests and
		/// consumables are only stored.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_npcChains_NpcChainModule(global::evtedor.modules.npcChains.NpcChainModule __hx_this, global::evtedor.core.TransactionManager serverCommands, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defStorage, global::evtedor.modules.npcChains.NpcChainQueries queries, global::evtedor.modules.research.ResearchModule research, global::evtedor.modules.UnitsModule units, global::evtedor.modules.PlayerModule player, global::evtedor.modules.chests.ChestsModule chests, global::evtedor.modules.ConsumablesModule consumables, global::evtedor.modules.heroes.HeroesModule heroes, global::evtedor.modules.heroes.HeroAbilitiesModule heroAbilities, global::evtedor.modules.TimeZoneModule timeZone, global::evtedor.modules.RandomModule random, global::evtedor.modules.ClanModule clanModule, global::evtedor.core.TransactionManager statReporter, global::evtedor.core.TransactionManager clientEventDispatcher, global::evtedor.core.TransactionManager services)
		{
			unchecked
			{
				__hx_this.serverCommands = serverCommands;
				__hx_this.queries = queries;
				__hx_this.storage = storage;
				__hx_this.defStorage = defStorage;
				__hx_this.playerModule = player;
				__hx_this.timeZoneModule = timeZone;
				__hx_this.researchModule = research;
				__hx_this.unitModule = units;
				__hx_this.chestsModule = chests;
				__hx_this.consumablesModule = consumables;
				__hx_this.heroesModule = heroes;
				__hx_this.heroAbilities = heroAbilities;
				__hx_this.services = services;
				__hx_this.clientEventDispatcher = clientEventDispatcher;
				__hx_this.statReporter = statReporter;
				__hx_this.clan = clanModule;
				// NpcEventCreator gets the same storage and definitions as this module, so chains
				// and squads it creates are visible here straight away.
				__hx_this.npcEventCreator = new global::evtedor.modules.npcChains.NpcEventCreator(((global::evtedor.core.DataStorage) (storage) ), ((global::evtedor.core.DefStorage) (defStorage) ), ((global::evtedor.core.RandomProvider) (random) ));
				// Must run after playerModule is assigned above, because the recovery packs read
				// the player level through that field cast to CurrentLevelProvider; moving this
				// line earlier would hand them a null provider.
				__hx_this.recoveryPacks = new global::evtedor.modules.npcChains.SquadsRecoveryPacks(((global::evtedor.core.DataStorage) (storage) ), ((global::evtedor.core.DefStorage) (defStorage) ), ((global::evtedor.modules.TimeZoneModule) (timeZone) ), ((global::evtedor.modules.player.CurrentLevelProvider) (((global::evtedor.modules.player.CurrentLevelProvider) (__hx_this.playerModule) )) ), ((global::evtedor.modules.npcChains.NpcChainQueries) (queries) ), ((global::evtedor.core.TransactionManager) (statReporter) ));
			}
		}


		/// <summary>
		/// Per-tick driver; all five steps use the same time. A chain whose finish was only queued
		/// by finishChains is still present in npcChains when spawnChains runs, so the spawn
		/// methods skip it in that same call.
		/// </summary>
		public virtual void updateChains(double time)
		{
			this.finishChains(time);
			this.spawnChains(time);
			this.updateRecovertPacks(time);
			this.cleanupScores(time);
			this.cleanupRewards(time);
		}

		/// <summary>
		/// Drops unclaimed rewards whose event, chain or reward definition has been removed from
		/// defStorage. Any one of the three lookups returning null is enough to delete the entry,
		/// and rewards whose definitions all exist are kept whatever their age.
		/// </summary>
		public virtual void cleanupRewards(double time)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object rewards = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "npcChainRewards", 651198116, true) : null );
			if (( rewards != null )) {
				int index = 0;
				global::haxe.root.Array fields = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(rewards);
				while (( index < fields.length )) {
					string fieldStr = global::haxe.lang.Runtime.toString(fields.__get(index));
					index++;
					object reward = global::haxe.root.Reflect.@field(rewards, fieldStr);
					string eventId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(reward, "eventId", 110805653, true));
					string chainId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(reward, "chainId", 1233377084, true));
					string rewardId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(reward, "reward", 186260335, true));
					if (( ( this.defStorage._get(new global::haxe.root.Array(new object[]{"npcChains", "events", eventId})) == null )
						|| ( this.defStorage._get(new global::haxe.root.Array(new object[]{"npcChains", "chains", chainId})) == null )
						|| ( this.defStorage._get(new global::haxe.root.Array(new object[]{"npcChains", "rewards", rewardId})) == null ) )) {
						this.storage._delete(new global::haxe.root.Array(new object[]{"self", "npcChainRewards", fieldStr}));
					}

				}

			}

		}

		/// <summary>
		/// Removes score entries for chains that no longer exist in npcChains. A score whose chain
		/// is still present is always kept; otherwise it is deleted when its event definition is
		/// gone, when it is a regular event with enabled false, or when time is past the spoil
		/// time.
		/// </summary>
		public virtual void cleanupScores(double time)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chains = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) : null );
			object self1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object scores = ( (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "npcChainScores", 730950753, true) : null );
			if (( scores != null )) {
				global::haxe.root.Array fields = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(scores);
				int index = 0;
				while (( index < fields.length )) {
					string fieldStr = global::haxe.lang.Runtime.toString(fields.__get(index));
					index++;
					// A chain entry with the same id marks the event as running, and its score
					// must survive until the chain itself is gone.
					bool chainActive = ( chains != null ) && global::haxe.root.Reflect.hasField(chains, fieldStr);
					if (chainActive) {
						continue;
					}

					object eventDef = this.defStorage._get(new global::haxe.root.Array(new object[]{"npcChains", "events", fieldStr}));
					bool disabled = false;
					if (( eventDef != null )) {
						object type = global::haxe.lang.Runtime.getField(eventDef, "type", 1292432058, true);
						// Only the first key of the type object is inspected to tell "regular"
						// from "explicit"; explicit events are never treated as disabled here.
						disabled = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(type).__get(0)) == "regular" && !global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(type, "regular", 42488412, true), "enabled", 2117141633, true));
					}
					else {
						disabled = true;
					}

					// The || short-circuits, so getSpoilTime, which throws on a missing
					// definition, is only reached when eventDef exists. Reordering this condition
					// would turn a deleted definition into an exception instead of a cleanup.
					if (( disabled || (time > this.getSpoilTime(fieldStr, time)) )) {
						this.storage._delete(new global::haxe.root.Array(new object[]{"self", "npcChainScores", fieldStr}));
					}

				}

			}

		}

		/// <summary>
		/// Takes the hero out of active use, records it as the squad's hero and stamps npcChainId
		/// with the event id. That stamp is what unlockHero later compares before releasing the
		/// hero. heroId arrives as a decimal string and is parsed for the modules that want an int.
		/// </summary>
		public virtual void lockHero(string eventId, int squadId, string heroId, double time)
		{
			this.heroesModule.moveHeroToStorage(time, global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(heroId)));
			this.setSquadHero(eventId, squadId, heroId);
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "npcChainId"}), ((object) (eventId) ));
			this.clan.removeClanWarHero(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(heroId)));
		}

		/// <summary>
		/// Locks the hero of every squad in the event returned by queries.getEvent. Every squad
		/// must already have a heroId, or this throws; heroes of squads visited earlier stay
		/// locked, because nothing is undone.
		/// </summary>
		public virtual void lockHeroes(string eventId, double time)
		{
			object squads = global::haxe.lang.Runtime.getField(this.queries.getEvent(eventId), "squads", 1492251769, true);
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
			while (( index < keys.length )) {
				string squadKey = global::haxe.lang.Runtime.toString(keys.__get(index));
				index++;
				object heroIdValue = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(squads, squadKey), "heroId", 138734197, true);
				if (( heroIdValue == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainModule.hx:125: characters 26-45)");
				}

				int heroId = global::haxe.lang.Runtime.toInt(heroIdValue);
				// The squad key is parsed back to an int for lockHero, and the numeric hero id is
				// turned into a string, matching how heroes are keyed under self.heroes.
				this.lockHero(eventId, global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(squadKey)), global::haxe.root.Std.@string(((object) (heroId) )), time);
			}

		}

		/// <summary>
		/// Releases a hero only when its npcChainId equals eventId, so a hero bound to another
		/// chain is left alone. Both the binding and deathEndTime are removed, so the hero also
		/// comes back without a pending death timer.
		/// </summary>
		public virtual void unlockHero(string eventId, string heroId)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object heroes = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null );
			// The heroes map is required; this throws rather than treating a missing map as having
			// nothing to unlock.
			if (( heroes == null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainModule.hx:131: characters 22-53)");
			}

			object hero = global::haxe.root.Reflect.@field(heroes, heroId);
			string npcChainId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "npcChainId", 519344987, true));
			if (( ( npcChainId != null ) && ( npcChainId == eventId ) )) {
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "npcChainId"}));
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroes", heroId, "deathEndTime"}));
			}

		}

		/// <summary>
		/// Tries every hero the player owns, not only those in the event's squads; unlockHero
		/// filters them by their npcChainId.
		/// </summary>
		public virtual void unlockHeroes(string eventId)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object heroes = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null );
			if (( heroes == null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainModule.hx:140: characters 22-53)");
			}

			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroes);
			while (( index < keys.length )) {
				object fieldName = keys.__get(index);
				index++;
				this.unlockHero(eventId, global::haxe.lang.Runtime.toString(fieldName));
			}

		}

		/// <summary>
		/// Does not delete anything: for every chain whose endTime is at or before time it queues a
		/// finishNpcChain server command with [time, chainId], and that command does the finishing.
		/// </summary>
		public virtual void finishChains(double time)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chains = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) : null );
			if (( chains != null )) {
				int index = 0;
				global::haxe.root.Array fields = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(chains);
				while (( index < fields.length )) {
					string fieldStr = global::haxe.lang.Runtime.toString(fields.__get(index));
					index++;
					// Uses strict <, so a chain with endTime 1000 is queued at time 1000 as well
					// as at any later time.
					if (( time < global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.@field(chains, fieldStr), "endTime", 790726024, true) )) {
						continue;
					}

					this.serverCommands.changes.push(global::evtedor.core.Change.ExecuteServerCommand("finishNpcChain", new global::haxe.root.Array(new object[]{time, fieldStr})));
				}

			}

		}

		/// <summary>
		/// Walks every event definition and gives it a chance to spawn according to its type. Each
		/// event that spawns produces a NpcChainSpawned client event carrying the starter event
		/// returned by NpcEventCreator.
		/// </summary>
		public virtual void spawnChains(double time)
		{
			global::haxe.Log.trace.__hx_invoke2_o(0.0, "######### startChains begin", 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"spawnChains", "evtedor.modules.npcChains.NpcChainModule", "NpcChainModule.hx"}, new int[]{1981972957}, new double[]{((double) (171) )}));
			object events = this.defStorage._get(new global::haxe.root.Array(new object[]{"npcChains", "events"}));
			int index = 0;
			global::haxe.root.Array fields = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(events);
			while (( index < fields.length )) {
				string fieldStr = global::haxe.lang.Runtime.toString(fields.__get(index));
				index++;
				object value = global::haxe.root.Reflect.@field(events, fieldStr);
				// The level is read once per definition and handed to NpcEventCreator.
				// getChainLevels reads it again on its own to choose the level band.
				int userLevel = this.playerModule.getCurrentLevel();
				object type = global::haxe.lang.Runtime.getField(value, "type", 1292432058, true);
				object starterEvt = null;
				// The single key of the type object selects the schedule kind; any key other than
				// explicit or regular aborts the whole loop with an exception.
				switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(type).__get(0))) {
					case "explicit":
					{
						starterEvt = this.spawnExplicitEvent(fieldStr, time, userLevel, global::haxe.lang.Runtime.getField(type, "explicit", 1273537268, true));
						break;
					}
					
					
					case "regular":
					{
						starterEvt = this.spawnRegularEvent(fieldStr, time, userLevel, global::haxe.lang.Runtime.getField(type, "regular", 42488412, true));
						break;
					}
					
					
					default:
					{
						throw global::haxe.lang.HaxeException.wrap("invalid choice");
					}
					
				}

				// A null result means the event was already running, disabled or outside its
				// window, so nothing is announced to the client.
				if (( starterEvt != null )) {
					this.clientEventDispatcher.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.NpcChainSpawned(starterEvt)));
				}

			}

		}

		/// <summary>
		/// Spawns a repeating event for the period that contains time, if that period's active
		/// window has not closed yet. It returns the starter event, or null if the chain already
		/// exists, is disabled or is past its window.
		/// </summary>
		public virtual object spawnRegularEvent(string id, double time, int userLevel, object value)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chains = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) : null );
			object existing = ( (chains != null) ? global::haxe.root.Reflect.@field(chains, id) : null );
			if (( ( existing != null ) || !(global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "enabled", 2117141633, true))) )) {
				return null;
			}

			object self1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			// The player's timezone offset is read twice, for the two TimeZoneModule calls, and a
			// missing offset counts as 0.
			object tzOffset = ( (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "tzOffset", 1357535673, true) : null );
			object self2 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object tzOffset1 = ( (self2 != null) ? global::haxe.lang.Runtime.getField(self2, "tzOffset", 1357535673, true) : null );
			double offset = global::haxe.lang.Runtime.getField_f(value, "offset", 1614780307, true);
			double period = global::haxe.lang.Runtime.getField_f(value, "period", 991650049, true);
			int periodNumber = this.timeZoneModule.getPeriodNumber(time, ( (tzOffset != null) ? global::haxe.lang.Runtime.toDouble(tzOffset) : 0.0 ), offset, period);
			double startTime = this.timeZoneModule.getPeriodStartTime(periodNumber, ( (tzOffset1 != null) ? global::haxe.lang.Runtime.toDouble(tzOffset1) : 0.0 ), global::haxe.lang.Runtime.getField_f(value, "offset", 1614780307, true), global::haxe.lang.Runtime.getField_f(value, "period", 991650049, true));
			// Example: period start 1000, duration 300, period 1000. At time 1200, endTime is
			// 1300, which is above 1200, so the chain spawns with end 1300 and its fifth argument
			// 2000. At time 1400 it returns null until the next period.
			double endTime = startTime + global::haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
			if (( endTime > time )) {
				object levels = this.getChainLevels(id);
				// The fifth argument, start plus period, is the same value getSpoilTime computes
				// for regular events, so scores of this run last until the next period begins.
				object starterEvt = this.npcEventCreator.spawnEvent(id, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(levels, "min", 5443986, true)), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(levels, "max", 5442212, true)), endTime, startTime + global::haxe.lang.Runtime.getField_f(value, "period", 991650049, true), userLevel);
				// Recovery packs for the chain are reset for the new run from this tick's time.
				this.recoveryPacks.startDay(id, time);
				return starterEvt;
			}

			return null;
		}

		/// <summary>
		/// Spawns a one-off event during the half-open window [start, start + duration). The start
		/// time is the def's startTime passed through queries.getExplicitChainStartTime. Like the
		/// regular case, it returns null if the chain already exists.
		/// </summary>
		public virtual object spawnExplicitEvent(string id, double time, int userLevel, object value)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chains = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) : null );
			object existing = ( (chains != null) ? global::haxe.root.Reflect.@field(chains, id) : null );
			if (( existing != null )) {
				return null;
			}

			// Levels are resolved before the time check, so a definition whose level data is
			// unreadable fails even outside its window.
			object levels = this.getChainLevels(id);
			double startTime = this.queries.getExplicitChainStartTime(global::haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true));
			double endTime = startTime + global::haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
			if (( (startTime <= time) && (time < endTime) )) {
				// Example: start 5000, duration 1000, spoilDuration 200. Times 5000 to 5999 spawn
				// with end 6000 and spoil time 6200; time 6000 gives null.
				object starterEvt = this.npcEventCreator.spawnEvent(id, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(levels, "min", 5443986, true)), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(levels, "max", 5442212, true)), endTime, endTime + global::haxe.lang.Runtime.getField_f(value, "spoilDuration", 1145838089, true), userLevel);
				this.recoveryPacks.startDay(id, time);
				return starterEvt;
			}

			return null;
		}

		/// <summary>
		/// Gives the moment after which a score for event id is discarded by cleanupScores.
		/// Explicit: start plus duration plus spoilDuration. Regular: start of the period
		/// containing time plus period. It throws when the event definition is missing.
		/// </summary>
		public virtual double getSpoilTime(string id, double time)
		{
			object eventDef = this.defStorage._get(new global::haxe.root.Array(new object[]{"npcChains", "events", id}));
			if (( eventDef == null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainModule.hx:222: characters 26-69)");
			}

			object type = global::haxe.lang.Runtime.getField(eventDef, "type", 1292432058, true);
			switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(type).__get(0))) {
				case "explicit":
				{
					object explicitDef = global::haxe.lang.Runtime.getField(type, "explicit", 1273537268, true);
					return this.queries.getExplicitChainStartTime(global::haxe.lang.Runtime.getField_f(explicitDef, "startTime", 99632527, true)) + global::haxe.lang.Runtime.getField_f(explicitDef, "duration", 344854356, true) + global::haxe.lang.Runtime.getField_f(explicitDef, "spoilDuration", 1145838089, true);
				}
				
				
				case "regular":
				{
					object regularDef = global::haxe.lang.Runtime.getField(type, "regular", 42488412, true);
					object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
					object tzOffset = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "tzOffset", 1357535673, true) : null );
					object self1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
					object tzOffset1 = ( (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "tzOffset", 1357535673, true) : null );
					int periodNumber = this.timeZoneModule.getPeriodNumber(time, ( (tzOffset != null) ? global::haxe.lang.Runtime.toDouble(tzOffset) : 0.0 ), global::haxe.lang.Runtime.getField_f(regularDef, "offset", 1614780307, true), global::haxe.lang.Runtime.getField_f(regularDef, "period", 991650049, true));
					double startTime = this.timeZoneModule.getPeriodStartTime(periodNumber, ( (tzOffset1 != null) ? global::haxe.lang.Runtime.toDouble(tzOffset1) : 0.0 ), global::haxe.lang.Runtime.getField_f(regularDef, "offset", 1614780307, true), global::haxe.lang.Runtime.getField_f(regularDef, "period", 991650049, true));
					// For a regular event this is the start of the next period: if the current
					// period starts at 86400 and period is 86400, the spoil time is 172800. A
					// score from one period therefore expires once the next one begins.
					return startTime + global::haxe.lang.Runtime.getField_f(regularDef, "period", 991650049, true);
				}
				
				
				default:
				{
					throw global::haxe.lang.HaxeException.wrap("invalid choice");
				}
				
			}

		}

		/// <summary>
		/// Returns a dynamic object with min and max level keys, both as strings, for the event's
		/// NPC difficulty band. With a levels map, the band is chosen from its keys by the player's
		/// current level; without one, it comes from minLevel and maxLevel in the def.
		/// </summary>
		public virtual object getChainLevels(string eventId)
		{
			object type = global::haxe.root.Reflect.@field(this.defStorage._get(new global::haxe.root.Array(new object[]{"npcChains", "events"})), eventId);
			object levelsObj = null;
			object levelsDef = global::haxe.lang.Runtime.getField(type, "levels", 609205871, true);
			if (( levelsDef != null )) {
				int userLevel = this.playerModule.getCurrentLevel();
				global::haxe.root.Array levels = global::haxe.root.Reflect.fields(levelsDef);
				global::evtedor.modules.npcChains.NpcChainModule_getChainLevels_250__Fun comparator;
				// The comparator object is created once and then reused from its static
				// __hx_current slot on later calls.
				if (( global::evtedor.modules.npcChains.NpcChainModule_getChainLevels_250__Fun.__hx_current != null )) {
					comparator = global::evtedor.modules.npcChains.NpcChainModule_getChainLevels_250__Fun.__hx_current;
				}
				else {
					comparator = new global::evtedor.modules.npcChains.NpcChainModule_getChainLevels_250__Fun();
					global::evtedor.modules.npcChains.NpcChainModule_getChainLevels_250__Fun.__hx_current = comparator;
				}

				// The keys are sorted in place with the comparator. The walk below assumes the
				// resulting order puts lower levels first when picking the band.
				levels.sort(comparator);
				string minLevel = global::haxe.lang.Runtime.toString(levels.__get(0));
				string maxLevel = null;
				if (( levels.length > 1 )) {
					int count = levels.length;
					// minLevel moves forward to each key whose value is not above the player's
					// level, and the first key above it becomes maxLevel. Example: keys ordered 1,
					// 10, 20 with player level 12 give min "10" and max "20". With player level
					// 25, min becomes "20" and max stays null.
					for (int i = 1; i < count; i++) {
						string level = global::haxe.lang.Runtime.toString(levels.__get(i));
						if (( global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(level)) > userLevel )) {
							maxLevel = level;
							break;
						}

						minLevel = level;
					}

				}

				levelsObj = new global::haxe.lang.DynamicObject(new int[]{5442212, 5443986}, new object[]{maxLevel, minLevel}, new int[]{}, new double[]{});
			}
			else {
				// minLevel is truncated to an int before being turned into a string, so 3.7
				// becomes "3".
				string minLevel = global::haxe.root.Std.@string(((object) (((int) (global::haxe.lang.Runtime.getField_f(type, "minLevel", 1771733650, true))) )));
				string maxLevel = null;
				object maxLevelValue = global::haxe.lang.Runtime.getField(type, "maxLevel", 478177344, true);
				if (( maxLevelValue != null )) {
					maxLevel = global::haxe.root.Std.@string(((object) (global::haxe.lang.Runtime.toInt(maxLevelValue)) ));
				}
				else {
					// Without a maxLevel, the string "-1" is passed as the upper bound instead of
					// null.
					maxLevel = "-1";
				}

				levelsObj = new global::haxe.lang.DynamicObject(new int[]{5442212, 5443986}, new object[]{maxLevel, minLevel}, new int[]{}, new double[]{});
			}

			return levelsObj;
		}

		/// <summary>
		/// Clears the per-battle progress kept on the chain: heroDamage, mapItemDamage, energy and
		/// actionCastCount. Each key is deleted only if present, and squads, difficulty and times
		/// are untouched. A missing chain makes all four checks false, so nothing is deleted.
		/// </summary>
		public virtual void ResetNpcChainCellBattleProgress(string defId)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chains = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) : null );
			object chain = ( (chains != null) ? global::haxe.root.Reflect.@field(chains, defId) : null );
			if (( ( (chain != null) ? global::haxe.lang.Runtime.getField(chain, "heroDamage", 708670473, true) : null ) != null )) {
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "npcChains", defId, "heroDamage"}));
			}

			object self1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chains1 = ( (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "npcChains", 714946835, true) : null );
			object chain1 = ( (chains1 != null) ? global::haxe.root.Reflect.@field(chains1, defId) : null );
			if (( ( (chain1 != null) ? global::haxe.lang.Runtime.getField(chain1, "mapItemDamage", 7357342, true) : null ) != null )) {
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "npcChains", defId, "mapItemDamage"}));
			}

			object self2 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chains2 = ( (self2 != null) ? global::haxe.lang.Runtime.getField(self2, "npcChains", 714946835, true) : null );
			object chain2 = ( (chains2 != null) ? global::haxe.root.Reflect.@field(chains2, defId) : null );
			if (( ( (chain2 != null) ? global::haxe.lang.Runtime.getField(chain2, "energy", 2067310792, true) : null ) != null )) {
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "npcChains", defId, "energy"}));
			}

			object self3 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chains3 = ( (self3 != null) ? global::haxe.lang.Runtime.getField(self3, "npcChains", 714946835, true) : null );
			object chain3 = ( (chains3 != null) ? global::haxe.root.Reflect.@field(chains3, defId) : null );
			if (( ( (chain3 != null) ? global::haxe.lang.Runtime.getField(chain3, "actionCastCount", 502415098, true) : null ) != null )) {
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "npcChains", defId, "actionCastCount"}));
			}

		}

		/// <summary>
		/// Adds points to an existing score entry and records how long after the chain's begin time
		/// the latest points came. It throws when the score entry is missing, and also when the
		/// chain state is missing.
		/// </summary>
		public virtual void addPoints(string eventId, int points, double time)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object scores = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "npcChainScores", 730950753, true) : null );
			object score = ( (scores != null) ? global::haxe.root.Reflect.@field(scores, eventId) : null );
			if (( score != null )) {
				object self1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object chains = ( (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "npcChains", 714946835, true) : null );
				object state = ( (chains != null) ? global::haxe.root.Reflect.@field(chains, eventId) : null );
				if (( state == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainModule.hx:291: characters 29-72)");
				}

				double duration = 0.0;
				// The chain stores the id of its definition in eventDefId, and that id, not
				// eventId, is used to look up the duration.
				object eventDef = global::haxe.root.Reflect.@field(this.defStorage._get(new global::haxe.root.Array(new object[]{"npcChains", "events"})), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(state, "eventDefId", 1400716934, true)));
				object type = global::haxe.lang.Runtime.getField(eventDef, "type", 1292432058, true);
				switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(type).__get(0))) {
					case "explicit":
					{
						duration = global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(type, "explicit", 1273537268, true), "duration", 344854356, true);
						break;
					}
					
					
					case "regular":
					{
						duration = global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(type, "regular", 42488412, true), "duration", 344854356, true);
						break;
					}
					
					
					default:
					{
						throw global::haxe.lang.HaxeException.wrap("invalid choice");
					}
					
				}

				object beginTimeValue = global::haxe.lang.Runtime.getField(state, "beginTime", 366389974, true);
				// Without beginTime, the start is taken back from the end: endTime 5000 and
				// duration 3600 give 1400, so points added at time 2000 store time 600.
				double beginTime = ( (beginTimeValue != null) ? global::haxe.lang.Runtime.toDouble(beginTimeValue) : ( global::haxe.lang.Runtime.getField_f(state, "endTime", 790726024, true) - duration ) );
				// The stored points are truncated to an int before the new points are added, so
				// 10.9 plus 5 stores 15.
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChainScores", eventId, "points"}), ((object) (((int) (global::haxe.lang.Runtime.getField_f(score, "points", 1999508003, true))) + points) ));
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChainScores", eventId, "time"}), ((object) (( time - beginTime )) ));
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Невозможно добавить очков цепочке ", eventId), ": эвент отсутствует"));
			}

		}

		/// <summary>
		/// Grants one NPC chain reward definition. When eventId names an existing chain, the
		/// reward's points go to that chain's score and its refill goes to its recovery packs. The
		/// resources are scaled by resMultiplier, and everything is passed to
		/// playerModule.addRewards tagged with an NpcChain change reason. A null eventId, as
		/// collectChainReward passes, skips points and refill.
		/// </summary>
		public virtual void addNpcChainReward(double resMultiplier, string rewardId, string eventId, bool resourcesToDock, double time, string rewardType, string rewardValue, string chainEventId, int points)
		{
			object rewardDef = this.defStorage._get(new global::haxe.root.Array(new object[]{"npcChains", "rewards", rewardId}));
			if (( rewardDef == null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainModule.hx:318: characters 34-84)");
			}

			// The multiplier is written into the object returned here via setField below, and that
			// object, not rewardDef, is what goes to addRewards.
			object reward = global::evtedor.core.CopyObject.copyObjectDynamic(rewardDef);
			// The stage index is turned into a string for the change reason; chainEventId, not
			// eventId, is used for both the stage and the quest id.
			string stageName = global::haxe.lang.Runtime.concat(string.Empty, global::haxe.lang.Runtime.toString(((object) (this.queries.getCurrentStageIndex(chainEventId)) )));
			string questId = this.queries.getNpcChainQuestId(chainEventId);
			string difficulty = null;
			if (( eventId != null )) {
				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object chains = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) : null );
				object chain = ( (chains != null) ? global::haxe.root.Reflect.@field(chains, eventId) : null );
				if (( chain != null )) {
					// difficulty stays null when the chain is absent, and that null goes into the
					// change reason below.
					difficulty = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(chain, "difficulty", 1200508475, true));
					object points1 = global::haxe.lang.Runtime.getField(reward, "points", 1999508003, true);
					if (( points1 != null )) {
						// addPoints throws when the chain has no score entry, so a reward with
						// points for such a chain aborts here before any resources are granted.
						this.addPoints(eventId, global::haxe.lang.Runtime.toInt(points1), time);
					}

					object refill = global::haxe.lang.Runtime.getField(reward, "refill", 2145617846, true);
					if (( refill != null )) {
						this.recoveryPacks.@add(eventId, global::haxe.lang.Runtime.toInt(refill), global::evtedor.ResourceChangeReason.NpcChain(rewardType, rewardValue, chainEventId, ((object) (points) ), stageName, difficulty, questId));
					}

				}

			}

			object resources = global::haxe.lang.Runtime.getField(reward, "resources", 967890917, true);
			if (( resources != null )) {
				global::haxe.lang.Runtime.setField(reward, "resources", 967890917, global::evtedor.ResourceTools.mul(resources, resMultiplier));
			}

			object props = null;
			// Extra properties handed to addRewards: an object holding chainEventId, rewardType
			// and rewardValue, wrapped in a single-field object.
			object chainProperty = new global::haxe.lang.DynamicObject(new int[]{110805653, 320871881, 1072103810}, new object[]{chainEventId, rewardType, rewardValue}, new int[]{}, new double[]{});
			props = new global::haxe.lang.DynamicObject(new int[]{860273504}, new object[]{chainProperty}, new int[]{}, new double[]{});
			this.playerModule.addRewards(reward, props, global::evtedor.ResourceChangeReason.NpcChain(rewardType, rewardValue, chainEventId, ((object) (points) ), stageName, difficulty, questId), resourcesToDock, time);
		}

		/// <summary>
		/// Lets the recovery packs of every chain present in npcChains update their charge for the
		/// current time.
		/// </summary>
		public virtual void updateRecovertPacks(double time)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chains = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) : null );
			if (( chains != null )) {
				int index = 0;
				global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(chains);
				while (( index < keys.length )) {
					object fieldName = keys.__get(index);
					index++;
					this.recoveryPacks.checkCharge(global::haxe.lang.Runtime.toString(fieldName), time);
				}

			}

		}

		/// <summary>
		/// Restores every squad of the event to full strength. It first pays with real currency or
		/// a recovery pack, then clears hero death timers and saved health values and refills unit
		/// counts to capacity. allSquadsIsHealthy checks exactly these fields, so it returns true
		/// afterward as long as every squad has a hero and units.
		/// </summary>
		public virtual void recoverSquads(string eventId, bool spendReal, double time)
		{
			if (spendReal) {
				this.recoveryPacks.useReal(eventId);
			}
			else {
				this.recoveryPacks.usePack(eventId, time);
			}

			object squads = global::haxe.lang.Runtime.getField(this.queries.getEvent(eventId), "squads", 1492251769, true);
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
			while (( index < keys.length )) {
				string squadKey = global::haxe.lang.Runtime.toString(keys.__get(index));
				index++;
				object squad = global::haxe.root.Reflect.@field(squads, squadKey);
				object heroIdValue = global::haxe.lang.Runtime.getField(squad, "heroId", 138734197, true);
				if (( heroIdValue != null )) {
					int heroId = global::haxe.lang.Runtime.toInt(heroIdValue);
					// Both the hero's death timer and the squad's saved hero health are cleared,
					// and only for squads that have a hero assigned.
					this.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.root.Std.@string(((object) (heroId) )), "deathEndTime"}));
					this.storage._delete(new global::haxe.root.Array(new object[]{"self", "npcChains", eventId, "squads", squadKey, "savedHeroHealth"}));
				}

				object squadUnits = global::haxe.lang.Runtime.getField(squad, "units", 652700015, true);
				if (( squadUnits != null )) {
					// Saved unit health is dropped so the refilled count starts at full health.
					if (( ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(squadUnits, "savedHealthes", 742213041, true)) ) != null )) {
						this.storage._delete(new global::haxe.root.Array(new object[]{"self", "npcChains", eventId, "squads", squadKey, "units", "savedHealthes"}));
					}

					object unitDef = this.defStorage._get(new global::haxe.root.Array(new object[]{"units", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(squadUnits, "defId", 1461859584, true))}));
					if (( unitDef == null )) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainModule.hx:377: characters 31-72)");
					}

					// Capacity depends on the training ground level of the player's own squad with
					// the same key, not on anything stored in the chain. A missing squad throws
					// after the payment above has already been taken.
					object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
					object selfSquads = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "squads", 1492251769, true) : null );
					object selfSquad = ( (selfSquads != null) ? global::haxe.root.Reflect.@field(selfSquads, squadKey) : null );
					object groundLevel = ( (selfSquad != null) ? ((object) (global::haxe.lang.Runtime.getField_f(selfSquad, "trainingGroundLevel", 1854885251, true)) ) : null );
					if (( groundLevel == null )) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainModule.hx:378: characters 35-95)");
					}

					int num = this.unitModule.calculateUnitCapacity(global::haxe.lang.Runtime.toInt(groundLevel), unitDef);
					// Example: if calculateUnitCapacity returns 40 for this ground level and unit
					// def, count becomes 40 whatever it was before.
					this.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChains", eventId, "squads", squadKey, "units", "count"}), ((object) (num) ));
				}

			}

		}

		/// <summary>
		/// Restores the squads, then, if the chain exists, sets its state to 3 and releases every
		/// hero bound to it. Recovery and payment happen even when the chain entry is missing.
		/// </summary>
		public virtual void lockEvent(string eventId, bool spendReal, double time)
		{
			this.recoverSquads(eventId, spendReal, time);
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chains = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) : null );
			object chain = ( (chains != null) ? global::haxe.root.Reflect.@field(chains, eventId) : null );
			if (( chain != null )) {
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChains", eventId, "state"}), ((object) (3) ));
				this.unlockHeroes(eventId);
			}

		}

		/// <summary>
		/// Rebinds the squads' heroes before setting state 1, so lockHeroes can throw on a squad
		/// without a hero before the state changes. A missing chain makes this a no-op.
		/// </summary>
		public virtual void unlockEvent(string eventId, double time)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chains = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) : null );
			object chain = ( (chains != null) ? global::haxe.root.Reflect.@field(chains, eventId) : null );
			if (( chain != null )) {
				this.lockHeroes(eventId, time);
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChains", eventId, "state"}), ((object) (1) ));
			}

		}

		/// <summary>
		/// Writes an inbox announcement for the first regular event in key order that is enabled,
		/// then returns. Explicit and disabled events are passed over, and the method throws when
		/// no enabled regular event exists.
		/// </summary>
		public virtual void postNpcChainInboxMessage(double time)
		{
			object events = this.defStorage._get(new global::haxe.root.Array(new object[]{"npcChains", "events"}));
			int index = 0;
			global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(events);
			while (( index < keys.length )) {
				string eventKey = global::haxe.lang.Runtime.toString(keys.__get(index));
				index++;
				object type = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.@field(events, eventKey), "type", 1292432058, true);
				if (( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(type).__get(0)) == "regular" )) {
					object event1 = global::haxe.lang.Runtime.getField(type, "regular", 42488412, true);
					if (!(global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(event1, "enabled", 2117141633, true)))) {
						continue;
					}

					object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
					object tzOffset = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "tzOffset", 1357535673, true) : null );
					// offset here is the player's timezone offset (0 if absent), not the def's
					// offset, which is read separately for the period math.
					double offset = ( (tzOffset != null) ? global::haxe.lang.Runtime.toDouble(tzOffset) : 0.0 );
					int num = this.timeZoneModule.getPeriodNumber(time, offset, global::haxe.lang.Runtime.getField_f(event1, "offset", 1614780307, true), global::haxe.lang.Runtime.getField_f(event1, "period", 991650049, true));
					double startTime = this.timeZoneModule.getPeriodStartTime(num, offset, global::haxe.lang.Runtime.getField_f(event1, "offset", 1614780307, true), global::haxe.lang.Runtime.getField_f(event1, "period", 991650049, true));
					// If the current period's active window has already ended, the announcement
					// targets the next period instead. Example: start 86400, duration 3600, period
					// 86400, time 90100 gives 172800.
					if (( ( startTime + global::haxe.lang.Runtime.getField_f(event1, "duration", 344854356, true) ) < time )) {
						startTime += global::haxe.lang.Runtime.getField_f(event1, "period", 991650049, true);
					}

					// announcementPeriod is how far before startTime the message is dated: with
					// startTime 172800 and announcementPeriod 3600, the value startTime -
					// startMessage is 169200.
					double startMessage = global::haxe.lang.Runtime.toDouble(this.defStorage._get(new global::haxe.root.Array(new object[]{"npcChains", "misc", "announcementPeriod"})));
					object message = null;
					double endTime = startMessage + global::haxe.lang.Runtime.getField_f(event1, "duration", 344854356, true);
					object idleDays = global::haxe.lang.Runtime.getField_f(event1, "duration", 344854356, true);
					string title = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(event1, "inbox", 1041440582, true), "title", 272307608, true));
					string description = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(event1, "inbox", 1041440582, true), "description", 1595738364, true));
					string iconUrl = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(event1, "inbox", 1041440582, true), "iconUrl", 1444097398, true));
					string localeUrl = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(event1, "inbox", 1041440582, true), "localeUrl", 443337461, true));
					// The message id is eventKey, so posting again for the same event overwrites
					// the earlier message under self.inboxMessages instead of adding another one.
					message = new global::haxe.lang.DynamicObject(new int[]{23515, 272307608, 443337461, 733964366, 1292432058, 1444097398, 1595738364, 1614650898, 1946274165}, new object[]{eventKey, title, localeUrl, ( startTime + offset ), "npcChain", iconUrl, description, eventKey, idleDays}, new int[]{344854356, 1291635725}, new double[]{endTime, ( startTime - startMessage )});
					this.storage._set(new global::haxe.root.Array(new object[]{"self", "inboxMessages", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(message, "id", 23515, true))}), message);
					return;
				}

			}

			throw global::haxe.lang.HaxeException.wrap("Нет дефа регулярной новости");
		}

		/// <summary>
		/// Claims a stored ranking reward. It grants the reward with its saved multiplier as the
		/// "TopPosition" type, with the truncated position as the value and resources sent to the
		/// dock, and deletes the entry only after addNpcChainReward returns. An unknown id throws.
		/// </summary>
		public virtual void collectChainReward(string rewardId, double time)
		{
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object rewards = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "npcChainRewards", 651198116, true) : null );
			object reward = ( (rewards != null) ? global::haxe.root.Reflect.@field(rewards, rewardId) : null );
			if (( reward != null )) {
				// eventId is passed as null on purpose to addNpcChainReward, so no score points or
				// recovery refills are applied; the stored eventId is used only as the chain event
				// id in the reason and properties.
				this.addNpcChainReward(global::haxe.lang.Runtime.getField_f(reward, "rewardMultiplier", 2099529680, true), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(reward, "reward", 186260335, true)), null, true, time, "TopPosition", global::haxe.root.Std.@string(((object) (((int) (global::haxe.lang.Runtime.getField_f(reward, "position", 1257939113, true))) ))), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(reward, "eventId", 110805653, true)), ((int) (global::haxe.lang.Runtime.getField_f(reward, "points", 1999508003, true))));
				this.storage._delete(new global::haxe.root.Array(new object[]{"self", "npcChainRewards", rewardId}));
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Npc chain reward with id = ", rewardId), " not found"));
			}

		}

		/// <summary>
		/// Lets NpcEventCreator rebuild the squads first, which only happens before the event
		/// starts. It then stores the hero id as a parsed number and takes the hero out of clan war
		/// use.
		/// </summary>
		public virtual void setSquadHero(string eventId, int squadId, string heroId)
		{
			this.updateSquads(((string) (eventId) ));
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChains", eventId, "squads", global::haxe.root.Std.@string(((object) (squadId) )), "heroId"}), global::haxe.root.Std.parseInt(heroId));
			this.clan.removeClanWarHero(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(heroId)));
		}

		/// <summary>
		/// Replaces the squad's units with the unit def id and numUnits as the count; groundLevel
		/// and spendReal are not used by this body.
		/// </summary>
		public virtual void setSquadUnits(string eventId, int squadId, string unitDefId, int groundLevel, int numUnits, bool spendReal)
		{
			this.updateSquads(((string) (eventId) ));
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChains", eventId, "squads", global::haxe.root.Std.@string(((object) (squadId) )), "units"}), ((object) (new global::haxe.lang.DynamicObject(new int[]{1461859584}, new object[]{unitDefId}, new int[]{1248019663}, new double[]{((double) (numUnits) )})) ));
		}

		/// <summary>
		/// Changing difficulty clears the squad setup: every squad loses its hero, and squads with
		/// units get the buy cost of those units added back before the units are deleted. Setting
		/// the same difficulty again returns early and changes nothing.
		/// </summary>
		public virtual void setUpChainEventDifficulty(string eventId, string difficulty)
		{
			bool sameDifficulty = false;
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chains = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) : null );
			object chain = ( (chains != null) ? global::haxe.root.Reflect.@field(chains, eventId) : null );
			if (( ( (chain != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(chain, "difficulty", 1200508475, true)) : null ) != null )) {
				object self1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object chains1 = ( (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "npcChains", 714946835, true) : null );
				object chain1 = ( (chains1 != null) ? global::haxe.root.Reflect.@field(chains1, eventId) : null );
				// The stored difficulty is read a second time from storage for the comparison; a
				// chain with no difficulty always counts as different.
				sameDifficulty = ( (chain1 != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(chain1, "difficulty", 1200508475, true)) : null ) == difficulty;
			}
			else {
				sameDifficulty = false;
			}

			if (sameDifficulty) {
				return;
			}

			this.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChains", eventId, "difficulty"}), ((object) (difficulty) ));
			object self2 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chains2 = ( (self2 != null) ? global::haxe.lang.Runtime.getField(self2, "npcChains", 714946835, true) : null );
			object chain2 = ( (chains2 != null) ? global::haxe.root.Reflect.@field(chains2, eventId) : null );
			object squads = ( (chain2 != null) ? global::haxe.lang.Runtime.getField(chain2, "squads", 1492251769, true) : null );
			if (( squads != null )) {
				int index = 0;
				global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
				while (( index < keys.length )) {
					string squadKey = global::haxe.lang.Runtime.toString(keys.__get(index));
					index++;
					// Only heroId is removed from the squad; the hero's own npcChainId binding
					// under self.heroes is left in place.
					this.storage._delete(new global::haxe.root.Array(new object[]{"self", "npcChains", eventId, "squads", squadKey, "heroId"}));
					object self3 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
					object chains3 = ( (self3 != null) ? global::haxe.lang.Runtime.getField(self3, "npcChains", 714946835, true) : null );
					object chain3 = ( (chains3 != null) ? global::haxe.root.Reflect.@field(chains3, eventId) : null );
					object squads3 = ( (chain3 != null) ? global::haxe.lang.Runtime.getField(chain3, "squads", 1492251769, true) : null );
					object squad = ( (squads3 != null) ? global::haxe.root.Reflect.@field(squads3, squadKey) : null );
					object squadUnits = ( (squad != null) ? global::haxe.lang.Runtime.getField(squad, "units", 652700015, true) : null );
					if (( squadUnits != null )) {
						string unitDefId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(squadUnits, "defId", 1461859584, true));
						object unitDef = this.defStorage._get(new global::haxe.root.Array(new object[]{"units", unitDefId}));
						if (( unitDef == null )) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainModule.hx:490: characters 36-77)");
						}

						global::haxe.root.Array unitLevels = (global::haxe.root.Array) global::haxe.lang.Runtime.getField(unitDef, "levels", 609205871, true);
						// The price comes from the unit def's levels array at the level the
						// research module reports for that unit. Example: buyCost 20 wood at that
						// level and count 5 gives 100 wood via ResourceTools.mul.
						object buyCost = global::haxe.lang.Runtime.getField(unitLevels.__get(this.researchModule.queries.getUnitLevel(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(squadUnits, "defId", 1461859584, true)))), "buyCost", 185780403, true);
						object res = global::evtedor.ResourceTools.mul(buyCost, ((int) (global::haxe.lang.Runtime.getField_f(squadUnits, "count", 1248019663, true))));
						// The addition is recorded with the ClanSquadRecruit reason for the unit
						// def id.
						this.playerModule.addResources(res, global::evtedor.ResourceChangeReason.ClanSquadRecruit(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(squadUnits, "defId", 1461859584, true))));
					}

					this.storage._delete(new global::haxe.root.Array(new object[]{"self", "npcChains", eventId, "squads", squadKey, "units"}));
				}

			}

		}

		/// <summary>
		/// Queues a npcChainChangeRank service for the current user with the event id and rank. It
		/// throws when self has no userId.
		/// </summary>
		public virtual void sendRankChanges(string eventId, int rank)
		{
			global::evtedor.core.TransactionManager services = this.services;
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			string userId = ( (self != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "userId", 1106197254, true)) : null );
			if (( userId == null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainModule.hx:500: characters 71-102)");
			}

			services.changes.push(global::evtedor.core.Change.CreateService("npcChainChangeRank", "user", userId, new global::haxe.lang.DynamicObject(new int[]{110805653}, new object[]{eventId}, new int[]{1269058988}, new double[]{((double) (rank) )})));
		}

		/// <summary>
		/// Starts a chain the player has prepared: canStartEvent must return "none" or its message
		/// is thrown. The heroes are then locked, the chain must be in state 0, and a rank is sent.
		/// The begin time is stored for addPoints, and a startNpcChainTournament server command is
		/// queued.
		/// </summary>
		public virtual void startChainEvent(string eventId, double time)
		{
			string checkParams = this.queries.canStartEvent(eventId);
			if (( checkParams != "none" )) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Не выполнены условия для начала цепочки с айди ", eventId), ": "), checkParams));
			}

			// Heroes are locked before the state check; an exception from that check comes after
			// lockHeroes has already written its changes.
			this.lockHeroes(((string) (eventId) ), ((double) (time) ));
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chains = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "npcChains", 714946835, true) : null );
			object existing = ( (chains != null) ? global::haxe.root.Reflect.@field(chains, eventId) : null );
			object state = ( (existing != null) ? ((object) (global::haxe.lang.Runtime.getField_f(existing, "state", 67859985, true)) ) : null );
			// A missing chain gives a null state, which is not equal to 0, so it fails here with
			// the already-started message too.
			if (!(global::haxe.lang.Runtime.eq(state, ((object) (0) )))) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Ивент цепочек ", eventId), " уже запущен "));
			}

			object self1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object chains1 = ( (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "npcChains", 714946835, true) : null );
			object chain = ( (chains1 != null) ? global::haxe.root.Reflect.@field(chains1, eventId) : null );
			if (( chain == null )) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainModule.hx:519: characters 27-70)");
			}

			string difficulty = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(chain, "difficulty", 1200508475, true));
			int rank = ( ( difficulty != null ) && ( difficulty == "hard" ) ) ? 1 : 0;
			global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("difficultyRank= ", global::haxe.lang.Runtime.toString(((object) (rank) ))), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"startChainEvent", "evtedor.modules.npcChains.NpcChainModule", "NpcChainModule.hx"}, new int[]{1981972957}, new double[]{((double) (521) )}));
			// The rank packs stage and difficulty into one number: stage index 3 on hard gives
			// 301, on any other difficulty 300.
			int rank1 = ( this.queries.getCurrentStageIndex(eventId) * 100 ) + rank;
			global::haxe.Log.trace.__hx_invoke2_o(0.0, global::haxe.lang.Runtime.concat("nextRank= ", global::haxe.lang.Runtime.toString(((object) (rank1) ))), 0.0, new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"startChainEvent", "evtedor.modules.npcChains.NpcChainModule", "NpcChainModule.hx"}, new int[]{1981972957}, new double[]{((double) (523) )}));
			this.sendRankChanges(((string) (eventId) ), ((int) (rank1) ));
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChains", eventId, "beginTime"}), ((object) (time) ));
			this.serverCommands.changes.push(global::evtedor.core.Change.ExecuteServerCommand("startNpcChainTournament", new global::haxe.root.Array(new object[]{eventId})));
		}

		/// <summary>
		/// Squads can be rebuilt by NpcEventCreator only before the event is started, so
		/// setSquadHero and setSquadUnits never reshape squads of a running chain.
		/// </summary>
		public virtual void updateSquads(string eventId)
		{
			if (this.queries.isEventStarted(((string) (eventId) ))) {
				return;
			}

			this.npcEventCreator.updateSquads(((string) (eventId) ));
		}

		/// <summary>
		/// Answers whether every squad of the event is ready to fight. Each squad needs no saved
		/// hero health, an assigned hero without a death timer, and a units entry at full capacity
		/// without saved unit health. An event with no squads counts as healthy.
		/// </summary>
		public virtual bool allSquadsIsHealthy(string eventId)
		{
			object squads = global::haxe.lang.Runtime.getField(this.queries.getEvent(eventId), "squads", 1492251769, true);
			int index = 0;
			global::haxe.root.Array fields = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
			while (( index < fields.length )) {
				string squadId = global::haxe.lang.Runtime.toString(fields.__get(index));
				index++;
				object squad = global::haxe.root.Reflect.@field(squads, squadId);
				if (( global::haxe.lang.Runtime.getField(squad, "savedHeroHealth", 518482333, true) != null )) {
					return false;
				}

				object heroIdValue = global::haxe.lang.Runtime.getField(squad, "heroId", 138734197, true);
				if (( heroIdValue == null )) {
					return false;
				}

				object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object heroes = ( (self != null) ? global::haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : null );
				object hero = ( (heroes != null) ? global::haxe.root.Reflect.@field(heroes, global::haxe.root.Std.@string(((object) (global::haxe.lang.Runtime.toInt(heroIdValue)) ))) : null );
				// A hero missing from self.heroes passes this check, because only a present
				// deathEndTime fails it.
				if (( ( (hero != null) ? global::haxe.lang.Runtime.getField(hero, "deathEndTime", 823340212, true) : null ) != null )) {
					return false;
				}

				object unitsData = global::haxe.lang.Runtime.getField(squad, "units", 652700015, true);
				if (( unitsData == null )) {
					return false;
				}

				object unitDef = this.defStorage._get(new global::haxe.root.Array(new object[]{"units", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(unitsData, "defId", 1461859584, true))}));
				if (( unitDef == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainModule.hx:618: characters 27-68)");
				}

				object self1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object selfSquads = ( (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "squads", 1492251769, true) : null );
				object selfSquad = ( (selfSquads != null) ? global::haxe.root.Reflect.@field(selfSquads, squadId) : null );
				object groundLevel = ( (selfSquad != null) ? ((object) (global::haxe.lang.Runtime.getField_f(selfSquad, "trainingGroundLevel", 1854885251, true)) ) : null );
				if (( groundLevel == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/NpcChainModule.hx:619: characters 31-91)");
				}

				int num = this.unitModule.calculateUnitCapacity(global::haxe.lang.Runtime.toInt(groundLevel), unitDef);
				// The count is truncated to an int and compared with the capacity recoverSquads
				// would set, so a count of 39 against capacity 40 is not healthy.
				if (( ((int) (global::haxe.lang.Runtime.getField_f(unitsData, "count", 1248019663, true))) < num )) {
					return false;
				}

				global::haxe.root.Array savedHealthes = (global::haxe.root.Array) global::haxe.lang.Runtime.getField(unitsData, "savedHealthes", 742213041, true);
				if (( ( savedHealthes != null ) && ( savedHealthes.length > 0 ) )) {
					return false;
				}

			}

			return true;
		}

		/// <summary>
		/// Dynamic field assignment: each case stores the value into the matching field by hash,
		/// and unknown hashes go to the base class. Assigning storage, defStorage or timeZoneModule
		/// this way does not reach the already-built npcEventCreator or recoveryPacks.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties)
		{
			unchecked
			{
				switch (hash) {
					case 955131365:
					{
						this.recoveryPacks = ((global::evtedor.modules.npcChains.SquadsRecoveryPacks) (value) );
						return value;
					}
					
					
					case 1103259606:
					{
						this.clan = ((global::evtedor.modules.ClanModule) (value) );
						return value;
					}
					
					
					case 380091925:
					{
						this.statReporter = ((global::evtedor.core.TransactionManager) (value) );
						return value;
					}
					
					
					case 545457238:
					{
						this.clientEventDispatcher = ((global::evtedor.core.TransactionManager) (value) );
						return value;
					}
					
					
					case 192656043:
					{
						this.serverCommands = ((global::evtedor.core.TransactionManager) (value) );
						return value;
					}
					
					
					case 715552357:
					{
						this.timeZoneModule = ((global::evtedor.modules.TimeZoneModule) (value) );
						return value;
					}
					
					
					case 2106764590:
					{
						this.heroAbilities = ((global::evtedor.modules.heroes.HeroAbilitiesModule) (value) );
						return value;
					}
					
					
					case 1506658740:
					{
						this.heroesModule = ((global::evtedor.modules.heroes.HeroesModule) (value) );
						return value;
					}
					
					
					case 2092304188:
					{
						this.consumablesModule = ((global::evtedor.modules.ConsumablesModule) (value) );
						return value;
					}
					
					
					case 1973298398:
					{
						this.chestsModule = ((global::evtedor.modules.chests.ChestsModule) (value) );
						return value;
					}
					
					
					case 1530489447:
					{
						this.researchModule = ((global::evtedor.modules.research.ResearchModule) (value) );
						return value;
					}
					
					
					case 1217801808:
					{
						this.unitModule = ((global::evtedor.modules.UnitsModule) (value) );
						return value;
					}
					
					
					case 1019532013:
					{
						this.playerModule = ((global::evtedor.modules.PlayerModule) (value) );
						return value;
					}
					
					
					case 322283827:
					{
						this.npcEventCreator = ((global::evtedor.modules.npcChains.NpcEventCreator) (value) );
						return value;
					}
					
					
					case 1699451550:
					{
						this.services = ((global::evtedor.core.TransactionManager) (value) );
						return value;
					}
					
					
					case 845725686:
					{
						this.defStorage = ((global::evtedor.core.DefStorage) (value) );
						return value;
					}
					
					
					case 1151917883:
					{
						this.storage = ((global::evtedor.core.DataStorage) (value) );
						return value;
					}
					
					
					case 366842214:
					{
						this.queries = ((global::evtedor.modules.npcChains.NpcChainQueries) (value) );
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
		/// Dynamic field read: method hashes return a new Closure bound to this instance on every
		/// call, and field hashes return the current field value. Anything else is handled by the
		/// base class.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			unchecked
			{
				switch (hash) {
					case 203976121:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "allSquadsIsHealthy", 203976121)) );
					}
					
					
					case 1488296802:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "updateSquads", 1488296802)) );
					}
					
					
					case 28862043:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "startChainEvent", 28862043)) );
					}
					
					
					case 743168079:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "sendRankChanges", 743168079)) );
					}
					
					
					case 1818957361:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "setUpChainEventDifficulty", 1818957361)) );
					}
					
					
					case 988841623:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "setSquadUnits", 988841623)) );
					}
					
					
					case 870971346:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "setSquadHero", 870971346)) );
					}
					
					
					case 854473158:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "collectChainReward", 854473158)) );
					}
					
					
					case 107563809:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "postNpcChainInboxMessage", 107563809)) );
					}
					
					
					case 911019702:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "unlockEvent", 911019702)) );
					}
					
					
					case 816220207:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "lockEvent", 816220207)) );
					}
					
					
					case 349064765:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "recoverSquads", 349064765)) );
					}
					
					
					case 1286361153:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "updateRecovertPacks", 1286361153)) );
					}
					
					
					case 991080688:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "addNpcChainReward", 991080688)) );
					}
					
					
					case 793921316:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "addPoints", 793921316)) );
					}
					
					
					case 1100468822:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "ResetNpcChainCellBattleProgress", 1100468822)) );
					}
					
					
					case 371806554:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "getChainLevels", 371806554)) );
					}
					
					
					case 1111405772:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "getSpoilTime", 1111405772)) );
					}
					
					
					case 700680523:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "spawnExplicitEvent", 700680523)) );
					}
					
					
					case 287354617:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "spawnRegularEvent", 287354617)) );
					}
					
					
					case 1386659053:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "spawnChains", 1386659053)) );
					}
					
					
					case 887619845:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "finishChains", 887619845)) );
					}
					
					
					case 1056605388:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "unlockHeroes", 1056605388)) );
					}
					
					
					case 267630814:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "unlockHero", 267630814)) );
					}
					
					
					case 1391154483:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "lockHeroes", 1391154483)) );
					}
					
					
					case 170905989:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "lockHero", 170905989)) );
					}
					
					
					case 1566025765:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "cleanupScores", 1566025765)) );
					}
					
					
					case 41848416:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "cleanupRewards", 41848416)) );
					}
					
					
					case 926053179:
					{
						return ((global::haxe.lang.Function) (new global::haxe.lang.Closure(this, "updateChains", 926053179)) );
					}
					
					
					case 955131365:
					{
						return this.recoveryPacks;
					}
					
					
					case 1103259606:
					{
						return this.clan;
					}
					
					
					case 380091925:
					{
						return this.statReporter;
					}
					
					
					case 545457238:
					{
						return this.clientEventDispatcher;
					}
					
					
					case 192656043:
					{
						return this.serverCommands;
					}
					
					
					case 715552357:
					{
						return this.timeZoneModule;
					}
					
					
					case 2106764590:
					{
						return this.heroAbilities;
					}
					
					
					case 1506658740:
					{
						return this.heroesModule;
					}
					
					
					case 2092304188:
					{
						return this.consumablesModule;
					}
					
					
					case 1973298398:
					{
						return this.chestsModule;
					}
					
					
					case 1530489447:
					{
						return this.researchModule;
					}
					
					
					case 1217801808:
					{
						return this.unitModule;
					}
					
					
					case 1019532013:
					{
						return this.playerModule;
					}
					
					
					case 322283827:
					{
						return this.npcEventCreator;
					}
					
					
					case 1699451550:
					{
						return this.services;
					}
					
					
					case 845725686:
					{
						return this.defStorage;
					}
					
					
					case 1151917883:
					{
						return this.storage;
					}
					
					
					case 366842214:
					{
						return this.queries;
					}
					
					
					default:
					{
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}

			}
		}

		/// <summary>
		/// Dynamic call: converts the object[] arguments to each method's parameter types in order.
		/// Methods with a result return it directly; void methods break out and return null.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs)
		{
			switch (hash) {
				case 203976121:
				{
					return this.allSquadsIsHealthy(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1488296802:
				{
					this.updateSquads(global::haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				
				case 28862043:
				{
					this.startChainEvent(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					break;
				}
				
				
				case 743168079:
				{
					this.sendRankChanges(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
					break;
				}
				
				
				case 1818957361:
				{
					this.setUpChainEventDifficulty(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
					break;
				}
				
				
				case 988841623:
				{
					this.setSquadUnits(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]), global::haxe.lang.Runtime.toInt(dynargs[4]), global::haxe.lang.Runtime.toBool(dynargs[5]));
					break;
				}
				
				
				case 870971346:
				{
					this.setSquadHero(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]));
					break;
				}
				
				
				case 854473158:
				{
					this.collectChainReward(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					break;
				}
				
				
				case 107563809:
				{
					this.postNpcChainInboxMessage(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}
				
				
				case 911019702:
				{
					this.unlockEvent(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					break;
				}
				
				
				case 816220207:
				{
					this.lockEvent(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toBool(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]));
					break;
				}
				
				
				case 349064765:
				{
					this.recoverSquads(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toBool(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]));
					break;
				}
				
				
				case 1286361153:
				{
					this.updateRecovertPacks(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}
				
				
				case 991080688:
				{
					// The nine arguments must arrive in the declared order of addNpcChainReward,
					// with points as the ninth.
					this.addNpcChainReward(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]), global::haxe.lang.Runtime.toBool(dynargs[3]), global::haxe.lang.Runtime.toDouble(dynargs[4]), global::haxe.lang.Runtime.toString(dynargs[5]), global::haxe.lang.Runtime.toString(dynargs[6]), global::haxe.lang.Runtime.toString(dynargs[7]), global::haxe.lang.Runtime.toInt(dynargs[8]));
					break;
				}
				
				
				case 793921316:
				{
					this.addPoints(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]));
					break;
				}
				
				
				case 1100468822:
				{
					this.ResetNpcChainCellBattleProgress(global::haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				
				case 371806554:
				{
					return this.getChainLevels(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1111405772:
				{
					return this.getSpoilTime(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
				}
				
				
				case 700680523:
				{
					return this.spawnExplicitEvent(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), dynargs[3]);
				}
				
				
				case 287354617:
				{
					return this.spawnRegularEvent(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), dynargs[3]);
				}
				
				
				case 1386659053:
				{
					this.spawnChains(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}
				
				
				case 887619845:
				{
					this.finishChains(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}
				
				
				case 1056605388:
				{
					this.unlockHeroes(global::haxe.lang.Runtime.toString(dynargs[0]));
					break;
				}
				
				
				case 267630814:
				{
					this.unlockHero(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
					break;
				}
				
				
				case 1391154483:
				{
					this.lockHeroes(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					break;
				}
				
				
				case 170905989:
				{
					this.lockHero(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]), global::haxe.lang.Runtime.toDouble(dynargs[3]));
					break;
				}
				
				
				case 1566025765:
				{
					this.cleanupScores(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}
				
				
				case 41848416:
				{
					this.cleanupRewards(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}
				
				
				case 926053179:
				{
					this.updateChains(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}

			return null;
		}

		/// <summary>
		/// Appends the names of the data fields, not the methods, before letting the base class add
		/// its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr)
		{
			baseArr.push("recoveryPacks");
			baseArr.push("clan");
			baseArr.push("statReporter");
			baseArr.push("clientEventDispatcher");
			baseArr.push("serverCommands");
			baseArr.push("timeZoneModule");
			baseArr.push("heroAbilities");
			baseArr.push("heroesModule");
			baseArr.push("consumablesModule");
			baseArr.push("chestsModule");
			baseArr.push("researchModule");
			baseArr.push("unitModule");
			baseArr.push("playerModule");
			baseArr.push("npcEventCreator");
			baseArr.push("services");
			baseArr.push("defStorage");
			baseArr.push("storage");
			baseArr.push("queries");
			base.__hx_getFields(baseArr);
		}

		/// <summary>
		/// Read-side helper for chain state and rules: event lookup, stage index, quest id, start
		/// checks and explicit start time.
		/// </summary>
		public global::evtedor.modules.npcChains.NpcChainQueries queries;

		/// <summary>
		/// Player save data; every method reads storage.data.self again instead of keeping
		/// references between calls.
		/// </summary>
		public global::evtedor.core.DataStorage storage;

		/// <summary>
		/// Read-only game definitions, addressed by path arrays such as npcChains/events/id.
		/// </summary>
		public global::evtedor.core.DefStorage defStorage;

		/// <summary>
		/// Queue for external service requests; sendRankChanges is its only writer here.
		/// </summary>
		public global::evtedor.core.TransactionManager services;

		/// <summary>
		/// Builds chain state and squads when a chain spawns or before it starts.
		/// </summary>
		public global::evtedor.modules.npcChains.NpcEventCreator npcEventCreator;

		public global::evtedor.modules.PlayerModule playerModule;

		public global::evtedor.modules.UnitsModule unitModule;

		public global::evtedor.modules.research.ResearchModule researchModule;

		public global::evtedor.modules.chests.ChestsModule chestsModule;

		public global::evtedor.modules.ConsumablesModule consumablesModule;

		public global::evtedor.modules.heroes.HeroesModule heroesModule;

		public global::evtedor.modules.heroes.HeroAbilitiesModule heroAbilities;

		public global::evtedor.modules.TimeZoneModule timeZoneModule;

		/// <summary>
		/// Queue for server commands such as finishNpcChain and startNpcChainTournament.
		/// </summary>
		public global::evtedor.core.TransactionManager serverCommands;

		/// <summary>
		/// Queue that carries NpcChainSpawned events to the client.
		/// </summary>
		public global::evtedor.core.TransactionManager clientEventDispatcher;

		/// <summary>
		/// Passed only to recoveryPacks in the constructor.
		/// </summary>
		public global::evtedor.core.TransactionManager statReporter;

		public global::evtedor.modules.ClanModule clan;

		/// <summary>
		/// Tracks recovery packs per chain; its charge is started by the spawn methods, updated
		/// every tick and spent by recoverSquads.
		/// </summary>
		public global::evtedor.modules.npcChains.SquadsRecoveryPacks recoveryPacks;

	}
}
