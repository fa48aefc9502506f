/*
 * Runs a per-player tournament cycle kept in storage under self.tournament. That record holds
 * league, maxLeagueRewardReceived, an excludes map from opponent ids to counters, and a current
 * entry with opponents, endTime and later a result. processTournamentStart requests a start by
 * server command or service, setCurrentTournament stores opponents and end time, and
 * tickTournamentEnd asks for standings once endTime passes. endTournament stores the placing, and
 * receiveTournamentReward pays rewards, moves the league, ages excludes, deletes current and
 * starts over. Rules come from defs under the tournament key, while requests and events leave
 * through the serverCommands, services and commandEvents lists.
 */
namespace evtedor.modules {
	public class TournamentModule : haxe.lang.HxObject {
		
		/// <summary>
		/// Runtime-only constructor that leaves every collaborator unset; all must be assigned
		/// before any method runs.
		/// </summary>
		public TournamentModule(haxe.lang.EmptyObject empty) {
		}
		
		
		public TournamentModule(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, evtedor.core.TransactionManager serverCommands, CommandEvents commandEvents, PlayerModule player, evtedor.core.TransactionManager services, evtedor.modules.chests.ChestsModule chests, global::evtedor.modules.TimeZoneModule timeZone) {
			unchecked {
				global::evtedor.modules.TournamentModule.__hx_ctor_evtedor_modules_TournamentModule(this, storage, defs, serverCommands, commandEvents, player, services, chests, timeZone);
			}
		}
		
		
		/// <summary>
		/// The eight collaborators are stored as given, with no null checks.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_TournamentModule(global::evtedor.modules.TournamentModule __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.core.TransactionManager serverCommands, CommandEvents commandEvents, PlayerModule player, global::evtedor.core.TransactionManager services, global::evtedor.modules.chests.ChestsModule chests, global::evtedor.modules.TimeZoneModule timeZone) {
			unchecked {
				__hx_this.storage = storage;
				__hx_this.defs = defs;
				__hx_this.serverCommands = serverCommands;
				__hx_this.commandEvents = commandEvents;
				__hx_this.player = player;
				__hx_this.services = services;
				__hx_this.chests = chests;
				__hx_this.timeZone = timeZone;
			}
		}
		
		
		/// <summary>
		/// Player data; self.tournament, self.clanId, self.userId and self.tzOffset are read here.
		/// </summary>
		public evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Definitions; the tournament subtree supplies minPlayerLevel, timeOffset, leagues, the
		/// promote and relegate percents, excludeCooldown and maxExcludes.
		/// </summary>
		public evtedor.core.DefStorage defs;
		
		/// <summary>
		/// Receives the startTournament server command when the player has a clan id.
		/// </summary>
		public evtedor.core.TransactionManager serverCommands;
		
		/// <summary>
		/// Collects the FinishTournament event raised by endTournament.
		/// </summary>
		public CommandEvents commandEvents;
		
		/// <summary>
		/// Supplies the level check and credits the real resource.
		/// </summary>
		public PlayerModule player;
		
		/// <summary>
		/// Receives the tournamentStart and tournamentEnd service requests.
		/// </summary>
		public evtedor.core.TransactionManager services;
		
		public evtedor.modules.chests.ChestsModule chests;
		
		/// <summary>
		/// Computes the week end that becomes the end time in the start request.
		/// </summary>
		public global::evtedor.modules.TimeZoneModule timeZone;
		
