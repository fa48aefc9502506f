/*
 * Runs a clan war battle against either the enemy carrier or one enemy clan member, from the
 * server attack request to the end dialog and statistics. Each entry point checks the war stage
 * deadline and then sends an attack command. On completion it unserializes the server's defs and
 * init state and hands them to StartQueue. The player's war figures are snapshotted at start and
 * compared with fresh figures at the end. Whether _clanMemberId is null decides the carrier or
 * member branch throughout. Errors go through HandleError, which returns to the clan global map.
 */
using System;
using System.Collections.Generic;
using Elravan.Log;
using Elravan.Server;
using Evtedor.Battle;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.PreviewScreens;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using UnityEngine;
using hxce = haxe.root;

using lanvetor.evtedor.gameData;

namespace Evtedor.Battle.Initialization
{
	internal class ClanBattleManager : BattleManager
	{
		/// <summary>
		/// Set when the carrier being attacked belongs to the player's own clan; the end figures
		/// are then reset to defaults as well.
		/// </summary>
		private bool TEST_TEST_TEST_ATTACK_OWN_CARRIER_PLS_REMOVE_ME;

		/// <summary>
		/// Snapshot taken in a battle-started callback; the end dialog and end event read it.
		/// </summary>
		private ClanBattleData _initialClanBattleData;
		/// <summary>
		/// Set only in InitBattleEndDialog, which has to run before SendBattleEndEvent reads it.
		/// </summary>
		private ClanBattleData _resultingClanBattleData;

		/// <summary>
		/// Non-null only for a member attack; when it is null, every later method takes the carrier
		/// branch.
		/// </summary>
		private string _clanMemberId;

		/// <summary>
		/// Attack stage saved in the start event so that the end event reports the same day.
		/// </summary>
		private string _warDay;

		private Dictionary<int, Models.SquadModel> _currentSquads;	
		private int _baseDefenceValue;
		/// <summary>
		/// HQ level read in the start event and reused in the end event.
		/// </summary>
		private int _navalHq;

		public ClanBattleManager(ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter)
			: base(logic, guiManager, dataCenter)
		{
		}

		/// <summary>
		/// Starts a carrier attack. It reuses or shows the loading screen, clears the current map
		/// and location views, and makes SendEndBattleBatch the end handler. It then sends
		/// AttackEnemyCarrier, unless the final war stage is too close to its end.
		/// </summary>
		public void InitEnemyCarrier()
		{
			_screenLoading = _guiManager.TryGet<ScreenLoading>() ?? _guiManager.ShowScreen<ScreenLoading>();

			InvokeBattleStartedEvent();

			_dataCenter.MapModel.Clear();
			_dataCenter.MapView.Reset();
			_dataCenter.LocationView.Dispose();

			_battleEndHandler = SendEndBattleBatch;

			// Squads are read before the server call; the end dialog shows them.
			_currentSquads = _dataCenter.ClanManager.GetCurrentSquads();
			if (CheckIfTooLateToAttack())
			{
				HandleError("TooLateToAttack");
				return;
			}

			var task = _logic.ServerCommands.AttackEnemyCarrier();
			// A server failure goes to ClanErrorHandler instead of Complete.
			task.ErrorUnique = ClanErrorHandler;
			task.Complete += OnCarrierBattleStarted;
		}

		/// <summary>
		/// Starts a member attack in two steps: first a switch to the enemy's map, then, once the
		/// switch completes, AttackEnemyClanMember. The deadline check runs after
		/// BeforeSwitchingToMap, so that step has already run when the error is shown.
		/// </summary>
		public void InitClanMember(string enemyId, string mapId)
		{
			_mapId = mapId;
			_clanMemberId = enemyId;

			BeforeSwitchingToMap();

			if (CheckIfTooLateToAttack())
			{
				HandleError("TooLateToAttack");
				return;
			}

			var task = _logic.Switch(mapId, false);
			task.Complete += OnClanMemberSwitchComplete;
		}

		//Метод,проверяющий, не время ли запрещено на атаку базы
		private bool CheckIfTooLateToAttack()
		{
			// Only the last entry in WAR_STAGES limits attacks; any other stage allows them.
			if (_logic.Clan.war.stage.id != Models.ClanManager.WAR_STAGES[Models.ClanManager.WAR_STAGES.Count - 1])
			{
				return false;
			}

			var remoteEnabledTimeSpan = (double)_logic.Defs.clanWar.attackDisabledTime;
			// Attacks close attackDisabledTime before the stage ends. For example, end 10000 and
			// disabled 600 give a latest time of 9400, so a current time of 9400 or later counts
			// as too late.
			var latestAttackTime = _logic.Clan.war.stage.endTime - remoteEnabledTimeSpan;
			long currentTime = _logic.TimeProvider.GetTime();

			return currentTime >= latestAttackTime;
		}

