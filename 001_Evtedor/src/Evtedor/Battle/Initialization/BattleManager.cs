/*
 * Runs one battle session from entry to teardown. It chooses how to reach the battle: a ready data
 * provider, or a server map lock followed by a switch task. It then loads prefabs, effects,
 * location, battle state and audio through one sequential loading queue, and wires the visualizer,
 * battle screen, per-frame state updates and statistics events. When the battle ends, control goes
 * through _battleEndHandler: EndBattle on the data-provider path, SendEndBattleBatch on the
 * switching path, which sends the end batch and then shows the result dialog or saves a replay.
 * Tokens, subscriptions and scene objects taken during setup are released by the end handlers or
 * by Uninit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Elravan.Auth;
using Elravan.Common;
using Elravan.Log;
using Elravan.Server;
using evtedor.battle;
using evtedor.battle.entities;
using UnityEngine;
using Elravan.Resources;
using Elravan.Audio;
using Elravan.Locale;
using System.Linq;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using lanvetor.evtedor.battleReport;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.modules.battleModule;
using Evtedor.Battle.Visualization;
using Evtedor.Extension;
using Evtedor.GlobalMap;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.PreviewScreens;
using Evtedor.Initialization;
using Evtedor.Initialization.Tasks;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using Array = haxe.root.Array;
using Reflect = haxe.root.Reflect;
using DynamicObject = haxe.lang.DynamicObject;
using Serializer = haxe.Serializer;
using Unserializer = haxe.Unserializer;
using IntMapKeyIterator = haxe.ds._IntMap.IntMapKeyIterator;
using Squad = evtedor.battle.Squad;

namespace Evtedor.Battle.Initialization
{
	public class BattleManager : IBattleManager
	{
		#region Fields

		/// <summary>
		/// Raised by EndBattle on the data-provider path, or when the player confirms the end
		/// dialog on the switching path.
		/// </summary>
		public event Action End;
		/// <summary>
		/// Raised when a loading task fails (with its message) and when the end batch fails (with a
		/// null message).
		/// </summary>
		public event Action<BattleManagerErrorArgs> Error;
		/// <summary>
		/// Raised by ShowErrorMessage before its dialog opens, so listeners can undo whatever they
		/// did on BattleStarted.
		/// </summary>
		public event Action BattleCanceled;
		/// <summary>
		/// Raised by Init(dataProvider) and by BeforeSwitchingToMap, so once per battle on either
		/// path.
		/// </summary>
		public event Action BattleStarted;
		/// <summary>
		/// Invoked once from OnQueueComplete with the new visualizer, then cleared, so subscribers
		/// must register again for the next battle.
		/// </summary>
		public event Action<BattleVisualizer> SwitchBattleComplete;

		protected readonly ISharedLogic _logic;
		protected readonly IGuiManager _guiManager;
		protected readonly IDataCenter _dataCenter;

		protected ScreenLoading _screenLoading;

		private ScreenBattle _battleScreen;
		private IDisposable _batchAutoSendDisableToken;
		private BattleVisualizer _battleVisualizer;
		private BattleTool _battleTool;
		/// <summary>
		/// Environment.TickCount at the previous Update; Update measures elapsed wall time from it.
		/// </summary>
		private int _battleSyncTime;
		private LevelEventHandler _level;

		protected GameObject _location;

		private LoadingQueue _queue;
		private IDisposable _globalTicksPauseToken;
		private InitBattleTask _initBattleTask;
		private IProcessingTask _endBattleBatch;
		private LoadLocationTask _loadLocationTask;

		private string _cellId;
		/// <summary>
		/// -1 means the battle does not come from a battle report; FillBattleData and
		/// InitBattleEndDialog test against this value.
		/// </summary>
		private int _battleReportId = -1;
        private string _playerId;
        protected string _mapId;
		private bool _spendReal;
		/// <summary>
		/// Accumulated battle time in milliseconds, scaled by Time.timeScale, passed to
		/// State.instance.update every frame.
		/// </summary>
		private int _lastSyncTyme;
		private ClanBattleHHParams? _clanHhBattleParams;

		protected Defs _defs;
		protected InitState _initState;
		private Array _actions;
		/// <summary>
		/// Distinct mission types reported during the battle, handed to the victory dialog.
		/// </summary>
		private List<string> _progresssedMissions = new List<string>();

		protected EndBattleResult _endBattleResult;
		private BattleTimeManager _timeManager;
		private ApplicationPauseProvider _pauseProvider;
		/// <summary>
		/// EndBattle for Init(dataProvider), SendEndBattleBatch once BeforeSwitchingToMap has run;
		/// OnBattleEnded calls whichever is set.
		/// </summary>
		protected Action _battleEndHandler;
		private bool _isNpc;
		private ProcessResult _processResult;

		private int? _districtId;
		private int? _chainMapCellId;

		#endregion


		#region ctor

		public BattleManager(ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter)
		{
			_logic = logic;
			_guiManager = guiManager;
			_dataCenter = dataCenter;
			// Speed steps the battle screen cycles through via ChangeSpeed.
			_timeManager = new BattleTimeManager(new[] {1.0f, 2.0f, 4.0f});
			// These three subscriptions are removed in EndBattle and in the end dialog's OK
			// callback, not in Uninit.
			_dataCenter.Missions.MissionProgress += OnMissionProgress;
			_dataCenter.Missions.MissionComplete += OnMissionProgress;
			_dataCenter.Missions.QuestComplete += OnMissionProgress;
		}

		private void OnMissionProgress(string missionType)
		{
			// Keeps one entry per mission type even when progress, completion and quest completion
			// all report the same type.
			if (!_progresssedMissions.Contains(missionType))
				_progresssedMissions.Add(missionType);
		}

		#endregion


		#region Initialization

		/// <summary>
		/// Entry for a battle whose data is already at hand: it skips the server lock, reuses an
		/// open loading screen if there is one, and ends through EndBattle without sending an end
		/// batch.
		/// </summary>
		public void Init(IBattleDataProvider dataProvider)
		{
			InvokeBattleStartedEvent();
			
			_screenLoading =
				_guiManager.TryGet<ScreenLoading>() ??
				_guiManager.ShowScreen<ScreenLoading>();

			_dataCenter.MapModel.Clear();
			_dataCenter.MapView.Reset();
			_dataCenter.LocationView.Dispose();

			_battleEndHandler = EndBattle;

			StartQueue(dataProvider, null);
		}

		/// <summary>
		/// Fills the session fields, then decides from the first identifier that is set (cell,
		/// report, district, then chain or head-hunter params) whether the target is an NPC. NPC
		/// battles switch to the map at once; others first lock the map on the server. A district
		/// battle also takes its map id from the district's pending map, overriding the mapId
		/// argument.
		/// </summary>
		public void Init(string cellId, int battleReportId, int? districtId, int? chainMapCellId, string mapId, bool spendReal, ClanBattleHHParams? clanHhMapIndex = null)
		{
			_cellId = cellId;
			_battleReportId = battleReportId;
			_mapId = mapId;
			_spendReal = spendReal;
			_districtId = districtId;
			_chainMapCellId = chainMapCellId;
			_clanHhBattleParams = clanHhMapIndex;
			_isNpc = false;

			string aggressorClanId = null;
			if (!string.IsNullOrEmpty(_cellId))
			{
				var cell = _dataCenter.GlobalMapModel.GetOpenCell(_cellId);
				if (cell != null)
				{
					_playerId = cell.PlayerId;
					aggressorClanId = cell.PlayerClanId;

					// A cell that carries an NPC map id counts as an NPC target even though it
					// belongs to an open cell.
					if (!string.IsNullOrEmpty(cell.NpcMapId))
						_isNpc = true;
				}
			}
			else if (battleReportId != -1)
			{
				var report = _logic.Data.self.battleReports[battleReportId];
				aggressorClanId = report.aggressorClanId;
			}
			else if (_districtId != null)
			{
				_isNpc = true;
				var district = _logic.Data.self.clanWarFirstPeriod.districts[_districtId.Value];
				_mapId = district.state.pending.currentMap.mapId;
			}
			else if (_chainMapCellId != null || _clanHhBattleParams != null)
			{
				_isNpc = true;
			}

			if (_isNpc)
			{
				StartSwitchingToMap(_cellId, _battleReportId);
			}
			else
			{
				// The lock reply is read in OnInitialBatchComplete; a transport failure goes to
				// OnLockFailed instead.
				IProcessingTask task = _logic.ServerCommands.LockMap(_mapId, aggressorClanId);
				GuiManagerTools.ShowTaskBlockingOverlay(_guiManager, task);
				task.Complete += OnInitialBatchComplete;
				task.Error += OnLockFailed;
			}
		}

		/// <summary>
		/// A failed lock request leaves no way to continue, so the OK button reloads the whole app.
		/// </summary>
		private void OnLockFailed(IProcessingTask task)
		{
			SimpleDialog dialog = _guiManager.ShowDialog<SimpleDialog>(false, true);
			dialog.InitOkDialog("error_title", "noService", "ok_button", false);
			dialog.OnOkCallback += () => GameStateManager.ReloadApp("noService");
		}

		/// <summary>
		/// Scans the reply's services for the first entry of type lockMap. Status "ready" starts
		/// the switch; any other status becomes the error text id, with an optional link that turns
		/// the dialog into an update prompt. A missing, malformed or lockMap-free reply shows
		/// noService.
		/// </summary>
		private void OnInitialBatchComplete(IProcessingTask task)
		{
			if (task.Response == null || !task.Response.ContainsKey("services"))
			{
				ShowErrorMessage("noService");
				return;
			}

			Dictionary<string, object>[] services = task.Response["services"] as Dictionary<string, object>[];
			if (services == null)
			{
				ShowErrorMessage("noService");
				return;
			}

			foreach (Dictionary<string, object> service in services)
			{
				string type = (string) service["type"];
				if (type == "lockMap")
				{
					var data = (Dictionary<string, object>) service["data"];

					var status = (string) data["status"];
					if (status == "ready")
					{
						StartSwitchingToMap(_cellId, _battleReportId);
					}
					else
					{
						string link = data.ContainsKey("link") ? (string) data["link"] : string.Empty;
						ShowErrorMessage(status, link);
					}
					return;
				}
			}

			ShowErrorMessage("noService");
		}

		/// <summary>
		/// Cancels the battle and shows a localized error dialog; with a non-empty link it becomes
		/// a yes/no dialog whose yes button opens that link.
		/// </summary>
		protected SimpleDialog ShowErrorMessage(string errorId, string link = "")
		{
			if (BattleCanceled != null)
				BattleCanceled();

			Tracer.Log("Lock error : " + errorId, TagType.NETWORK);

			var dialog = _guiManager.ShowDialog<SimpleDialog>(visibleMap: true);
			if (string.IsNullOrEmpty(link))
			{
				dialog.InitOkDialog(
					Locale.TryGet("lockErrorCaption"),
					Locale.TryGet(errorId),
					Locale.TryGet("ok_button"),
					false);
			}
			else
			{
				dialog.InitYesNoDialog(
					Locale.TryGet("lockErrorCaption"),
					Locale.TryGet(errorId),
					Locale.TryGet("update_game_button"),
					Locale.TryGet("cancel_button"));
				dialog.OnYesCallback += () => Application.OpenURL(link);
			}

			return dialog;
		}

		protected void InvokeBattleStartedEvent()
		{
			if (BattleStarted != null)
				BattleStarted();
		}

		/// <summary>
		/// Closes every screen that could sit on top of the battle and shows a fresh loading
		/// screen. It holds batch auto-sending off until the battle ends and routes the battle end
		/// to SendEndBattleBatch.
		/// </summary>
		protected void BeforeSwitchingToMap()
		{
			InvokeBattleStartedEvent();

			_guiManager.TryGet<ScreenLocal>(screen => screen.Close());
			_guiManager.TryGet<ScreenGlobal>(screen => screen.Close());
			_guiManager.TryGet<ScreenMain>(screen => screen.Close());
			_guiManager.TryGet<ScreenMine>(screen => screen.Close());
			_guiManager.TryGet<IScreenPreview>(screen => screen.Close());
			_guiManager.TryGet<ScreenReplay>(screen => screen.Close());
			_guiManager.TryGet<ScreenWar>(screen => screen.Close());
			_guiManager.TryGet<ScreenNpcChain>(screen => screen.Close());

			_screenLoading = _guiManager.ShowScreen<ScreenLoading>();
			// Released in OnBattleEnded or in Uninit, whichever comes first.
			_batchAutoSendDisableToken = _logic.DisableBatchAutoSending();
			_dataCenter.MapModel.Clear();
			_dataCenter.MapView.Reset();
			_dataCenter.LocationView.Dispose();
			_battleEndHandler = SendEndBattleBatch;
		}

		/// <summary>
		/// The switch task is both the queue's data provider and its first task, so every later
		/// task reads the data it fetched. Its Defs and InitState are kept for SaveReplay.
		/// </summary>
		protected void StartSwitchingToMap(string cellId, int battleReportId)
		{
			BeforeSwitchingToMap();
			var task = new SwitchToBattleTask(_dataCenter, _logic, _mapId, cellId, battleReportId, _districtId, _chainMapCellId, _spendReal, _clanHhBattleParams);
			task.Complete +=
				translatorTask =>
				{
					var switchTask = translatorTask as SwitchToBattleTask;
					_defs = switchTask.Defs;
					_initState = switchTask.InitState;
				};

			StartQueue(task, new ILoadingTask[] {task});
		}

		/// <summary>
		/// Builds and starts a one-by-one queue; tasks built with earlier tasks as arguments depend
		/// on their output, so the add order must stay as it is. Optional initial tasks run first.
		/// OnQueueComplete or OnQueueError follows.
		/// </summary>
		protected void StartQueue(IBattleDataProvider dataProvider, IEnumerable<ILoadingTask> initialTasks)
		{
			ResourceStorage.Instance.ClearCounters();

			_queue = new LoadingQueue(1, TaskQueueMode.Sequential, QueueType.WaitsForUpdate);
			if (initialTasks != null)
				foreach (ILoadingTask task in initialTasks)
					_queue.Add(task);

			var extractPreloadDataTask = new ExtractPreloadDataTask(dataProvider);
			_queue.Add(extractPreloadDataTask);

			var loadUnitPrefabsTask = new LoadUnitPrefabsTask(dataProvider, extractPreloadDataTask);
			_queue.Add(loadUnitPrefabsTask);

			var loadMapItemPrefabsTask = new LoadMapItemPrefabsTask(dataProvider);
			_queue.Add(loadMapItemPrefabsTask);

			var effectManagerTask = new InitBattleEffectManagerTask(_logic, dataProvider, extractPreloadDataTask, loadUnitPrefabsTask, loadMapItemPrefabsTask, _logic.Defs, null);
			_queue.Add(effectManagerTask);

			_loadLocationTask = new LoadLocationTask(dataProvider);
			_queue.Add(_loadLocationTask);
			// Global ticks are paused from the moment the location is loaded; the token is
			// released in EndBattle, OnBatchComplete or Uninit.
			_loadLocationTask.Complete += _ => _globalTicksPauseToken = _logic.GlobalTicks.Pause();

			_initBattleTask = new InitBattleTask(_logic, dataProvider, loadMapItemPrefabsTask, effectManagerTask, null);
			_queue.Add(_initBattleTask);

			var loadAudioTask = new LoadAudioTask(EvtedorAudioBundleLoader.Bundle.AudioBattle);
			_queue.Add(loadAudioTask);

			// Lets the loading screen show the queue's progress.
			_screenLoading.SetProgressProvider(_queue, true);
			_queue.Complete += OnQueueComplete;
			_queue.Error += OnQueueError;

			_queue.Start();
		}

		public float GetCurrentSpeed()
		{
			return _timeManager.GetCurrentSpeed();
		}

		public void ChangeSpeed()
		{
			_timeManager.ChangeSpeed();
		}

		/// <summary>
		/// Forwards application pause and resume, with sleep duration, to the visualizer; the
		/// object is destroyed in Uninit.
		/// </summary>
		protected void CreatePauseProvider()
		{
			var go = new GameObject("BattlePauseProvider");
			_pauseProvider = go.AddComponent<ApplicationPauseProvider>();
			_pauseProvider.Paused += OnApplicationPaused;
		}

		/// <summary>
		/// Reads the finished tasks' outputs, so it must run only after the queue completes.
		/// Clearing _queue keeps Uninit from stopping a queue that is already done.
		/// </summary>
		protected void HandleTasks()
		{
			_queue = null;

			_battleVisualizer = _initBattleTask.BattleVisualizer;
			_battleTool = _initBattleTask.BattleTool;
			// Restarts the battle clock from now at zero so loading time is not fed into the first
			// Update.
			_battleSyncTime = Environment.TickCount;
			_lastSyncTyme = 0;
			UpdateProvider.Instance.SubscribeUpdate(Update, false);

			_battleVisualizer.BattleEnded += OnBattleEnded;

			// The level reports its events to the battle tool; Uninit detaches this listener.
			_level = _loadLocationTask.LevelEventHandler;
			_level.SetListener(_battleTool);
			_loadLocationTask.LevelData.Initialize();

			// Needs _battleVisualizer, so it must follow the assignment above.
			UpdateLockedArea();

			_location = _loadLocationTask.Location;
		}

		protected virtual void InitBattleScreen()
		{
			_battleScreen = _guiManager.ShowPersistent<ScreenBattle>(true);
			_battleScreen.Init(_battleTool, _timeManager, _cellId, _battleReportId, _chainMapCellId ?? -1);
		}

		/// <summary>
		/// Order matters: tasks are handled before the screen needs the battle tool, and the start
		/// event is sent after State has its squads.
		/// </summary>
		protected virtual void OnQueueComplete(ILoadingTask task)
		{
			HandleTasks();

			CreatePauseProvider();

			InitBattleScreen();

			_guiManager.Close(_screenLoading);
			_screenLoading = null;

			if (SwitchBattleComplete != null)
				SwitchBattleComplete(_battleVisualizer);
			SwitchBattleComplete = null;

			SendBattleStartEvent();

			MusicSystem.Instance.PlayMusic(AudioLibrary.Music_battle);

			LocationChangeEvent.ResetFpsMeter();
		}

		/// <summary>
		/// Moves the level's lockedArea slot to the visualizer's locked area position, if the level
		/// has both.
		/// </summary>
		private void UpdateLockedArea()
		{
			if (_loadLocationTask.LevelData != null)
			{
				Transform lockedArea = _loadLocationTask.LevelData.GetSlotPosition("lockedArea");
				if (lockedArea != null)
				{
					lockedArea.position = _battleVisualizer.LockedAreaPosition;
				}
			}
		}

		/// <summary>
		/// Fills battle-wide statistics, following the same identifier order as Init. When no
		/// identifier is set it returns before mana and base defense are filled. Levels are stored
		/// from zero and reported from one, so a cell of level 4 gives BaseLevel 5.
		/// </summary>
		private void FillBattleData(BattleEventBase evt)
		{
			if (_logic == null)
				return;

			evt.IsNpc = _isNpc;
		    if (_logic.Clan != null)
		    {
		        evt.MinClanLevel = _logic.Clan.minLevel;
		        evt.MinClanRating = _logic.Clan.minRating;
		    }

			if (_battleReportId >= 0)
			{
				evt.AttemptNum = 0;
				evt.BaseLevel = _logic.Queries.GetLevel(_logic.Data.owner.player.exp ?? 0);
				evt.ObjectType = "battleReport";
				evt.DefenceUserId = _logic.Data.self.battleReports[_battleReportId].aggressorId;
			}
			else if (_cellId != null)
			{
				GlobalMapCell cell = _logic.Data.self.globalMap.openCells[_cellId];
				var mCell = cell as MineMapCell;
				bool isMine = mCell != null;
				if (isMine)
				{
					// For mine cells NPC status comes from the owner: no player id means NPC, and
					// the map id then stands for the defender.
					evt.IsNpc = string.IsNullOrEmpty(_playerId);
					evt.DefenceUserId = evt.IsNpc ? _mapId : _playerId;
					evt.BaseLevel = (mCell.mineLevel ?? 0) + 1;
				}
				else
				{
					evt.DefenceUserId = _isNpc ? _mapId : _playerId;
					evt.BaseLevel = (cell.level ?? 0) + 1;
				}

				var temporaryBuffCell = cell as TemporaryBuffCell;
				if (temporaryBuffCell != null)
				{
					evt.HeroId = temporaryBuffCell.bonusHero;
				}
				evt.AttemptNum = cell.attackAttemptCounter ?? 0;
				evt.ObjectType = _logic.Defs.globalMap.cells[_cellId].type;
			}
			else
			{
				if (_districtId != null)
				{
					evt.BaseLevel = _logic.Defs.npcBases[_mapId].level;
					evt.ObjectType = "clanFirstPeriod";
					evt.DefenceUserId = _mapId;
				}
				else if (_chainMapCellId != null)
				{
					// The chain event comes from the last opened chain event id; without matching
					// chain data only ObjectType and DefenceUserId are filled.
					var cellId = _dataCenter.NpcChainsModel.LastOpenedNpcChainEventId;
					var eventData = !string.IsNullOrEmpty(cellId) && _dataCenter.NpcChainsModel.ChainData.ContainsKey(cellId) ? _dataCenter.NpcChainsModel.ChainData[cellId] : null;
					evt.ObjectType = "npcChain";
					evt.DefenceUserId = _chainMapCellId.ToString();
					if(null!=eventData)
                    {
						if (_chainMapCellId != null)
                        {
							var currentStage = _logic.Queries.NpcChain.GetCurrentStage(cellId);
							var npcId = _logic.Defs.npcChains.chains[currentStage.chain][_chainMapCellId.Value].npc;
                            if (_logic.Defs.npcBases.ContainsKey(npcId.mapId))
                            {
                                evt.BaseLevel = _logic.Defs.npcBases[npcId.mapId].level;
                            }
                        }
						var stage = _logic.Queries.NpcChain.GetCurrentStage(eventData.eventDefId);
						evt.DefId = stage.chain;
						evt.Difficulty = eventData.difficulty;
						evt.Stage = _logic.Queries.NpcChain.GetCurrentStageIndex(eventData.eventDefId).ToString();
						// Joins the chain set id ("none" when absent), the event type and the
						// event def id with underscores, e.g. set s, type t, def d give "s_t_d".
						evt.QuestId = $"{_logic.Defs.npcChains.events[eventData.eventDefId].chainsSetId ?? "none"}_{_dataCenter.NpcChainsModel.GetEvenTypeForStat(eventData.eventDefId)}_{eventData.eventDefId}";
						evt.UserScore = _logic.Data.self.npcChainScores[cellId].points;
						evt.WinsCount = _dataCenter.NpcChainsModel.GetActiveStreak(cellId);
					}
				}
				else if (_clanHhBattleParams != null)
                {
						evt.ObjectType = "HeadHunterBase";
						evt.BaseLevel = _clanHhBattleParams.Value.Level;
						evt.DefenceUserId = _clanHhBattleParams.Value.MapId;
						evt.UserScore = _clanHhBattleParams.Value.Points;
				}
                else
                {
					return;
                }
			}

			if (State.instance != null)
			{
				evt.ManaAmt = State.instance.getEnergy();
			}

			// Sums each map item's defense power at its current level; items without a value add
			// 0.
			foreach (KeyValuePair<int, MapItem> item in _logic.Data.map.items)
			{
				evt.BaseDefenseValue += _logic.Defs.mapItems[item.Value.defId].GetLevelDef(item.Value.level).defensePower ?? 0;
			}
		}

		/// <summary>
		/// Writes squad indices 0 to 3 into the Squad1 to Squad4 fields; higher indices fill
		/// nothing. Levels are reported one higher than stored. Heroes that are missing or at zero
		/// health are skipped. CohortName is set only if some hero has a set bonus, e.g. two squads
		/// where only the first hero has bonus a at stored rank 1 give "a_2/".
		/// </summary>
		protected void FillSquadsData(BattleEventBase evt, Array squads, bool skipUndeployedSquads)
		{
			bool addWarHeroBoost = false;
			var bonusIdBuilder = new StringBuilder();

			for (var i = 0; i < squads.length; i++)
			{
				var squad = (Squad) squads[i];
				if (skipUndeployedSquads && !squad.deployed)
					continue;

				string unitId = squad.unitsDef.defId;
				int unitCount = squad.unitsCount;
				int unitLevel = squad.unitsLevel + 1;

				switch (i)
				{
					case 0:
						evt.Squad1UnitId = unitId;
						evt.Squad1UnitAmt = unitCount;
						evt.Squad1ArmyUpgrade = unitLevel;
						break;
					case 1:
						evt.Squad2UnitId = unitId;
						evt.Squad2UnitAmt = unitCount;
						evt.Squad2ArmyUpgrade = unitLevel;
						break;
					case 2:
						evt.Squad3UnitId = unitId;
						evt.Squad3UnitAmt = unitCount;
						evt.Squad3ArmyUpgrade = unitLevel;
						break;
					case 3:
						evt.Squad4UnitId = unitId;
						evt.Squad4UnitAmt = unitCount;
						evt.Squad4ArmyUpgrade = unitLevel;
						break;
				}

				// Unit fields are already filled, so a squad without a living hero still reports
				// its units.
				if (squad.hero == null || squad.hero.health <= 0)
					continue;

				string heroId = squad.hero.def;
				int heroLevel = squad.hero.level + 1;
				int heroRank = squad.hero.fusion;

				bool hasBonus = false;
				switch (i)
				{
					case 0:
						evt.Squad1HeroId = heroId;
						evt.Squad1HeroLevel = heroLevel;
						evt.Squad1HeroRank = heroRank;
						evt.Squad1HeroAbilities = StringifyHeroAbilities(squad.hero.heroId);
						bonusIdBuilder.Append(GetHeroBonusData(squad.hero.heroId, out hasBonus));
						break;
					case 1:
						evt.Squad2HeroId = heroId;
						evt.Squad2HeroLevel = heroLevel;
						evt.Squad2HeroRank = heroRank;
						evt.Squad2HeroAbilities = StringifyHeroAbilities(squad.hero.heroId);
						bonusIdBuilder.Append(GetHeroBonusData(squad.hero.heroId, out hasBonus));
						break;
					case 2:
						evt.Squad3HeroId = heroId;
						evt.Squad3HeroLevel = heroLevel;
						evt.Squad3HeroRank = heroRank;
						evt.Squad3HeroAbilities = StringifyHeroAbilities(squad.hero.heroId);
						bonusIdBuilder.Append(GetHeroBonusData(squad.hero.heroId, out hasBonus));
						break;
					case 3:
						evt.Squad4HeroId = heroId;
						evt.Squad4HeroLevel = heroLevel;
						evt.Squad4HeroRank = heroRank;
						evt.Squad4HeroAbilities = StringifyHeroAbilities(squad.hero.heroId);
						bonusIdBuilder.Append(GetHeroBonusData(squad.hero.heroId, out hasBonus));
						break;
				}
				addWarHeroBoost = addWarHeroBoost || hasBonus;

				// The separator depends on position, not on whether a bonus was added, so heroes
				// without a bonus leave empty slots between separators.
				if (i < squads.length - 1)
					bonusIdBuilder.Append("/");	
			}

			if (addWarHeroBoost)
				evt.CohortName = bonusIdBuilder.ToString();

		}

		/// <summary>
		/// The hero id string is the numeric key into the player's heroes. Only the first set bonus
		/// counts, reported as id and rank plus one, e.g. bonus b at rank 2 gives "b_3".
		/// </summary>
		private string GetHeroBonusData(string id, out bool hasBonus)
		{
			int heroRefId;
			if (!int.TryParse(id, out heroRefId) || !_logic.Data.self.heroes.ContainsKey(heroRefId))
			{
				hasBonus = false;
				return null;
			}

			HeroAbilityBonusData[] bonuses = _logic.Queries.GetHeroAbilitySetBonuses(heroRefId);
			if (bonuses.Length == 0)
			{
				hasBonus = false;
				return null;
			}

			hasBonus = true;
			return $"{bonuses[0].id}_{bonuses[0].rank + 1}";
		}

		/// <summary>
		/// Lists the hero's filled ability slots as id_level with levels plus one, joined by "/",
		/// e.g. abilities a at 0 and c at 2 give "a_1/c_3". Returns null for an unknown hero or no
		/// slots, and an empty string when every slot is empty.
		/// </summary>
		private string StringifyHeroAbilities(string id)
		{
			int heroRefId;
			if (!int.TryParse(id, out heroRefId) || !_logic.Data.self.heroes.ContainsKey(heroRefId))
			{
				return null;
			}

			Hero hero = _logic.Data.self.heroes[heroRefId];
			if (hero.abilitySlots == null)
			{
				return null;
			}

			var sb = new StringBuilder();
			var abilities = hero.abilitySlots.Values.ToList();
			bool firstAbilityAdded = false;
			foreach (SlotAbilityItem slotAbilityItem in abilities)
			{
				if (slotAbilityItem.ability == null)
					continue;

				// A null format argument prints as nothing, so the first ability has no leading
				// separator.
				sb.AppendFormat("{0}{1}_{2}", firstAbilityAdded ? "/" : null, slotAbilityItem.ability.id, slotAbilityItem.ability.level + 1);
				firstAbilityAdded = true;
			}
			return sb.ToString();
		}

		private void OnQueueError(ILoadingTask task)
		{
			if (Error != null)
			{
				var args = new BattleManagerErrorArgs(task.ErrorMsg);
				Error.Invoke(args);
			}
		}

		#endregion

		#region Battle end

		/// <summary>
		/// Clears End, Error and BattleCanceled first, then releases each resource on its own null
		/// check so teardown also works after a partial or failed start.
		/// </summary>
		public void Uninit()
		{
			End = null;
			Error = null;
			BattleCanceled = null;
			_endBattleResult = null;

			if (_batchAutoSendDisableToken != null)
			{
				_batchAutoSendDisableToken.Dispose();
				_batchAutoSendDisableToken = null;
			}

			if (_queue != null)
				_queue.StopImmediately();

			if (_globalTicksPauseToken != null)
			{
				_globalTicksPauseToken.Dispose();
				_globalTicksPauseToken = null;
			}

			if (_endBattleBatch != null)
				_endBattleBatch.Stop();

			if (_guiManager != null && _battleScreen != null)
			{
				_guiManager.Close(_battleScreen);
			}

            // Stops Update from calling State.instance after the state is finished below.
            UpdateProvider.Instance.UnSubscribeUpdate(Update);

			if (State.instance != null)
				State.instance.done();
			_processResult = null;

			if (_level != null)
				_level.SetListener(null);

			if (_location != null)
			{
				UnityEngine.Object.Destroy(_location);
				_location = null;
			}
			
			if (_pauseProvider != null)
			{
				_pauseProvider.Paused -= OnApplicationPaused;
				UnityEngine.Object.Destroy(_pauseProvider.gameObject);
				_pauseProvider = null;
			}

			if (_battleVisualizer != null)
			{
				_battleVisualizer.BattleEnded -= OnBattleEnded;
				_battleVisualizer.Uninit();
				_battleVisualizer = null;
			}

			if (_timeManager != null)
			{
				_timeManager.Uninit();
			}

		    // Destroys the battle parent object.
		    GameObjectManager.Instance.DestroyParent(GoType.Battle);
		}

		/// <summary>
		/// Stops the speed control and releases the auto-send block before the end handler runs.
		/// </summary>
		private void OnBattleEnded()
		{
			if (_timeManager != null)
			{
				_timeManager.Uninit();
			}

			if (_batchAutoSendDisableToken != null)
			{
				_batchAutoSendDisableToken.Dispose();
				_batchAutoSendDisableToken = null;
			}

			if (_battleEndHandler != null)
				_battleEndHandler();
		}

		/// <summary>
		/// Ending for the data-provider path: no batch is sent. It resumes global ticks, drops the
		/// mission listeners and raises End. It disposes the ticks token without a null check, so
		/// the location task must have completed.
		/// </summary>
		private void EndBattle()
		{
			_globalTicksPauseToken.Dispose();
			_globalTicksPauseToken = null;
			_dataCenter.Missions.MissionProgress -= OnMissionProgress;
			_dataCenter.Missions.MissionComplete -= OnMissionProgress;
			_dataCenter.Missions.QuestComplete -= OnMissionProgress;

			if (End != null)
				End();
		}

		/// <summary>
		/// Reads the recorded battle actions first so SaveReplay can include them if the batch
		/// fails. The batch is sent only in the BattleEnd callback, once the reward is known.
		/// </summary>
		protected void SendEndBattleBatch()
		{
			_actions = (Array) Unserializer.run(_logic.Queries.GetDebugBattleActions());

			_logic.Commands.BattleEnd(State.instance.time, reward =>
			{
				_endBattleResult = reward;
				_endBattleBatch = _logic.SendBatch();
				_endBattleBatch.Complete += OnBatchComplete;
				_endBattleBatch.Error += OnBatchError;
			});
		}

		/// <summary>
		/// Detaches both batch handlers so neither can fire again, resumes global ticks, then shows
		/// the results.
		/// </summary>
		private void OnBatchComplete(IProcessingTask sendBatchTask)
		{
			_endBattleBatch.Complete -= OnBatchComplete;
			_endBattleBatch.Error -= OnBatchError;

			_globalTicksPauseToken.Dispose();
			_globalTicksPauseToken = null;

			ShowBattleEndDialog();
		}

		/// <summary>
		/// Takes the result from the battle state, replaces the battle screen with the end dialog
		/// and sends the won or lost event. End is raised only when the player presses OK.
		/// </summary>
		private void ShowBattleEndDialog()
		{
			_processResult = State.instance.getResult();

			_guiManager.Close(_battleScreen);
			_battleScreen = null;
			var endDialog = _guiManager.ShowDialog<BattleEndDialog>(true);

			InitBattleEndDialog(endDialog, _processResult);

			endDialog.OnOkCallback +=
				() =>
				{
					_dataCenter.Missions.MissionProgress -= OnMissionProgress;
					_dataCenter.Missions.MissionComplete -= OnMissionProgress;
					_dataCenter.Missions.QuestComplete -= OnMissionProgress;

					if (End != null)
						End();
				};

			if (_processResult.victory)
			{
				SendBattleWonEvent();
			}
			else
			{
				SendBattleLostEvent();
			}
		}

		#endregion

		#region Statistic

		/// <summary>
		/// Counts every squad, deployed or not, since nothing is deployed yet at battle start.
		/// </summary>
		protected virtual void SendBattleStartEvent()
		{
			Array squads = State.instance.squads;

			var evt = StatisticSystem.CreateEvent<BattleStartEvent>(false);
			FillBattleData(evt);
			FillSquadsData(evt, squads, false);

			StatisticSystem.SendEvent(evt);
		}

		/// <summary>
		/// Copies reward amounts from the end result when present. Stone and iron count only if the
		/// player has a positive limit for that resource. DestroyProgress is healthPct divided by
		/// 100.
		/// </summary>
		protected virtual void SendBattleWonEvent()
		{
			Array squads = State.instance.squads;

			var evt = StatisticSystem.CreateEvent<BattleWonEvent>(false);
			if (_endBattleResult != null)
			{
				if (_endBattleResult.resources != null)
				{
					if (_endBattleResult.resources.ContainsKey("bucks"))
						evt.BucksAmtReward = _endBattleResult.resources["bucks"];
					if (_endBattleResult.resources.ContainsKey("wood"))
						evt.WoodAmtReward = _endBattleResult.resources["wood"];
					if (_endBattleResult.resources.ContainsKey("product"))
						evt.ProductAmtReward = _endBattleResult.resources["product"];
					if (_endBattleResult.resources.ContainsKey("stone") && _logic.Data.self.resourceLimits.ContainsKey("stone") && _logic.Data.self.resourceLimits["stone"] > 0)
						evt.StoneAmtReward = _endBattleResult.resources["stone"];
					if (_endBattleResult.resources.ContainsKey("iron") && _logic.Data.self.resourceLimits.ContainsKey("iron") && _logic.Data.self.resourceLimits["iron"] > 0)
						evt.IronAmtReward = _endBattleResult.resources["iron"];
				}

				evt.RatingAmt = _endBattleResult.rating;

				if (_endBattleResult.healthPct != null)
					evt.DestroyProgress = (float) (_endBattleResult.healthPct / 100 ?? 0);
			}
			evt.IfChestDrop = false;
			FillBattleData(evt);
			FillSkillData(evt);
			// Unlike the start event, undeployed squads are skipped here.
			FillSquadsData(evt, squads, true);
			StatisticSystem.SendEvent(evt);
		}

		protected virtual void SendBattleLostEvent()
		{
			Array squads = State.instance.squads;

			var evt = StatisticSystem.CreateEvent<BattleLoseEvent>(false);
			FillBattleData(evt);
			FillSkillData(evt);
			FillSquadsData(evt, squads, true);
			StatisticSystem.SendEvent(evt);
		}

		/// <summary>
		/// Use counts come from the battle tool and levels from the player's action data. "flare"
		/// and "touch" fill the all-target and one-target flare counts.
		/// </summary>
		protected void FillSkillData(IBattleSkillData evt)
		{
			if (evt == null)
				return;

			if (_battleTool == null)
				return;

			evt.ArtilleryAmt = _battleTool.GetActionUseCount("artillery");
			evt.EnrageAmt = _battleTool.GetActionUseCount("enrage");
			evt.FlareAmtAll = _battleTool.GetActionUseCount("flare");
			evt.FlareAmtOne = _battleTool.GetActionUseCount("touch");
			evt.FreezeAmt = _battleTool.GetActionUseCount("freeze");
			evt.MedkitAmt = _battleTool.GetActionUseCount("medkit");
			evt.NapalmAmt = _battleTool.GetActionUseCount("napalm");
			evt.ParatroopersAmt = _battleTool.GetActionUseCount("paratroops");
			evt.SmokeAmt = _battleTool.GetActionUseCount("smoke");

			evt.ArtilleryLevel = GetActionLevel("artillery");
			evt.EnrageLevel = GetActionLevel("enrage");
			evt.FlareLevel = GetActionLevel("flare");
			evt.FreezeLevel = GetActionLevel("freeze");
			evt.MedkitLevel = GetActionLevel("medkit");
			evt.NapalmLevel = GetActionLevel("napalm");
			evt.ParatrooperLevel = GetActionLevel("paratroops");
			evt.SmokeLevel = GetActionLevel("smoke");
		}

		/// <summary>
		/// Returns the stored level plus one, or 0 if the player lacks the action; stored level 2
		/// gives 3.
		/// </summary>
		public int GetActionLevel(string action)
		{
			return _logic.Data.self.actions.ContainsKey(action) ? _logic.Data.self.actions[action].level + 1 : 0;
		}

		/// <summary>
		/// Marks each squad key whose losses include a hero; squads without a hero loss are left
		/// out rather than set to false.
		/// </summary>
		protected Dictionary<int, bool> GetHeroLosses(ProcessResult result)
		{
			var heroLosses = new Dictionary<int, bool>();

			if (result.squads != null)
			{
				var heroKeyIterator = (IntMapKeyIterator) result.squads.keys();
				while (heroKeyIterator.hasNext())
				{
					int key = heroKeyIterator.next();
					SquadLosses losses = result.squads.get(key).losses;
					if (losses.hero != null)
					{
						heroLosses[key] = true;
					}
				}
			}

			return heroLosses;
		}

		/// <summary>
		/// Maps each squad key in the result to its unit losses.
		/// </summary>
		protected Dictionary<int, int> GetLosses(ProcessResult result)
		{
			var losses = new Dictionary<int, int>();

			if (result.squads != null)
			{
				var keyIterator = (IntMapKeyIterator) result.squads.keys();
				while (keyIterator.hasNext())
				{
					int key = keyIterator.next();
					SquadLosses resultLosses = result.squads.get(key).losses;
					losses[key] = resultLosses.units;
				}
			}

			return losses;
		}

		/// <summary>
		/// canRevolt is false only for a report battle without a cell. A victory counts as revenge
		/// when the cell's TakeCount is 1. A defeat shows the chain slot's squads for chain battles
		/// and the player's squads otherwise.
		/// </summary>
		protected virtual void InitBattleEndDialog(BattleEndDialog dialog, ProcessResult result)
		{
			Dictionary<int, int> losses = GetLosses(result);
			Dictionary<int, bool> heroLosses = GetHeroLosses(result);

			var canRevolt = !string.IsNullOrEmpty(_cellId) || _battleReportId == -1;

			if (result.victory)
			{
				GlobalMapItem cell = null;
				if (!string.IsNullOrEmpty(_cellId))
					cell = _dataCenter.GlobalMapModel.GetOpenCell(_cellId);
				bool isRevenge = cell != null && cell.TakeCount == 1;
				dialog.InitVictory(losses, heroLosses, _endBattleResult, isRevenge, cell is MineMapItem, canRevolt, _isNpc, _chainMapCellId, _logic.Data.self.player.name, _progresssedMissions);
			}
			else
			{
				dialog.InitDefeat(losses, heroLosses, _chainMapCellId != null ? _dataCenter.NpcChainsModel.GetLastOpenedNpcChainSlotSquadModel().Squads : _dataCenter.SquadsModel.Squads, canRevolt, true);
			}
		}

		/// <summary>
		/// Serializes the state version and then an object holding defs, initial state and recorded
		/// actions. It overwrites Replay/replay_hx.txt under the persistent data path and returns
		/// the same text.
		/// </summary>
		private string SaveReplay()
		{
			var dyn = new DynamicObject();
			Reflect.setField(dyn, "defs", _defs);
			Reflect.setField(dyn, "state", _initState);
			Reflect.setField(dyn, "batch", _actions);

			var ser = new Serializer();
			ser.serialize(State.VERSION);
			ser.serialize(dyn);

			string serializedReplay = ser.toString();

			string dirName = Application.persistentDataPath + "/Replay";
			var dir = new DirectoryInfo(dirName);
			if (!dir.Exists)
				dir.Create();
			File.WriteAllText(dirName + "/replay_hx.txt", serializedReplay);
			return serializedReplay;

		}

		/// <summary>
		/// Detaches both handlers, saves and logs a replay of the failed battle, and raises Error
		/// with no message.
		/// </summary>
		private void OnBatchError(IProcessingTask sendBatchTask)
		{

			_endBattleBatch.Complete -= OnBatchComplete;
			_endBattleBatch.Error -= OnBatchError;

			string replay = SaveReplay();

			Tracer.LogError("BATTLE REPLAY!\n" + replay, TagType.NETWORK);

			if (Error != null)
				Error(new BattleManagerErrorArgs(null));
		}

		#endregion


		/// <summary>
		/// Adds wall-clock time since the previous frame, scaled by Time.timeScale, to the battle
		/// clock; 20 ms at timeScale 2 adds 40. The cast truncates each frame's share.
		/// </summary>
		private void Update()
		{
			int time = Environment.TickCount - _battleSyncTime;
			_battleSyncTime = Environment.TickCount;
			_lastSyncTyme = _lastSyncTyme + (int) (time * Time.timeScale);

			State.instance.update(_lastSyncTyme);
		}

		private void OnApplicationPaused(bool pause, int sleepDuration)
		{
			_battleVisualizer.Pause(pause, sleepDuration);
		}

		/// <summary>
		/// Logs attacker health for each of four squads. It removes duplicate and null units,
		/// groups them by squad id, and sums current health divided by 100. It compares this with
		/// the hero's max plus the largest unit max times the unit count, e.g. 135 of 120 + 50 × 3
		/// = 270 logs 50%.
		/// </summary>
		public void LogAttackerSquadsHealth()
		{
			var squadMaxHp = new int[4];
			var squadHeroHp = new int[4];
			var squadsDmg = new int[4];
			var afterDeath = new List<Unit>();
			var squadUnits = new List<Unit>[4];

			foreach (var unit in State.instance.attackers.units)
			{
				if (unit == null || afterDeath.IndexOf(unit) > -1)
					continue;

				afterDeath.Add(unit);
			}

			for (int i = 0; i < 4; i++)
			{
				squadUnits[i] = afterDeath.Where(unit => unit.squad != null && unit.squad.id == i).ToList();
			}


			int dmgSumm = 0;
			int hpSumm = 0;

			for (var i = 0; i < 4; i++)
			{
				var squad = (Squad) State.instance.squads[i];
				if (squad == null)
					continue;

				// Starts from the unit def's health at the squad's level; the loop raises it if a
				// unit's stats show more.
				squadMaxHp[i] = _logic.Defs.units[squad.unitsDef.defId].levels[squad.unitsLevel].health;

				foreach (Unit el in squadUnits[i])
				{
					Tracer.Log("[Squad] count " + el.squad.id + " " + el.stats.def.defId + " " + el.health/100 + " / " + el.stats.health/100, TagType.NETWORK);
					squadsDmg[i] += el.health/100;

					if (el.def.isHero)
					{
						squadHeroHp[el.squad.id] = el.stats.health/100;
						Tracer.Log("[Squad] " + el.squad.id + ", Hero " + el.stats.def.defId + " max hp " + el.stats.health/100, TagType.NETWORK);
					}
					else
					{
						if (el.stats.health/100 > squadMaxHp[el.squad.id])
						{
							squadMaxHp[el.squad.id] = el.stats.health/100;
							Tracer.Log("[Squad] " + el.squad.id + ", Unit " + el.stats.def.defId + " max hp " + el.stats.health/100, TagType.NETWORK);
						}
					}
				}

				int unitsMaxHp = squadMaxHp[i]*squad.unitsCount;
				int squadHeroMaxHp = squadHeroHp[i] + unitsMaxHp;

				dmgSumm += squadsDmg[i];
				hpSumm += squadHeroMaxHp;

				// A squad with no known max health would divide by zero, so it is left out of the
				// log.
				if (squadHeroMaxHp == 0)
					continue;
				Tracer.Log("Squad " + i + ": " + squad.unitsCount + " units, " + squadsDmg[i] + "/" + squadHeroMaxHp + " " + 100*squadsDmg[i]/squadHeroMaxHp + "%", TagType.NETWORK);
			}

			// Same guard for the total line.
			if (hpSumm == 0)
				return;

			Tracer.Log("[Squad] total: " + dmgSumm + "/" + hpSumm + " " + 100*dmgSumm/hpSumm + "%", TagType.NETWORK);
		}
	}
}