		/// <summary>
		/// Does nothing below the minimum level. Otherwise it makes sure self.tournament and its
		/// excludes exist, then asks for a start through the server when a clan id is present, or
		/// directly through startTournament.
		/// </summary>
		public virtual void processTournamentStart(double time) {
			unchecked {
				int minLevel = ((int) (global::haxe.lang.Runtime.toInt(this.defs._get(new global::haxe.root.Array<object>(new object[]{"tournament", "minPlayerLevel"})))) );
				if (( this.player.getCurrentLevel() < minLevel )) {
					return;
				}
				
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object tournamentField = ( (( selfData != null )) ? (global::haxe.lang.Runtime.getField(selfData, "tournament", 1585520105, true)) : (default(object)) );
				object tournament = tournamentField;
				// On the first run the league starts at 0 and maxLeagueRewardReceived at -1, so
				// the first promotion out of league 0 counts as first; excludes starts empty.
				if (( tournament == default(object) )) {
					object emptyExcludes = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
					tournament = new global::haxe.lang.DynamicObject(new int[]{557072473}, new object[]{emptyExcludes}, new int[]{376426415, 617192579}, new double[]{0, ((double) (-1) )});
					this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tournament"}), tournament);
				}
				else if (( global::haxe.lang.Runtime.getField(tournament, "excludes", 557072473, true) == default(object) )) {
					this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "excludes"}), new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}));
				}
				
				object selfData2 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				string clanId = ( (( selfData2 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(selfData2, "clanId", 84724049, true))) : (default(string)) );
				// With a clan id the start is only queued as a server command carrying the time;
				// nothing in self.tournament changes here.
				if (( clanId != default(string) )) {
					this.serverCommands.changes.push(global::evtedor.core.Change.ExecuteServerCommand("startTournament", new global::haxe.root.Array<object>(new object[]{time})));
				}
				else {
					object excludesField = global::haxe.lang.Runtime.getField(tournament, "excludes", 557072473, true);
					object excludes = null;
					if (( excludesField != default(object) )) {
						excludes = excludesField;
					}
					else {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:36: characters 46-76)" );
					}
					
					// Only the exclude ids are passed on, not their counters.
					this.startTournament(time, ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(excludes))) ));
				}
				
			}
		}
		
		
		/// <summary>
		/// Queues a tournamentStart service for this user unless a current tournament already
		/// exists, in which case it does nothing. self.tournament and self.userId must exist, or
		/// the method throws.
		/// </summary>
		public virtual void startTournament(double time, global::haxe.root.Array excludes) {
			unchecked {
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object tournamentField = ( (( selfData != null )) ? (global::haxe.lang.Runtime.getField(selfData, "tournament", 1585520105, true)) : (default(object)) );
				object tournament = null;
				if (( tournamentField != default(object) )) {
					tournament = tournamentField;
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:40: characters 30-65)" );
				}
				
				// The check only looks at current, so calls made before setCurrentTournament has
				// stored it each queue another request.
				if (( global::haxe.lang.Runtime.getField(tournament, "current", 1273207865, true) == default(object) )) {
					object selfData2 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
					object tzOffset = ( (( selfData2 != null )) ? (global::haxe.lang.Runtime.getField(selfData2, "tzOffset", 1357535673, true)) : (default(object)) );
					double timeOffset = global::haxe.lang.Runtime.toDouble(this.defs._get(new global::haxe.root.Array<object>(new object[]{"tournament", "timeOffset"})));
					evtedor.core.TransactionManager serviceManager = this.services;
					object selfData3 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
					string userIdField = ( (( selfData3 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(selfData3, "userId", 1106197254, true))) : (default(string)) );
					string userId = null;
					if (( userIdField != default(string) )) {
						userId = userIdField;
					}
					else {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:44: characters 59-90)" );
					}
					
					int league = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(tournament, "league", 376426415, true))) );
					// The end time is the end of the week containing time, with a missing tzOffset
					// taken as 0 and tournament.timeOffset shifting the week boundary.
					double weekEnd = this.timeZone.getWeekEnd(time, ( (( tzOffset != default(object) )) ? (global::haxe.lang.Runtime.toDouble(tzOffset)) : (((double) (0) )) ), timeOffset);
					object selfData4 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
					object tzOffset2 = ( (( selfData4 != null )) ? (global::haxe.lang.Runtime.getField(selfData4, "tzOffset", 1357535673, true)) : (default(object)) );
					// The service params carry league, endTime set to weekEnd, tzOffset (0 if
					// missing), the exclude ids and one more flag set to true.
					serviceManager.changes.push(global::evtedor.core.Change.CreateService("tournamentStart", "user", userId, new global::haxe.lang.DynamicObject(new int[]{5492832, 557072473}, new object[]{true, excludes}, new int[]{376426415, 790726024, 1357535673}, new double[]{((double) (league) ), weekEnd, tzOffset2 != null ? global::haxe.lang.Runtime.toDouble(tzOffset2) : ( ((double) (0) ) )})));
				}
				
			}
		}
		
		
		/// <summary>
		/// Stores opponents and endTime as the current tournament, replacing any earlier current
		/// entry together with its result. It throws if self.tournament was never created.
		/// </summary>
		public virtual void setCurrentTournament(global::haxe.root.Array opponents, double endTime) {
			unchecked {
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				if (( ( ( ( selfData != null )) ? (global::haxe.lang.Runtime.getField(selfData, "tournament", 1585520105, true)) : (default(object)) ) == default(object) )) {
					throw global::haxe.lang.HaxeException.wrap("Пришел сервис турнира, хотя его не запрашивали (иначе было бы установлено поле self.tournament)" );
				}
				
				this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "current"}), new global::haxe.lang.DynamicObject(new int[]{686403638}, new object[]{opponents}, new int[]{790726024}, new double[]{((double) (endTime) )}));
			}
		}
		
		
		/// <summary>
		/// Asks for final standings and throws unless current exists, time has reached endTime and
		/// no result is stored yet. The request carries the stored opponent list.
		/// </summary>
		public virtual void tickTournamentEnd(double time) {
			unchecked {
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object tournament = ( (( selfData != null )) ? (global::haxe.lang.Runtime.getField(selfData, "tournament", 1585520105, true)) : (default(object)) );
				object currentField = ( (( tournament != null )) ? (global::haxe.lang.Runtime.getField(tournament, "current", 1273207865, true)) : (default(object)) );
				object current = null;
				if (( currentField != default(object) )) {
					current = currentField;
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:65: characters 26-69)" );
				}
				
				// Equal times pass, so the end request is allowed at exactly endTime.
				if (( time < global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(current, "endTime", 790726024, true)) )) {
					throw global::haxe.lang.HaxeException.wrap("Время окончания турнира еще не пришло!" );
				}
				
				// A stored result means endTournament already ran for this tournament.
				if (( global::haxe.lang.Runtime.getField(current, "result", 142895325, true) != default(object) )) {
					throw global::haxe.lang.HaxeException.wrap("Позиция в турнире уже установлена!" );
				}
				
				evtedor.core.TransactionManager serviceManager = this.services;
				object selfData2 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				string userIdField = ( (( selfData2 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(selfData2, "userId", 1106197254, true))) : (default(string)) );
				string userId = null;
				if (( userIdField != default(string) )) {
					userId = userIdField;
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:73: characters 53-84)" );
				}
				
				object serviceParams = null;
				global::haxe.root.Array opponents = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(current, "opponents", 686403638, true)) );
				serviceParams = new global::haxe.lang.DynamicObject(new int[]{686403638}, new object[]{opponents}, new int[]{}, new double[]{});
				serviceManager.changes.push(global::evtedor.core.Change.CreateService("tournamentEnd", "user", userId, serviceParams));
			}
		}
		
		
		/// <summary>
		/// Saves the placing under current.result only when a current tournament exists. It then
		/// raises FinishTournament, flagged true when the placing is in the promote zone while the
		/// player already sits in the last league. self.tournament must exist even when current is
		/// absent, or it throws before the event.
		/// </summary>
		public virtual void endTournament(int position, int total, global::haxe.root.Array opponents) {
			unchecked {
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object tournamentField = ( (( selfData != null )) ? (global::haxe.lang.Runtime.getField(selfData, "tournament", 1585520105, true)) : (default(object)) );
				if (( ( ( ( tournamentField != null )) ? (global::haxe.lang.Runtime.getField(tournamentField, "current", 1273207865, true)) : (default(object)) ) != default(object) )) {
					// The result stores opponents, total and position; receiveTournamentReward and
					// updateExcludes read them from here.
					this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "current", "result"}), new global::haxe.lang.DynamicObject(new int[]{686403638}, new object[]{opponents}, new int[]{338842564, 1257939113}, new double[]{((double) (total) ), ((double) (position) )}));
				}
				
				object selfData2 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object tournamentField2 = ( (( selfData2 != null )) ? (global::haxe.lang.Runtime.getField(selfData2, "tournament", 1585520105, true)) : (default(object)) );
				object tournament = null;
				if (( tournamentField2 != default(object) )) {
					tournament = tournamentField2;
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:83: characters 26-61)" );
				}
				
				object tournamentDefs = this.defs._get(new global::haxe.root.Array<object>(new object[]{"tournament"}));
				bool isTopLeague = false;
				// Example: position 0 of total 10 with leaguePromoteMaxPositionPercent 0.2 gives 0
				// < 0.2, and with five leagues and league 4 the flag is true. A total of 0 makes
				// the ratio NaN or infinite, so the test fails and the flag stays false.
				if (( ( ((double) (position) ) / ((double) (total) ) ) < global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(tournamentDefs, "leaguePromoteMaxPositionPercent", 1589326665, true)) )) {
					isTopLeague = ( global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(tournament, "league", 376426415, true)) >= ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(tournamentDefs, "leagues", 191228388, true)) ).length - 1 );
				}
				
				this.commandEvents.events.push(Event.FinishTournament(isTopLeague));
			}
		}
		
		
		/// <summary>
		/// Pays the reward for the stored result, changes league, clears current and starts the
		/// next tournament. It returns the reward object paid, or null when the chosen reward entry
		/// is missing. It throws when self.tournament, current or result is absent.
		/// </summary>
		public virtual object receiveTournamentReward(double time) {
			TournamentModule _this = this;
			unchecked {
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object tournamentField = ( (( selfData != null )) ? (global::haxe.lang.Runtime.getField(selfData, "tournament", 1585520105, true)) : (default(object)) );
				object tournament = null;
				if (( tournamentField != default(object) )) {
					tournament = tournamentField;
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:95: characters 26-61)" );
				}
				
				object current = global::haxe.lang.Runtime.getField(tournament, "current", 1273207865, true);
				if (( current != default(object) )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:96: characters 22-47)" );
				}
				
				object result = global::haxe.lang.Runtime.getField(current, "result", 142895325, true);
				if (( result != default(object) )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:97: characters 22-42)" );
				}
				
				object tournamentDefs = this.defs._get(new global::haxe.root.Array<object>(new object[]{"tournament"}));
				// Rewards come from the definition of the league the result was earned in; leagues
				// is indexed directly by league, so league must be a valid index.
				object leagueDef = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(tournamentDefs, "leagues", 191228388, true)) ).__get(((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(tournament, "league", 376426415, true))) ));
				double positionPercent = ( ((double) (((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(result, "position", 1257939113, true))) )) ) / ((double) (((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(result, "total", 338842564, true))) )) ) );
				object reward = null;
				// The reason records the league and position from before any league change below.
				ResourceChangeReason reason = ResourceChangeReason.Tournament(((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(tournament, "league", 376426415, true))) ), ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(result, "position", 1257939113, true))) ));
				bool leagueChanged = false;
				// A ratio below the promote percent promotes, a ratio at or above the relegate
				// percent relegates, and anything between stays. Example with percents 0.2 and 0.8
				// and total 10: positions 0 and 1 promote, 8 and 9 relegate, and 2 to 7 stay.
				if (( positionPercent < global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(tournamentDefs, "leaguePromoteMaxPositionPercent", 1589326665, true)) )) {
					// maxLeagueRewardReceived below league means promotion from this league has
					// not been rewarded yet. In that case firstPromote is paid if defined, else
					// promote, and the marker is raised to league so later promotions from here
					// pay promote.
					if (( global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(tournament, "maxLeagueRewardReceived", 617192579, true)) < global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(tournament, "league", 376426415, true)) )) {
						if (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(leagueDef, "rewards", 733865508, true), "firstPromote", 557216176, true) != default(object)) {
							object firstPromote = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(leagueDef, "rewards", 733865508, true), "firstPromote", 557216176, true);
							if (firstPromote != default(object)) {
							}
							else {
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:110: characters 29-66)" );
							}
							
							reward = firstPromote;
							this.addTournamentReward(firstPromote, reason, time);
						}
						else {
							object promote = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(leagueDef, "rewards", 733865508, true), "promote", 2012109824, true);
							if (promote != default(object)) {
								reward = promote;
								_this.addTournamentReward(promote, reason, time);
							}
							
						}
						
						// This is written even when neither firstPromote nor promote is defined.
						this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "maxLeagueRewardReceived"}), global::haxe.lang.Runtime.getField(tournament, "league", 376426415, true));
					}
					else {
						object promoteReward = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(leagueDef, "rewards", 733865508, true), "promote", 2012109824, true);
						if (promoteReward != default(object)) {
							reward = promoteReward;
							_this.addTournamentReward(promoteReward, reason, time);
						}
						
					}
					
					// In the top league the index stays and leagueChanged stays false, but the
					// promotion reward above is still paid.
					if (( global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(tournament, "league", 376426415, true)) < ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(tournamentDefs, "leagues", 191228388, true)) ).length - 1 )) {
						this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "league"}), ( global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(tournament, "league", 376426415, true)) + 1 ));
						leagueChanged = true;
					}
					
				}
				else if (( positionPercent >= global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(tournamentDefs, "leagueRelegateMinPositionPercent", 202123536, true)) )) {
					// A relegate reward is paid when defined, even in league 0.
					object relegate = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(leagueDef, "rewards", 733865508, true), "relegate", 2060530935, true);
					if (relegate != default(object)) {
						reward = relegate;
						this.addTournamentReward(relegate, reason, time);
					}
					
					// League 0 cannot fall further, so leagueChanged stays false there.
					if (( global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(tournament, "league", 376426415, true)) > 0 )) {
						this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "league"}), ( global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(tournament, "league", 376426415, true)) - 1 ));
						leagueChanged = true;
					}
					
				}
				else {
					object stay = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(leagueDef, "rewards", 733865508, true), "stay", 1281090521, true);
					if (stay != default(object)) {
						reward = stay;
						this.addTournamentReward(stay, reason, time);
					}
					
				}
				
				// updateExcludes reads current.result, so it must run before current is deleted.
				// processTournamentStart runs after the deletion so startTournament's current
				// check lets the next request through.
				this.updateExcludes(leagueChanged);
				this.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "current"}));
				this.processTournamentStart(time);
				return reward;
			}
		}
		
		
		/// <summary>
		/// Lowers every exclude counter by one. When the league is unchanged it also gives a
		/// cooldown to opponents whose placing fell in the promote or relegate zone, then trims the
		/// map to maxExcludes. self.tournament, current and result must exist, or it throws.
		/// </summary>
		public virtual void updateExcludes(bool leagueChanged) {
			TournamentModule _this = this;
			unchecked {
				object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object tournamentField = ( (( selfData != null )) ? (global::haxe.lang.Runtime.getField(selfData, "tournament", 1585520105, true)) : (default(object)) );
				object tournament = null;
				if (( tournamentField != default(object) )) {
					tournament = tournamentField;
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:159: characters 26-61)" );
				}
				
				object tournamentDefs = this.defs._get(new global::haxe.root.Array<object>(new object[]{"tournament"}));
				object current = global::haxe.lang.Runtime.getField(tournament, "current", 1273207865, true);
				if (( current != default(object) )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:161: characters 22-47)" );
				}
				
				object result = global::haxe.lang.Runtime.getField(current, "result", 142895325, true);
				if (( result != default(object) )) {
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:162: characters 22-42)" );
				}
				
				object excludesField = global::haxe.lang.Runtime.getField(tournament, "excludes", 557072473, true);
				// A missing map is treated as empty, which makes the decrement loop do nothing.
				object excludes = ( (( excludesField != default(object) )) ? (excludesField) : (((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) )) );
				int keyIndex = 0;
				global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(excludes);
				while (( keyIndex < keys.length )) {
					string key = global::haxe.lang.Runtime.toString(keys.__get(keyIndex));
					keyIndex++;
					int count = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(excludes, key))) );
					// Example: a counter of 3 is stored as 2, while a counter of 1 reaches 0 and
					// its key is deleted.
					count = count - 1;
					if (( count > 0 )) {
						this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "excludes", key}), count);
					}
					else {
						this.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "excludes", key}));
					}
					
				}
				
				// After a league change no new excludes are added, though the decrements above
				// still happened.
				if (leagueChanged) {
					return;
				}
				
				object selfData2 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				string userIdField = ( (( selfData2 != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(selfData2, "userId", 1106197254, true))) : (default(string)) );
				string userId = null;
				if (( userIdField != default(string) )) {
					userId = userIdField;
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:177: characters 22-53)" );
				}
				
				// Only the opponent list saved with the result is used; a missing list skips to
				// the trim step.
				global::haxe.root.Array opponents = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(result, "opponents", 686403638, true)) );
				if (( opponents != default(object) )) {
					int cooldown = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(tournamentDefs, "excludeCooldown", 1309159589, true))) );
					int index = 0;
					int opponentCount = opponents.length;
					// The opponent's index is its placing, and index / list length uses the same
					// zones as the reward. Example with 10 opponents and promote percent 0.3:
					// indices 0, 1 and 2 get the cooldown when the league is below the top.
					// leagueChanged is false here, so tournament.league is the league just played.
					while (( index < opponentCount )) {
						int position = index++;
						// The player's own entry is skipped but still counts in the list length
						// used for the ratio.
						if (( global::haxe.lang.Runtime.toString(opponents.__get(position)) == userId )) {
							continue;
						}
						
						double positionPercent = ( ((double) (position) ) / ((double) (opponents.length) ) );
						if (( positionPercent < global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(tournamentDefs, "leaguePromoteMaxPositionPercent", 1589326665, true)) )) {
							if (( global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(tournament, "league", 376426415, true)) < ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(tournamentDefs, "leagues", 191228388, true)) ).length - 1 )) {
								// Setting overwrites any existing counter, so an opponent already
								// listed gets a full cooldown again.
								_this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "excludes", global::haxe.lang.Runtime.toString(opponents.__get(position))}), cooldown);
							}
							
						}
						else if (( positionPercent >= global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(tournamentDefs, "leagueRelegateMinPositionPercent", 202123536, true)) )) {
							if (( global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(tournament, "league", 376426415, true)) > 0 )) {
								_this.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "excludes", global::haxe.lang.Runtime.toString(opponents.__get(position))}), cooldown);
							}
							
						}
						
					}
					
				}
				
				// The map is read again from storage so the count includes the additions above; it
				// must exist, or this throws.
				object selfData3 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object tournamentField2 = ( (( selfData3 != null )) ? (global::haxe.lang.Runtime.getField(selfData3, "tournament", 1585520105, true)) : (default(object)) );
				object excludesField2 = ( (( tournamentField2 != null )) ? (global::haxe.lang.Runtime.getField(tournamentField2, "excludes", 557072473, true)) : (default(object)) );
				if (( excludesField2 != default(object) )) {
					excludes = excludesField2;
				}
				else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/TournamentModule.hx:196: characters 20-64)" );
				}
				
				int maxExcludes = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(tournamentDefs, "maxExcludes", 385501981, true))) );
				// Example: maxExcludes 3 with 5 keys gives overflow 2, so the first two keys in
				// sorted order are deleted and the loop stops.
				int overflow = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(excludes).length - maxExcludes;
				if (( overflow > 0 )) {
					global::haxe.root.Array sortedKeys = ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(global::haxe.root.Reflect.fields(excludes))) );
					// The comparator is built over the current excludes map, and its order decides
					// which ids are dropped.
					sortedKeys.sort(new global::evtedor.modules.TournamentModule_updateExcludes_202__Fun(excludes));
					int sortIndex = 0;
					while (( sortIndex < sortedKeys.length )) {
						this.storage._delete(new global::haxe.root.Array<object>(new object[]{"self", "tournament", "excludes", global::haxe.lang.Runtime.toString(sortedKeys.__get(sortIndex++))}));
						overflow--;
						if (( overflow == 0 )) {
							break;
						}
						
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// A reward may hold chestId, real or both; each part present is granted and missing parts
		/// are skipped.
		/// </summary>
		public virtual void addTournamentReward(object reward, ResourceChangeReason reason, double time) {
			TournamentModule _this = this;
			unchecked {
				string chestId = ( (( global::haxe.lang.Runtime.getField(reward, "chestId", 499046652, true) != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(reward, "chestId", 499046652, true))) : (default(string)) );
				if (( chestId != default(string) )) {
					// One chest is added, with an options object whose tournament flag is true.
					this.chests.addChests(chestId, time, 1, new global::haxe.lang.DynamicObject(new int[]{1585520105}, new object[]{true}, new int[]{}, new double[]{}));
				}
				
				object real = global::haxe.lang.Runtime.getField(reward, "real", 1269255006, true);
				if (( real != default(object) )) {
					// real is credited as a whole number under the given reason.
					_this.player.addOneResource("real", global::haxe.lang.Runtime.toInt(real), reason);
				}
				
			}
		}
		
		
		/// <summary>
		/// Assignment by field-name hash for the eight collaborator fields, with a cast; other
		/// hashes go to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1901733081:
					{
						this.timeZone = ((global::evtedor.modules.TimeZoneModule) (value) );
						return value;
					}
					
					
					case 974865042:
					{
						this.chests = ((evtedor.modules.chests.ChestsModule) (value) );
						return value;
					}
					
					
					case 1699451550:
					{
						this.services = ((global::evtedor.core.TransactionManager) (value) );
						return value;
					}
					
					
					case 934865761:
					{
						this.player = ((PlayerModule) (value) );
						return value;
					}
					
					
					case 1147190980:
					{
						this.commandEvents = ((CommandEvents) (value) );
						return value;
					}
					
					
					case 192656043:
					{
						this.serverCommands = ((global::evtedor.core.TransactionManager) (value) );
						return value;
					}
					
					
					case 1114002190:
					{
						this.defs = ((global::evtedor.core.DefStorage) (value) );
						return value;
					}
					
					
					case 1151917883:
					{
						this.storage = ((global::evtedor.core.DataStorage) (value) );
						return value;
					}
					
					
					default:
					{
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
			}
		}
		
		
		/// <summary>
		/// Read by hash: the eight fields return their values, each public method hash returns a
		/// Closure bound to this instance, and the rest fall to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1901733081:
					{
						return this.timeZone;
					}
					
					
					case 974865042:
					{
						return this.chests;
					}
					
					
					case 1699451550:
					{
						return this.services;
					}
					
					
					case 934865761:
					{
						return this.player;
					}
					
					
					case 1147190980:
					{
						return this.commandEvents;
					}
					
					
					case 192656043:
					{
						return this.serverCommands;
					}
					
					
					case 1114002190:
					{
						return this.defs;
					}
					
					
					case 1151917883:
					{
						return this.storage;
					}
					
					
					case 379806329:
					{
						return new global::haxe.lang.Closure(this, "addTournamentReward", 379806329);
					}
					
					
					case 1449014146:
					{
						return new global::haxe.lang.Closure(this, "updateExcludes", 1449014146);
					}
					
					
					case 830797371:
					{
						return new global::haxe.lang.Closure(this, "receiveTournamentReward", 830797371);
					}
					
					
					case 1900455332:
					{
						return new global::haxe.lang.Closure(this, "endTournament", 1900455332);
					}
					
					
					case 2054384597:
					{
						return new global::haxe.lang.Closure(this, "tickTournamentEnd", 2054384597);
					}
					
					
					case 702778752:
					{
						return new global::haxe.lang.Closure(this, "setCurrentTournament", 702778752);
					}
					
					
					case 314287339:
					{
						return new global::haxe.lang.Closure(this, "startTournament", 314287339);
					}
					
					
					case 1377776650:
					{
						return new global::haxe.lang.Closure(this, "processTournamentStart", 1377776650);
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
			}
		}
		
		
		/// <summary>
		/// Call by hash with positional dynargs; void methods break and return null, while
		/// receiveTournamentReward returns its reward.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 379806329:
					{
						this.addTournamentReward(dynargs[0], ((ResourceChangeReason) (dynargs[1]) ), global::haxe.lang.Runtime.toDouble(dynargs[2]));
						break;
					}
					
					
					case 1449014146:
					{
						this.updateExcludes(global::haxe.lang.Runtime.toBool(dynargs[0]));
						break;
					}
					
					
					case 830797371:
					{
						return this.receiveTournamentReward(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					}
					
					
					case 1900455332:
					{
						this.endTournament(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ), ((int) (global::haxe.lang.Runtime.toInt(dynargs[1])) ), ((global::haxe.root.Array) (dynargs[2]) ));
						break;
					}
					
					
					case 2054384597:
					{
						this.tickTournamentEnd(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
					
					
					case 702778752:
					{
						this.setCurrentTournament(((global::haxe.root.Array) (dynargs[0]) ), global::haxe.lang.Runtime.toDouble(dynargs[1]));
						break;
					}
					
					
					case 314287339:
					{
						this.startTournament(global::haxe.lang.Runtime.toDouble(dynargs[0]), ((global::haxe.root.Array) (dynargs[1]) ));
						break;
					}
					
					
					case 1377776650:
					{
						this.processTournamentStart(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				return default(object);
			}
		}
		
		
		/// <summary>
		/// Field names are listed before the base class appends its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				baseArr.push("timeZone");
				baseArr.push("chests");
				baseArr.push("services");
				baseArr.push("player");
				baseArr.push("commandEvents");
				baseArr.push("serverCommands");
				baseArr.push("defs");
				baseArr.push("storage");
				base.__hx_getFields(baseArr);
			}
		}
		
	}
}