		private void OnClanMemberSwitchComplete(IProcessingTask processingTask)
		{
			// Unsubscribes first so this handler runs only once for this task.
			processingTask.Complete -= OnClanMemberSwitchComplete;

			// Squads are read again after the map switch.
			_currentSquads = _dataCenter.ClanManager.GetCurrentSquads();

			var task = _logic.ServerCommands.AttackEnemyClanMember(_clanMemberId);
			task.ErrorUnique = ClanErrorHandler;
			task.Complete += OnClanMemberBattleStarted;
		}

		/// <summary>
		/// Unserializes the server's battle defs and state and starts the base loading queue with
		/// them. It then snapshots the player's war damage, points and multiplier and the enemy
		/// carrier health for the end comparison.
		/// </summary>
		private void OnClanMemberBattleStarted(IProcessingTask task)
		{
			var battleData = _logic.Data.self.currentBattle;
			_defs = (evtedor.battle.Defs)haxe.Unserializer.run(battleData.defs);
			_initState = (evtedor.battle.InitState)haxe.Unserializer.run(battleData.state);
			StartQueue(new ClanBattleDataProvider(_defs, _initState), null);

			var userId = _logic.Data.self.userId;
			_initialClanBattleData = new ClanBattleData
			{
				WarDamage = _logic.Clan.war.members[userId].warDamage,
				Points = _logic.Clan.war.members[userId].points,
				Multiplier = (float)_logic.Clan.war.multiplier,
				CarrierHqHealth = _logic.Clan.war.enemyCarrierHealth
			};
		}

		/// <summary>
		/// Follows the same start sequence as the member case. Before that, it closes any open
		/// preview screen and raises the battle-started event. The snapshot it takes depends on who
		/// owns the carrier.
		/// </summary>
		private void OnCarrierBattleStarted(IProcessingTask task)
		{
			_guiManager.TryGet<IScreenPreview>(screen =>
			{
				screen.Close();
			});
			InvokeBattleStartedEvent();

			var battleData = _logic.Data.self.currentBattle;
			_defs = (evtedor.battle.Defs)haxe.Unserializer.run(battleData.defs);
			_initState = (evtedor.battle.InitState)haxe.Unserializer.run(battleData.state);
			StartQueue(new ClanBattleDataProvider(_defs, _initState), null);

			var userId = _logic.Data.self.userId;

			// A carrier owned by the player's own clan gets a default snapshot and sets the flag
			// that also resets the end figures.
			if (battleData.kind.carrier.clanId == _logic.Data.self.clanId)
			{
				TEST_TEST_TEST_ATTACK_OWN_CARRIER_PLS_REMOVE_ME = true;
				_initialClanBattleData = new ClanBattleData();
			}
			else
			{
				_initialClanBattleData = new ClanBattleData
				{
					WarDamage = _logic.Clan.war.members[userId].warDamage,
					Points = _logic.Clan.war.members[userId].points,
					Multiplier = (float)_logic.Clan.war.multiplier,
					CarrierHqHealth = _logic.Clan.war.enemyCarrierHealth
				};
			}
		}

		/// <summary>
		/// Sums the defensePower of each object's level from the defs, counting a null power as 0.
		/// For example, levels with 120, null and 80 give 200.
		/// </summary>
		int CalcBaseDefence(evtedor.battle.InitState state)
		{
			int result = 0;
			for (int i = 0; i < state.objects.length; i++)
			{
				evtedor.battle.ObjectState objState = (evtedor.battle.ObjectState)state.objects[i];
				result += _logic.Defs.mapItems[objState.def].levels[objState.level].defensePower ?? 0;
			}
			return result;
		}

