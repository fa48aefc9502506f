namespace evtedor.modules {
	/// <summary>
	/// Starts and ends the player's battles (global map cells, battle report revenges, clan war
	/// first period districts, npc chain cells), sets the rewards at stake and applies the results.
	/// A started battle lives in "self.currentBattle": the serialized battle defs and initial state
	/// that the client plays, the kind of battle and the recorded actions; ending it replays those
	/// actions in the battle simulation, so the result is the same on every side.
	/// </summary>
	public class BattleModule : global::haxe.lang.HxObject {
		
		public BattleModule(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public BattleModule(global::evtedor.Context context) {
			global::evtedor.modules.BattleModule.__hx_ctor_evtedor_modules_BattleModule(this, context);
		}
		
		
		protected static void __hx_ctor_evtedor_modules_BattleModule(global::evtedor.modules.BattleModule __hx_this, global::evtedor.Context context) {
			__hx_this.context = context;
			__hx_this.changeHandler = new global::evtedor.modules.BattleResultChangeHandler();
		}
		
		
		public global::evtedor.Context context;
		
		public global::evtedor.modules.BattleResultChangeHandler changeHandler;
		
		
		protected object data(params object[] path) {
			return this.context.storage._get(new global::haxe.root.Array(path));
		}
		
		
		protected object def(params object[] path) {
			return this.context.defs._get(new global::haxe.root.Array(path));
		}
		
		
		protected static object field(object o, string name) {
			return o == null ? null : global::haxe.root.Reflect.field(o, name);
		}
		
		
		/// <summary>
		/// A cell battle needs an open cell with an enemy on it (an npc, or a player other than
		/// self; mission cells carry the player's id and an npc) and no battle in progress;
		/// the informers base can only be attacked while its final battle is on.
		/// </summary>
		public virtual object canStartCellBattle(double time, string cellId, bool spendReal) {
			object cell = this.data("self", "globalMap", "openCells", cellId);
			object cellDef = this.def("globalMap", "cells", cellId);
			string reason = null;
			if (cell == null || cellDef == null) {
				reason = "cellNotOpen";
			}
			else if (this.data("self", "currentBattle") != null) {
				reason = "battleInProgress";
			}
			else if (field(cell, "npcMapId") == null && global::haxe.lang.Runtime.toString(field(cell, "playerId")) == global::haxe.lang.Runtime.toString(this.data("self", "userId"))) {
				reason = "ownCell";
			}
			else if (this.context.modules.informers.isInformersBaseCell(cellDef) && !this.context.modules.informers.canStartFinalBattle(time)) {
				reason = "informersBaseUnavailable";
			}
			
			return new global::haxe.lang.DynamicObject(new int[]{1923003954, 2090667972}, new object[]{reason == null, reason}, new int[0], new double[0]);
		}
		
		
		public virtual void startCellBattle(double time, string cellId, bool spendReal) {
			object check = this.canStartCellBattle(time, cellId, spendReal);
			if (!global::haxe.lang.Runtime.toBool(field(check, "canStart"))) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Can't start battle: ", global::haxe.lang.Runtime.toString(field(check, "reason"))));
			}
			
			this.payAttack(spendReal);
			object mapItems = this.data("map", "items");
			string location = this.context.modules.map.getLocationId(cellId);
			this.startBattle(time, new global::haxe.lang.DynamicObject(new int[]{75664925}, new object[]{cellId}, new int[0], new double[0]), location,
				new global::evtedor.modules.BattleModule_startCellBattle_122__Fun(mapItems, this.context), new global::evtedor.modules.BattleModule_startCellBattle_123__Fun(mapItems, this.context));
			this.context.modules.tutorial.battleStart();
		}
		
		
		public virtual void startBattleReportBattle(double time, int battleReportId, bool spendReal) {
			object report = this.data("self", "battleReports", global::haxe.root.Std.@string(battleReportId));
			if (report == null) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("No battle report ", global::haxe.root.Std.@string(battleReportId)));
			}
			
			this.payAttack(spendReal);
			object mapItems = this.data("map", "items");
			string location = this.context.modules.map.getLocationId(null);
			this.startBattle(time, new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[]{868125447}, new double[]{battleReportId}), location,
				new global::evtedor.modules.BattleModule_startBattleReportBattle_144__Fun_0(mapItems, this.context), new global::evtedor.modules.BattleModule_startBattleReportBattle_144__Fun(mapItems, this.context));
		}
		
		
		public virtual void startClanWarFirstPeriodBattle(double time, int districtId, bool spendReal) {
			// Throws when the district is missing or already done.
			this.context.modules.clanWarFirstPeriod.getCurrentDistrictReward(districtId);
			this.payAttack(spendReal);
			object mapItems = this.data("map", "items");
			// The district's pending battle keeps the map and location it was rolled with.
			string location = global::haxe.lang.Runtime.toString(this.data("self", "clanWarFirstPeriod", "districts", global::haxe.root.Std.@string(districtId), "state", "pending", "currentMap", "location"));
			this.startBattle(time, new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[]{988155775}, new double[]{districtId}), location,
				new global::evtedor.modules.BattleModule_startClanWarFirstPeriodBattle_166__Fun_0(mapItems, this.context), new global::evtedor.modules.BattleModule_startClanWarFirstPeriodBattle_166__Fun(mapItems, this.context));
		}
		
		
		/// <summary>
		/// Npc chain battles use the chain's own squads and only the actions and units the chain
		/// allows (BattleConverter.convertDefsForNpcChain).
		/// </summary>
		public virtual void startNpcChainBattle(double time, string eventId, string cellId, bool spendReal) {
			this.payAttack(spendReal);
			object mapItems = this.data("map", "items");
			string location = this.context.modules.map.getLocationId(null);
			global::evtedor.battle.Defs defs = global::evtedor.BattleConverter.convertDefsForNpcChain(this.context, time, eventId, location);
			object squads = this.data("self", "npcChains", eventId, "squads");
			global::evtedor.battle.InitState state = global::evtedor.BattleConverter.doConvertState(this.context, time, mapItems, global::evtedor.BattleConverter.getAvailableActions(this.context, eventId),
				new global::evtedor.modules.BattleModule_startNpcChainBattle_189__Fun(mapItems, this.context), location, squads, true, false, null, this.selfPerks(), this.targetPerks());
			object npcChain = new global::haxe.lang.DynamicObject(new int[]{272066452, 1857932798}, new object[]{eventId, cellId}, new int[0], new double[0]);
			this.saveBattle(time, new global::haxe.lang.DynamicObject(new int[]{860273504}, new object[]{npcChain}, new int[0], new double[0]), defs, state);
		}
		
		
		/// <summary>
		/// An attack costs the bucks of the player's level (playerLevelsTable, the last row past its end),
		/// the part the player lacks paid in premium currency with spendReal.
		/// </summary>
		protected virtual void payAttack(bool spendReal) {
			global::haxe.root.Array levels = (global::haxe.root.Array)this.def("playerLevelsTable");
			int level = global::System.Math.Min(this.context.modules.player.getCurrentLevel(), levels.length - 1);
			object cost = global::haxe.root._DynamicObject.DynamicObject_Impl_.make("bucks", field(levels.__get(level), "attackCost"));
			this.context.modules.player.spendResources(cost, global::evtedor.ResourceChangeReason.BattleStart, spendReal, null);
		}
		
		
		protected virtual global::evtedor.modules.perks.IPerksProvider selfPerks() {
			return new global::evtedor.modules.perks.SelfPerkProvider(this.context.storage, this.context.defs, this.context.modules.perks.idsProvider);
		}
		
		
		protected virtual global::evtedor.modules.perks.IPerksProvider targetPerks() {
			return new global::evtedor.modules.perks.OwnerPerkProvider(this.context.storage, this.context.defs, this.context.modules.perks.idsProvider);
		}
		
		
		/// <summary>
		/// The player attacks with all own squads, actions and units against the map in storage
		/// (switched to the target before the command).
		/// </summary>
		protected virtual void startBattle(double time, object kind, string location, global::haxe.lang.Function defsHeroes, global::haxe.lang.Function stateHeroes) {
			object mapItems = this.data("map", "items");
			object actions = this.data("self", "actions");
			object squads = this.data("self", "squads");
			global::evtedor.battle.Defs defs = global::evtedor.BattleConverter.doConvertDefs(this.context, time, mapItems, actions, this.def("units"), defsHeroes, location, squads);
			global::evtedor.battle.InitState state = global::evtedor.BattleConverter.doConvertState(this.context, time, mapItems, actions, stateHeroes, location, squads, true, false, null, this.selfPerks(), this.targetPerks());
			this.saveBattle(time, kind, defs, state);
		}
		
		
		protected virtual void saveBattle(double time, object kind, global::evtedor.battle.Defs defs, global::evtedor.battle.InitState state) {
			object battle = new global::haxe.lang.DynamicObject(new int[]{1191829844, 67859985, 1114002190, 1731068925},
				new object[]{kind, global::haxe.Serializer.run(state), global::haxe.Serializer.run(defs), new global::haxe.root.Array()},
				new int[]{2096228120, 99632527}, new double[]{global::evtedor.battle.State.VERSION, time});
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "currentBattle"}), battle);
		}
		
		
		/// <summary>
		/// Replays the recorded actions up to duration, removes the current battle and applies the
		/// result for its kind.
		/// </summary>
		public virtual object endBattle(double time, int duration) {
			object battle = this.data("self", "currentBattle");
			if (battle == null) {
				throw global::haxe.lang.HaxeException.wrap("No current battle");
			}
			
			global::evtedor.battle.ProcessResult result = this.replay(battle, duration);
			this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "currentBattle"}));
			object kind = field(battle, "kind");
			string cellId = global::haxe.lang.Runtime.toString(field(kind, "cellId"));
			object endResult = new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[]{998913053}, new double[]{0});
			object reward = null;
			global::evtedor.BattleVictoryType victoryType = null;
			bool player = false;
			int level = 0;
			if (cellId != null) {
				object cell = this.data("self", "globalMap", "openCells", cellId);
				object cellDef = this.def("globalMap", "cells", cellId);
				player = global::haxe.lang.Runtime.toString(field(cell, "playerId")) != null;
				level = global::haxe.lang.Runtime.toInt(field(cell, "level"));
				if (result.victory) {
					// The lucky unit is looked for in the battle's squads, by their ids (an iterator, as isLuckyUnitUsed reads it).
					reward = this.context.modules.informers.tryAddInformersToResult(time, cellDef, result.squads.keys(), this.cellReward(cellId, cell, cellDef));
					reward = this.modifyTemporaryBuffEndBattleReward(cellId, reward, result);
					// The informers base's reward is the event's: the chosen option's rewardMultiplier, its consumablesReward.
					if (this.context.modules.informers.isInformersBaseCell(cellDef)) {
						reward = this.context.modules.informers.addInformersReward(reward, true);
					}
					
					global::haxe.lang.Runtime.setField(endResult, "rating", 998913053, this.getWinRating(cellId));
					string type = global::haxe.lang.Runtime.toString(field(cellDef, "type"));
					victoryType = type == "mine" ? global::evtedor.BattleVictoryType.Mine : type == "story" ? global::evtedor.BattleVictoryType.Story : this.context.modules.informers.isInformersBaseCell(cellDef) ? global::evtedor.BattleVictoryType.Informant : global::evtedor.BattleVictoryType.Zone;
				}
				
				if (!player) {
					this.context.modules.player.modifyNpcRating(result.victory, global::haxe.lang.Runtime.toBool(field(cell, "npcMapHard")));
				}
				
				this.context.modules.player.changeRating(global::haxe.lang.Runtime.toInt(field(endResult, "rating")));
				if (result.victory) {
					this.captureCell(time, cellId, cell, cellDef, result, player);
					this.context.modules.informers.notifyBattleVictory(cellDef, time);
				}
			}
			else if (field(kind, "battleReportId") != null) {
				string reportId = global::haxe.root.Std.@string(field(kind, "battleReportId"));
				player = true;
				if (result.victory) {
					reward = global::evtedor.core.CopyObject.copyObjectDynamic(this.data("self", "battleReports", reportId, "battleReward"));
					this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "battleReports", reportId, "battleReward"}));
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "battleReports", reportId, "successfullRevenge"}), true);
					victoryType = global::evtedor.BattleVictoryType.Revenge;
				}
			}
			else if (field(kind, "clanWarFirstPeriod") != null) {
				int districtId = global::haxe.lang.Runtime.toInt(field(kind, "clanWarFirstPeriod"));
				if (result.victory) {
					reward = global::evtedor.core.CopyObject.copyObjectDynamic(this.context.modules.clanWarFirstPeriod.getCurrentDistrictReward(districtId));
					this.context.modules.clanWarFirstPeriod.winBattle(districtId);
					victoryType = global::evtedor.BattleVictoryType.ClanWarFirstPeriod;
				}
			}
			else if (field(kind, "carrier") != null) {
				// The enemy carrier's headquarters keeps the health (in percent) the battle left it; the server
				// counts the damage for the clans' war.
				global::haxe.root.Array objects = ((global::evtedor.battle.InitState)global::haxe.Unserializer.run(global::haxe.lang.Runtime.toString(field(battle, "state")))).objects;
				for (int i = 0; i < objects.length; i++) {
					global::evtedor.battle.ObjectState hq = (global::evtedor.battle.ObjectState)objects.__get(i);
					if (hq.def == "clanHeadquarters") {
						global::haxe.lang.Runtime.setField(endResult, "healthPct", 1117596645, (result.damage.exists(hq.id) ? result.damage.get(hq.id) : 10000) / 100.0);
					}
				}
			}
			
			else if (field(kind, "npcChain") != null) {
				global::haxe.root.Reflect.setField(endResult, "npcChainReward", this.endNpcChainBattle(time, field(kind, "npcChain"), result));
			}
			else if (field(kind, "clanHeadhunting") != null) {
				// A won headhunting base brings the points it was attacked for; the server counts them for the member and its clan.
				if (result.victory) {
					global::haxe.root.Reflect.setField(endResult, "clanHeadhuntingPoints", field(field(kind, "clanHeadhunting"), "points"));
				}
			}
			
			
			if (reward != null) {
				object resources = field(reward, "resources");
				if (resources != null) {
					resources = this.calculateRewardResourceWithBonus(resources);
					global::haxe.lang.Runtime.setField(reward, "resources", 967890917, resources);
					global::haxe.lang.Runtime.setField(endResult, "resources", 967890917, resources);
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "lastBattleReward"}), resources);
					// The battle a video's bonus (AdsModule.canReceiveBattleRewardBonus) is a share of.
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "rewardedVideoData", "lastBattleType"}), victoryType.getTag());
				}
				
				if (field(reward, "reputation") != null) {
					global::haxe.lang.Runtime.setField(endResult, "reputation", 1779036217, field(reward, "reputation"));
				}
				
				if (field(reward, "consumables") != null) {
					global::haxe.lang.Runtime.setField(endResult, "consumables", 1021241968, field(reward, "consumables"));
					// A battle's reward lists its consumables ({id, count}, as the informer's drop);
					// the player's rewards take them as counts by id.
					global::haxe.root.Array list = field(reward, "consumables") as global::haxe.root.Array;
					if (list != null) {
						object counts = new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
						for (int i = 0; i < list.length; i++) {
							string id = global::haxe.lang.Runtime.toString(field(list.__get(i), "id"));
							global::haxe.root.Reflect.setField(counts, id, global::haxe.lang.Runtime.toInt(field(counts, id)) + global::haxe.lang.Runtime.toInt(field(list.__get(i), "count")));
						}
						
						global::haxe.lang.Runtime.setField(reward, "consumables", 1021241968, counts);
					}
				}
				
				this.context.modules.player.recieveRewards(reward, null, global::evtedor.ResourceChangeReason.BattleVictory(player, victoryType), false, time);
				object heroParts = field(field(reward, "heroCellReward"), "parts");
				if (heroParts != null) {
					global::haxe.lang.Runtime.setField(endResult, "heroParts", 2041093830, heroParts);
					this.context.modules.heroes.addHeroParts(global::haxe.lang.Runtime.toString(field(heroParts, "defId")), global::haxe.lang.Runtime.toInt(field(heroParts, "amount")), new global::haxe.lang.DynamicObject(new int[]{1365530336}, new object[]{true}, new int[0], new double[0]), time);
				}
			}
			
			// The squads it was fought with keep what it left them: a chain's own in its battle, the player's in the others
			// (the clan war's battles bring the war's squads).
			if (field(kind, "carrier") == null && field(kind, "clanMember") == null) {
				this.applySquadResults(time, field(kind, "npcChain") != null ? new global::haxe.root.Array(new object[]{"self", "npcChains", field(field(kind, "npcChain"), "chainEventId"), "squads"}) : new global::haxe.root.Array(new object[]{"self", "squads"}), result);
			}
			
			this.changeHandler.battleEnd(cellId, result);
			this.context.modules.commandEvents.events.push(global::evtedor.Event.BattleEnd(result, player, level));
			return endResult;
		}
		
		
		/// <summary>
		/// Each squad of the battle keeps what it left, what NpcChainModule.recoverSquads clears: its units less
		/// the losses, the wounded ones' health (savedHealthes; the dead, at 0, left out), its hero's health
		/// (savedHeroHealth, none at full health) or the hero's death (HeroesModule.markHeroDead).
		/// </summary>
		protected virtual void applySquadResults(double time, global::haxe.root.Array squadsPath, global::evtedor.battle.ProcessResult result) {
			object squadIds = result.squads.keys();
			while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(squadIds, "hasNext", 407283053, null))) {
				int squadId = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.callField(squadIds, "next", 1224901875, null));
				global::evtedor.battle.SquadResult squadResult = result.squads.get(squadId);
				global::haxe.root.Array path = squadsPath.concat(new global::haxe.root.Array(new object[]{global::haxe.root.Std.@string(squadId)}));
				object squad = this.context.storage._get(path);
				object heroId = field(squad, "heroId");
				if (field(squad, "units") != null) {
					global::haxe.root.Array healthes = new global::haxe.root.Array();
					for (int i = 0; i < squadResult.savedUnitHealthes.length; i++) {
						if (global::haxe.lang.Runtime.toInt(squadResult.savedUnitHealthes[i]) > 0) {
							healthes.push(squadResult.savedUnitHealthes[i]);
						}
					}
					
					this.context.storage._set(path.concat(new global::haxe.root.Array(new object[]{"units", "count"})), global::haxe.lang.Runtime.toInt(field(field(squad, "units"), "count")) - squadResult.losses.units);
					this.context.storage._set(path.concat(new global::haxe.root.Array(new object[]{"units", "savedHealthes"})), healthes);
				}
				
				if (heroId != null && squadResult.losses.hero != null) {
					this.context.modules.heroes.markHeroDead(time, global::haxe.lang.Runtime.toInt(heroId));
				}
				
				if (heroId != null && squadResult.losses.hero == null && squadResult.savedHeroHealth >= 0) {
					this.context.storage._set(path.concat(new global::haxe.root.Array(new object[]{"savedHeroHealth"})), squadResult.savedHeroHealth);
				}
				else if (field(squad, "savedHeroHealth") != null) {
					this.context.storage._delete(path.concat(new global::haxe.root.Array(new object[]{"savedHeroHealth"})));
				}
			}
		}
		
		
		/// <summary>
		/// A won chain battle completes its cell, which gives the cell's points; the streak of wins
		/// goes on (to the chain's end) and reaches its milestones, the points theirs; each milestone
		/// reached gives its reward (its points too). A lost one ends the streak. Answers the
		/// milestone rewards given (the last of each kind), null for a lost battle.
		/// </summary>
		protected virtual object endNpcChainBattle(double time, object npcChain, global::evtedor.battle.ProcessResult result) {
			string eventId = global::haxe.lang.Runtime.toString(field(npcChain, "chainEventId"));
			string cellId = global::haxe.lang.Runtime.toString(field(npcChain, "chainCellId"));
			global::evtedor.modules.npcChains.NpcChainModule module = this.context.modules.npcChain;
			if (!result.victory) {
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChains", eventId, "streakCount"}), 0);
				return null;
			}
			
			object chain = this.data("self", "npcChains", eventId);
			global::haxe.root.Array cells = field(chain, "completedCells") == null ? new global::haxe.root.Array() : (global::haxe.root.Array) global::evtedor.core.CopyObject.copyObjectDynamic(field(chain, "completedCells"));
			cells.push(cellId);
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChains", eventId, "completedCells"}), cells);
			module.ResetNpcChainCellBattleProgress(eventId);
			object stage = module.queries.getCurrentStage(eventId);
			object difficulty = module.queries.getCurrentDifficulty(eventId);
			object multiplierValue = field(difficulty, "resourceRewardMultiplier");
			double multiplier = multiplierValue == null ? 1.0 : global::haxe.lang.Runtime.toDouble(multiplierValue);
			int pointsBefore = global::haxe.lang.Runtime.toInt(this.data("self", "npcChainScores", eventId, "points"));
			module.addPoints(eventId, global::haxe.lang.Runtime.toInt(this.def("npcChains", "chains", global::haxe.lang.Runtime.toString(field(stage, "chain")), cellId, "rewardPoints")), time);
			object streakExpires = field(chain, "streakExpires");
			object streakCount = field(chain, "streakCount");
			int streak = (streakExpires != null && global::haxe.lang.Runtime.toDouble(streakExpires) > time && streakCount != null ? global::haxe.lang.Runtime.toInt(streakCount) : 0) + 1;
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChains", eventId, "streakCount"}), streak);
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "npcChains", eventId, "streakExpires"}), field(chain, "endTime"));
			object npcChainReward = new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
			object streakRewards = this.def("npcChains", "rewardTables", global::haxe.lang.Runtime.toString(field(difficulty, "streakMilestones")));
			string streakRewardId = global::haxe.lang.Runtime.toString(field(streakRewards, global::haxe.root.Std.@string(streak)));
			if (streakRewardId != null) {
				module.addNpcChainReward(multiplier, streakRewardId, eventId, false, time, "StreakMilestone", global::haxe.root.Std.@string(streak), eventId, pointsBefore);
				global::haxe.root.Reflect.setField(npcChainReward, "streakMilestoneRewardId", streakRewardId);
			}
			
			// The point milestones passed, in the order of their points.
			object pointRewards = this.def("npcChains", "rewardTables", global::haxe.lang.Runtime.toString(field(difficulty, "pointMilestones")));
			global::haxe.root.Array milestones = global::haxe.root.Reflect.fields(pointRewards);
			milestones.sort(global::evtedor.modules.BattleModule_endNpcChainBattle_646__Fun.__hx_current ?? (global::evtedor.modules.BattleModule_endNpcChainBattle_646__Fun.__hx_current = new global::evtedor.modules.BattleModule_endNpcChainBattle_646__Fun()));
			for (int i = 0; i < milestones.length; i++) {
				string milestone = global::haxe.lang.Runtime.toString(milestones.__get(i));
				int points = global::haxe.lang.Runtime.toInt(this.data("self", "npcChainScores", eventId, "points"));
				int at = global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(milestone));
				if (at > pointsBefore && at <= points) {
					string rewardId = global::haxe.lang.Runtime.toString(field(pointRewards, milestone));
					module.addNpcChainReward(multiplier, rewardId, eventId, false, time, "PointsMilestone", milestone, eventId, points);
					global::haxe.root.Reflect.setField(npcChainReward, "pointsMilestoneRewardId", rewardId);
				}
			}
			
			return npcChainReward;
		}
		
		
		protected virtual global::evtedor.battle.ProcessResult replay(object battle, int duration) {
			global::evtedor.battle.Defs defs = (global::evtedor.battle.Defs)global::haxe.Unserializer.run(global::haxe.lang.Runtime.toString(field(battle, "defs")));
			global::evtedor.battle.InitState initState = (global::evtedor.battle.InitState)global::haxe.Unserializer.run(global::haxe.lang.Runtime.toString(field(battle, "state")));
			defs.init();
			// The client still shows the battle it played (one battle state at a time): it is set aside
			// while the replay runs, and back after.
			global::evtedor.battle.State played = global::evtedor.battle.State.instance;
			global::evtedor.battle.State.instance = null;
			try {
				global::evtedor.battle.State state = global::evtedor.battle.State.init(defs, initState, null);
				global::haxe.root.Array actions = (global::haxe.root.Array)field(battle, "actions");
				for (int i = 0; actions != null && i < actions.length; i++) {
					object action = actions.__get(i);
					state.update(global::haxe.lang.Runtime.toInt(field(action, "time")));
					state.execute(global::haxe.lang.Runtime.toString(field(action, "name")), global::haxe.lang.Runtime.toDouble(field(action, "posX")), global::haxe.lang.Runtime.toDouble(field(action, "posY")), field(action, "arg"));
				}
				
				state.update(duration);
				if (state.getResult() == null) {
					// The client ends a battle when its result is in; one that has none yet at that
					// time runs on to its own end (the battle mode's time limit).
					state.update(int.MaxValue);
				}
				
				state.done();
				return state.getResult();
			}
			finally {
				global::evtedor.battle.State.instance = played;
			}
		}
		
		
		/// <summary>
		/// The reward at stake on the cell, with the league bonus on cells held by other players
		/// (the order Queries.calculateCellRewardWithBonus shows to the player).
		/// </summary>
		protected virtual object cellReward(string cellId, object cell, object cellDef) {
			object reward = global::evtedor.core.CopyObject.copyObjectDynamic(field(cell, "battleReward"));
			if (reward != null && field(reward, "resources") != null && field(cell, "playerMapId") != null && global::haxe.lang.Runtime.toString(field(cellDef, "type")) != "mine") {
				global::haxe.lang.Runtime.setField(reward, "resources", 967890917, this.applyLeagueResourceRewardBonus(field(reward, "resources")));
			}
			
			return reward;
		}
		
		
		/// <summary>
		/// A temporary buff cell won with its bonus hero leading a squad deployed in the battle gives
		/// that hero's share of the consumables at stake: temporaryBuffCellSettings'
		/// consumablesBonusHeroPercent and the hero's temporaryBuffCellConsumableIncrease skill
		/// effects (by fusion count and slot level). Each count grows by its share, rounded down (2 at
		/// 0.5 gives 3), as the cell's popup shows it. Other cells' rewards are left as they are.
		/// </summary>
		public virtual object modifyTemporaryBuffEndBattleReward(string cellId, object reward, global::evtedor.battle.ProcessResult result) {
			global::haxe.root.Array consumables = field(reward, "consumables") as global::haxe.root.Array;
			if (consumables == null || global::evtedor.CastTools.as_GlobalMapCellTemporaryBuffDef(this.def("globalMap", "cells", cellId)) == null) {
				return reward;
			}
			
			string bonusHero = global::haxe.lang.Runtime.toString(this.data("self", "globalMap", "openCells", cellId, "bonusHero"));
			object hero = null;
			object squadIds = result.squads.keys();
			while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(squadIds, "hasNext", 407283053, null))) {
				int squadId = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.callField(squadIds, "next", 1224901875, null));
				object heroId = this.data("self", "squads", global::haxe.root.Std.@string(squadId), "heroId");
				object squadHero = heroId != null ? this.data("self", "heroes", global::haxe.root.Std.@string(heroId)) : null;
				if (squadHero != null && result.squads.get(squadId).deployed && global::haxe.lang.Runtime.toString(field(squadHero, "defId")) == bonusHero) {
					hero = squadHero;
				}
			}
			
			if (hero == null) {
				return reward;
			}
			
			double[] multiplier = new double[]{global::haxe.lang.Runtime.toDouble(this.def("temporaryBuffCellSettings", "consumablesBonusHeroPercent"))};
			this.context.modules.heroSkills.iterSkillEffects(hero, new global::evtedor.modules.BattleModule_modifyTemporaryBuffEndBattleReward_1143__Fun(multiplier, hero), new global::evtedor.modules.BattleModule_modifyTemporaryBuffEndBattleReward_1147__Fun(multiplier));
			for (int i = 0; i < consumables.length; i++) {
				object consumable = consumables.__get(i);
				int count = global::haxe.lang.Runtime.toInt(field(consumable, "count"));
				global::haxe.lang.Runtime.setField(consumable, "count", 1248019663, count + (int) (count * multiplier[0]));
			}
			
			return reward;
		}
		
		
		/// <summary>
		/// The cell becomes the player's: a mine through GlobalMapModule.captureMine, other cells
		/// take the player's id, count one more take-over and drop the enemy and the reward. Zone
		/// and story cells bank the tribute before the captured zone count rises (the reverse of
		/// GlobalMapModule.spawnNpcBase).
		/// </summary>
		protected virtual void captureCell(double time, string cellId, object storedCell, object cellDef, global::evtedor.battle.ProcessResult result, bool player) {
			string type = global::haxe.lang.Runtime.toString(field(cellDef, "type"));
			if (type == "mine") {
				object mineLevel = field(storedCell, "mineLevel");
				this.context.modules.globalMap.captureMine(time, cellId, mineLevel != null ? global::haxe.lang.Runtime.toInt(mineLevel) : global::haxe.lang.Runtime.toInt(field(storedCell, "level")));
			}
			else {
				if (type == "zone" || type == "story") {
					this.context.modules.globalMap.updateZoneTribute(time);
					this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "capturedZoneCount"}), global::haxe.lang.Runtime.toInt(this.data("self", "globalMap", "capturedZoneCount")) + 1);
				}
				
				object cell = global::evtedor.core.CopyObject.copyObjectDynamic(storedCell);
				global::haxe.lang.Runtime.setField(cell, "playerId", 1213433244, this.data("self", "userId"));
				global::haxe.lang.Runtime.setField(cell, "takenCount", 941034760, global::haxe.lang.Runtime.toInt(field(cell, "takenCount")) + 1);
				global::haxe.lang.Runtime.setField(cell, "takeoverTime", 1823906504, time);
				global::haxe.root.Reflect.deleteField(cell, "battleReward");
				global::haxe.root.Reflect.deleteField(cell, "playerMapId");
				global::haxe.root.Reflect.deleteField(cell, "npcMapId");
				global::haxe.root.Reflect.deleteField(cell, "npcMapHard");
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}), cell);
			}
			
			this.changeHandler.cellCaptured(cellId);
			this.context.modules.commandEvents.events.push(global::evtedor.Event.CaptureCell(result, cellId, player));
		}
		
		
		/// <summary>
		/// A battle left unfinished (the client closed during it) ends at login with the actions
		/// recorded so far, run to the end of the battle.
		/// </summary>
		public virtual void finalizeBattle(double time) {
			if (this.data("self", "currentBattle") != null) {
				this.endBattle(time, int.MaxValue);
			}
		}
		
		
		/// <summary>
		/// The resources at stake come from the "captureRewards" table of the cell kind ("npc" or
		/// "player" and the cell type, as "npcZone" in ClanWarFirstPeriodModule) at the cell's
		/// level; a temporary buff cell adds its chosen consumable, a hero cell its parts. With keepExisting a stored
		/// reward stays.
		/// </summary>
		public virtual void setCellBattleReward(string cellId, object keepExisting) {
			object cell = this.data("self", "globalMap", "openCells", cellId);
			if (cell == null || (global::haxe.lang.Runtime.toBool(keepExisting) && field(cell, "battleReward") != null)) {
				return;
			}
			
			string type = global::haxe.lang.Runtime.toString(this.def("globalMap", "cells", cellId, "type"));
			string key = string.Concat(field(cell, "playerId") != null ? "player" : "npc", type.Substring(0, 1).ToUpperInvariant(), type.Substring(1));
			object level = field(cell, "mineLevel") ?? field(cell, "level");
			object reward = new global::haxe.lang.DynamicObject(new int[]{967890917}, new object[]{this.getRewardResourcesFromTable(this.def("captureRewards", key), level != null ? global::haxe.lang.Runtime.toInt(level) : 1)}, new int[0], new double[0]);
			object consumable = field(cell, "rewardConsumable");
			global::haxe.lang.Runtime.setField(reward, "consumables", 1021241968, consumable != null ? new global::haxe.root.Array(new object[]{consumable}) : new global::haxe.root.Array());
			if (type == "heroPartsCell") {
				global::haxe.lang.Runtime.setField(reward, "heroCellReward", 1003179851, this.getHeroCellReward(cell, field(this.def("globalMap", "cells", cellId), "heroCellReward")));
			}
			
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "battleReward"}), reward);
		}
		
		
		/// <summary>
		/// A hero cell's parts at stake: the main hero's the first time the cell is taken, then a hero
		/// of the pack drawn by weight; the amount between its min and max.
		/// </summary>
		public virtual object getHeroCellReward(object cell, object heroCellReward) {
			object parts = field(heroCellReward, "parts");
			object chosen = field(parts, "mainHero");
			if (field(cell, "takenCount") != null) {
				object pack = field(parts, "heroPartsPack");
				global::haxe.root.Array heroes = new global::haxe.root.Array();
				global::haxe.root.Array ids = global::haxe.root.Reflect.fields(pack);
				for (int i = 0; i < ids.length; i++) {
					object hero = global::evtedor.core.CopyObject.copyObjectDynamic(global::haxe.root.Reflect.field(pack, global::haxe.lang.Runtime.toString(ids.__get(i))));
					global::haxe.lang.Runtime.setField(hero, "defId", 1461859584, ids.__get(i));
					heroes.push(hero);
				}
				
				if (BattleModule_getHeroCellReward_1319__Fun.__hx_current == null) {
					BattleModule_getHeroCellReward_1319__Fun.__hx_current = new BattleModule_getHeroCellReward_1319__Fun();
				}
				
				chosen = this.context.modules.random.weightedRandom(heroes, BattleModule_getHeroCellReward_1319__Fun.__hx_current);
			}
			
			int min = global::haxe.lang.Runtime.toInt(field(chosen, "min"));
			int amount = min + (int) (this.context.modules.random.random() * (global::haxe.lang.Runtime.toInt(field(chosen, "max")) - min + 1));
			object reward = new global::haxe.lang.DynamicObject(new int[]{1461859584}, new object[]{field(chosen, "defId")}, new int[]{1426264536}, new double[]{amount});
			return new global::haxe.lang.DynamicObject(new int[]{1029017888}, new object[]{reward}, new int[0], new double[0]);
		}
		
		
		/// <summary>
		/// A revenge wins back what the aggressor took (the report's lostResources).
		/// </summary>
		public virtual void setBattleReportBattleReward(int battleReportId) {
			string reportId = global::haxe.root.Std.@string(battleReportId);
			object lost = this.data("self", "battleReports", reportId, "lostResources");
			object resources = lost != null ? global::evtedor.core.CopyObject.copyObjectDynamic(lost) : new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "battleReports", reportId, "battleReward"}), new global::haxe.lang.DynamicObject(new int[]{967890917, 1021241968}, new object[]{resources, new global::haxe.root.Array()}, new int[0], new double[0]));
		}
		
		
		/// <summary>
		/// Drops the reward at stake of the battle in progress, if it is a cell battle.
		/// </summary>
		public virtual void removeCurrentBattleReward() {
			string cellId = global::haxe.lang.Runtime.toString(this.data("self", "currentBattle", "kind", "cellId"));
			if (cellId != null && this.data("self", "globalMap", "openCells", cellId) != null) {
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "battleReward"}));
			}
		}
		
		
		/// <summary>
		/// Resources by level: the table is a list of resource sets, one per level from level 1;
		/// a level past the end takes the last row. No table gives no resources.
		/// </summary>
		public virtual object getRewardResourcesFromTable(object table, int level) {
			global::haxe.root.Array rows = table as global::haxe.root.Array;
			if (rows == null || rows.length == 0) {
				return new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
			}
			
			return global::evtedor.core.CopyObject.copyObjectDynamic(rows.__get(global::System.Math.Max(0, global::System.Math.Min(level, rows.length) - 1)));
		}
		
		
		/// <summary>
		/// Each placed hero's share of the battle reward: its rewardIncrease skill effects, summed by
		/// fusion count and slot level as HeroSkillsModule computes skill power. Heroes without
		/// such an effect are left out.
		/// </summary>
		public virtual object getHeroesMultipliers() {
			object result = new global::haxe.lang.DynamicObject(new int[0], new object[0], new int[0], new double[0]);
			object heroes = this.data("self", "heroes");
			global::haxe.root.Array ids = heroes != null ? global::haxe.root.Reflect.fields(heroes) : new global::haxe.root.Array();
			for (int i = 0; i < ids.length; i++) {
				string id = global::haxe.lang.Runtime.toString(ids.__get(i));
				object hero = field(heroes, id);
				// Only heroes placed on the player's own base count, as in
				// PlayerModule.getHeroesResourceIncreaseMultiplier.
				if (global::haxe.lang.Runtime.toString(field(hero, "mapId")) == null || global::haxe.lang.Runtime.toString(field(hero, "mapId")) != global::haxe.lang.Runtime.toString(this.data("self", "primaryMap"))) {
					continue;
				}
				
				double[] multiplier = new double[]{0};
				this.context.modules.heroSkills.iterSkillEffects(hero, new global::evtedor.modules.BattleModule_getHeroesMultipliers_Fun(multiplier, hero), new global::evtedor.modules.BattleModule_getHeroesMultipliers_Fun(multiplier, hero));
				if (multiplier[0] != 0) {
					global::haxe.root.Reflect.setField(result, id, multiplier[0]);
				}
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Adds the heroes' shares (getHeroesMultipliers) to the resources, rounded down.
		/// </summary>
		public virtual object calculateRewardResourceWithBonus(object resources) {
			object multipliers = this.getHeroesMultipliers();
			global::haxe.root.Array ids = global::haxe.root.Reflect.fields(multipliers);
			double multiplier = 1;
			for (int i = 0; i < ids.length; i++) {
				multiplier += global::haxe.lang.Runtime.toDouble(field(multipliers, global::haxe.lang.Runtime.toString(ids.__get(i))));
			}
			
			return global::evtedor.ResourceTools.mul(resources, multiplier);
		}
		
		
		/// <summary>
		/// Adds the current tournament league's battleRewardBonus (a resource set) to the
		/// resources; without a tournament they are returned as they are.
		/// </summary>
		public virtual object applyLeagueResourceRewardBonus(object resources) {
			object league = this.data("self", "tournament", "league");
			global::haxe.root.Array leagues = this.def("tournament", "leagues") as global::haxe.root.Array;
			if (league == null || leagues == null || global::haxe.lang.Runtime.toInt(league) >= leagues.length) {
				return resources;
			}
			
			object bonus = field(field(field(leagues.__get(global::haxe.lang.Runtime.toInt(league)), "rewards"), "persistent"), "battleRewardBonus");
			return bonus != null ? global::evtedor.ResourceTools.add(resources, bonus) : resources;
		}
		
		
		/// <summary>
		/// Beating another player's cell gives one rating point, the mirror of the point lost when
		/// the own base falls (ApplyBattleResultModule); npc cells give none, nor a battle of no cell (a clan's).
		/// </summary>
		public virtual int getWinRating(string cellId) {
			if (cellId == null) {
				return 0;
			}
			
			object playerId = this.data("self", "globalMap", "openCells", cellId, "playerId");
			return playerId != null && global::haxe.lang.Runtime.toString(playerId) != global::haxe.lang.Runtime.toString(this.data("self", "userId")) ? 1 : 0;
		}
		
		
		/// <summary>
		/// Carrier war points: the "clanWar.carrierWarPoints" steps ({health, points}) are taken in
		/// ascending health order, and each step whose health lies in the lost range (resulting,
		/// initial] adds its points.
		/// </summary>
		public virtual int calcPointsForCarrierDamage(int initialHqHpPercent, int resultingHqHpPercent) {
			global::haxe.root.Array steps = this.def("clanWar", "carrierWarPoints") as global::haxe.root.Array;
			int points = 0;
			if (steps == null) {
				return points;
			}
			
			global::haxe.root.Array healths = new global::haxe.root.Array();
			for (int i = 0; i < steps.length; i++) {
				healths.push(global::haxe.lang.Runtime.toInt(field(steps.__get(i), "health")));
			}
			
			if (global::evtedor.modules.BattleModule_calcPointsForCarrierDamage_351__Fun.__hx_current == null) {
				global::evtedor.modules.BattleModule_calcPointsForCarrierDamage_351__Fun.__hx_current = new global::evtedor.modules.BattleModule_calcPointsForCarrierDamage_351__Fun();
			}
			
			healths.sort(global::evtedor.modules.BattleModule_calcPointsForCarrierDamage_351__Fun.__hx_current);
			for (int i = 0; i < healths.length; i++) {
				int health = global::haxe.lang.Runtime.toInt(healths.__get(i));
				if (health > resultingHqHpPercent && health <= initialHqHpPercent) {
					for (int j = 0; j < steps.length; j++) {
						if (global::haxe.lang.Runtime.toInt(field(steps.__get(j), "health")) == health) {
							points += global::haxe.lang.Runtime.toInt(field(steps.__get(j), "points"));
							break;
						}
					}
				}
			}
			
			return points;
		}
		
		
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 648696890:
					this.changeHandler = (global::evtedor.modules.BattleResultChangeHandler)value;
					return value;
				case 427267567:
					this.context = (global::evtedor.Context)value;
					return value;
				default:
					return base.__hx_setField(field, hash, value, handleProperties);
			}
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 648696890:
					return this.changeHandler;
				case 427267567:
					return this.context;
				default:
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
			}
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("changeHandler");
			baseArr.push("context");
			base.__hx_getFields(baseArr);
		}
	}
	
	
	/// <summary>
	/// Adds one hero's rewardIncrease skill power to a shared total: called with the effect for
	/// the hero's own skills (by fusion count) and with the effect and slot level for slot skills.
	/// </summary>
	public class BattleModule_getHeroesMultipliers_Fun : haxe.lang.Function {
		public double[] multiplier;
		public object hero;
		public BattleModule_getHeroesMultipliers_Fun(double[] multiplier, object hero) : base(1, 0) {
			this.multiplier = multiplier;
			this.hero = hero;
		}
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object increase = haxe.root.Reflect.field(__fn_dyn1, "rewardIncrease");
			if (increase != null) {
				this.multiplier[0] += this.pick((haxe.root.Array)haxe.root.Reflect.field(increase, "fuseMultiplier"), (int)haxe.lang.Runtime.getField_f(this.hero, "fusionCounter", 245947224, true));
			}
			return null;
		}
		public override object __hx_invoke2_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			object increase = haxe.root.Reflect.field(__fn_dyn1, "rewardIncrease");
			int slotLevel = __fn_dyn2 == haxe.lang.Runtime.undefined ? (int)__fn_float2 : haxe.lang.Runtime.toInt(__fn_dyn2);
			if (increase != null) {
				this.multiplier[0] += this.pick((haxe.root.Array)haxe.root.Reflect.field(increase, "slotLevelMultipliers"), slotLevel);
			}
			return null;
		}
		double pick(haxe.root.Array table, int index) {
			return table == null || table.length == 0 ? 0 : haxe.lang.Runtime.toDouble(table.__get(index >= table.length ? table.length - 1 : index));
		}
	}
}