		/// <summary>
		/// Builds the resulting war figures and fills the end dialog. A member attack shows victory
		/// or defeat. A carrier attack always uses the victory layout, with the final argument set
		/// to true.
		/// </summary>
		protected override void InitBattleEndDialog(BattleEndDialog dialog, evtedor.battle.ProcessResult result)
		{
			var dict = GetLosses(result);
			var userId = _logic.Data.self.userId;

			// In the member branch, when war data is gone, damage is estimated as the initial
			// damage plus damageDealt/100 truncated (for example, 50 + 1234/100 gives 62), and
			// points stay at their initial value.
			if (_clanMemberId != null)
			{
				//атака на участника
				if (_logic.Clan == null)
				{
					// Without a clan, the initial and resulting figures are the same object.
					_resultingClanBattleData = _initialClanBattleData;
				}
				else
				{
					//проверяем, в войне ли клан
					_resultingClanBattleData = new ClanBattleData
					{
						WarDamage = _logic.Clan.war != null ? _logic.Clan.war.members[userId].warDamage : _initialClanBattleData.WarDamage + (int)(result.damageDealt / 100.0),
						Points = (_logic.Clan.war != null ? _logic.Clan.war.members[userId].points : _initialClanBattleData.Points),
						Multiplier = _initialClanBattleData.Multiplier,
						CarrierHqHealth = _initialClanBattleData.CarrierHqHealth
					};
				}

				if (result.victory)
				{
					dialog.InitClanVictory(dict, _currentSquads, _initialClanBattleData, _resultingClanBattleData, false);
				}
				else
				{
					dialog.InitClanDefeat(dict, _currentSquads, false);
				}
			}
			else
			{
				if (_logic.Clan == null)
				{
					_resultingClanBattleData = _initialClanBattleData;
				}
				else if (TEST_TEST_TEST_ATTACK_OWN_CARRIER_PLS_REMOVE_ME)
				{
					// Own-carrier attack: all figures are reset to defaults.
					_resultingClanBattleData = new ClanBattleData();
				}
				else
				{
					// Uses fresh war figures when the war still exists. Otherwise it uses the same
					// damage estimate as the member branch, and keeps the multiplier and carrier
					// health from the snapshot.
					_resultingClanBattleData = new ClanBattleData
					{
						WarDamage = (_logic.Clan.war != null ? _logic.Clan.war.members[userId].warDamage : _initialClanBattleData.WarDamage + (int)(result.damageDealt / 100.0)),
						Points = (_logic.Clan.war != null ? _logic.Clan.war.members[userId].points : _initialClanBattleData.Points),
						Multiplier = (_logic.Clan.war != null ? (float)_logic.Clan.war.multiplier : _initialClanBattleData.Multiplier),
						CarrierHqHealth = (_logic.Clan.war != null ? _logic.Clan.war.enemyCarrierHealth : _initialClanBattleData.CarrierHqHealth),
					};
				}

				dialog.InitClanVictory(dict, _currentSquads, _initialClanBattleData, _resultingClanBattleData, true);
			}
		}

		/// <summary>
		/// Builds the statistics start event from the war, the battle kind and the initial state.
		/// It reads _logic.Clan.war without a null check, so an active war is needed.
		/// </summary>
		protected override void SendBattleStartEvent()
		{
			var state = _initState;
			var squads = evtedor.battle.State.instance.squads;

			var battleStartEvent = StatisticSystem.CreateEvent<BattleStartEvent>(false);
			battleStartEvent.UniqueClanWarId = _logic.Clan.war.uniqueId;

			if (_clanMemberId != null)
			{
				ClanMemberBattleData battleData = _logic.Data.self.currentBattle.kind.clanMember;

				battleStartEvent.DefenceUserId = battleData.enemyId;
				battleStartEvent.ObjectType = "clanMember";
				_warDay = battleData.attackStage;
				battleStartEvent.WarDay = _warDay;
				// For a member attack, BaseLevel comes from the owner player's experience, with
				// null experience treated as 0.
				battleStartEvent.BaseLevel = _logic.Queries.GetLevel(_logic.Data.owner.player.exp ?? 0);
			}
			else
			{
				ClanCarrierBattleData battleData = _logic.Data.self.currentBattle.kind.carrier; //Клан атакует носитель
				battleStartEvent.ObjectType = "clanBase";
				battleStartEvent.NavalId = _logic.Clan.war.enemyClanId;
				// The HQ level is taken from the object at index 1 of the initial state.
				_navalHq = ((evtedor.battle.ObjectState)state.objects[1]).level;
				battleStartEvent.NavalHq = _navalHq;
				_warDay = battleData.attackStage;
				battleStartEvent.WarDay = _warDay;
				// Reported as the level plus one, so 0 becomes 1.
				battleStartEvent.BaseLevel = (battleData.level + 1);
			}

			_baseDefenceValue = CalcBaseDefence(state);
			battleStartEvent.BaseDefenseValue = _baseDefenceValue;
			battleStartEvent.MinClanLevel = _logic.Clan.minLevel;
			battleStartEvent.MinClanRating = _logic.Clan.minRating;

			if (evtedor.battle.State.instance != null)
			{
				battleStartEvent.ManaAmt = evtedor.battle.State.instance.getEnergy();
			}

			FillSquadsData(battleStartEvent, squads, false);
			StatisticSystem.SendEvent(battleStartEvent);
		}

		protected override void SendBattleWonEvent()
		{
			SendBattleEndEvent(true);
		}

		protected override void SendBattleLostEvent()
		{
			SendBattleEndEvent(false);
		}

		private void SendBattleEndEvent(bool victory)
		{
			// With no clan or no war, no end statistics are sent.
			if (_logic.Clan == null || _logic.Clan.war == null)
			{
				return;
			}
			var squads = evtedor.battle.State.instance.squads;

			BattleEventBase battleEndEvent;
			if (victory)
			{
				battleEndEvent = StatisticSystem.CreateEvent<BattleWonEvent>(false);
			}
			else
			{
				battleEndEvent = StatisticSystem.CreateEvent<BattleLoseEvent>(false);
			}
			battleEndEvent.UniqueClanWarId = _logic.Clan.war.uniqueId;

			//Мы атакуем чужой авианосец
			if (_clanMemberId == null)
			{
				battleEndEvent.NavalId = _logic.Clan.war.enemyClanId;
				battleEndEvent.NavalHq = _navalHq;
				battleEndEvent.ObjectType = "clanBase";
			}
			else //Мы атакуем чужого члена клана
			{
				battleEndEvent.ObjectType = "clanMember";
				battleEndEvent.DefenceUserId = _clanMemberId;
			}
			battleEndEvent.WarDay = _warDay;
			// Points gained during the battle; for example, 40 at start and 55 at end give 15.
			battleEndEvent.WarPoints = _resultingClanBattleData.Points - _initialClanBattleData.Points;
			// Remaining carrier health is scaled against 10000; for example, 2500 gives (10000 -
			// 2500) / 10000 = 0.75.
			battleEndEvent.DestroyProgress = ((10000f) - _resultingClanBattleData.CarrierHqHealth) / 10000f;
			battleEndEvent.MinClanLevel = _logic.Clan.minLevel;
			battleEndEvent.MinClanRating = _logic.Clan.minRating;

			FillSkillData(battleEndEvent as IBattleSkillData);
			FillSquadsData(battleEndEvent, squads, true);
			if (evtedor.battle.State.instance != null)
			{
				battleEndEvent.ManaAmt = evtedor.battle.State.instance.getEnergy();
			}

			StatisticSystem.SendEvent(battleEndEvent);
		}

		/// <summary>
		/// Logs the raw server error, then passes the message code to HandleError.
		/// </summary>
		private void ClanErrorHandler(IProcessingTask task)
		{
			Tracer.LogError(task.Result.Error, TagType.NETWORK);
			HandleError(task.Result.Message);
		}

		/// <summary>
		/// Maps a known error code to a message key, with a generic key for unknown codes. It
		/// closes all dialogs and shows the error. When the error dialog closes, it removes the
		/// loading screen and opens the clan global map.
		/// </summary>
		private void HandleError(string error)
		{
			Tracer.LogError(error, TagType.NETWORK);

			string errorMsg;
			switch (error)
			{
				case "EnemyClanBaseLocked":
					//базу уже атакует другой клан (можно попробовать обновить данные войны)
					errorMsg = "enemy_clan_base_is_under_attack";
					break;
				case "TooLateToAttack":
					//атака на базу запрешена из-за близкого конца стадии войны
					errorMsg = "cant_attack_too_late";
					break;
				case "MaxEnemyClanMemberWins":
					errorMsg = "clan_command_error_MaxEnemyClanMemberWins";
					break;
				case "duplicatedCommandId":
					errorMsg = "duplicated_command_id_error_message";
					break;
				default:
					//один из логических случаев, которые не должны быть важны для пользователя
					errorMsg = "clan_unknown_logic_error";
					break;
			}
			
			_guiManager.CloseAllDialogs();
			var errorDialog = ShowErrorMessage(errorMsg);
			errorDialog.OnCloseCallback += () =>
				{
					// The loading screen is looked up again at close time, and the field is
					// cleared afterwards so no old reference stays behind.
					_screenLoading = _guiManager.TryGet<ScreenLoading>();

					if (_screenLoading != null)
					{
						_guiManager.Close(_screenLoading);
					}

					_screenLoading = null;

					GameStateManager.OpenClanGlobalMap();
				};
		}
	}
}
