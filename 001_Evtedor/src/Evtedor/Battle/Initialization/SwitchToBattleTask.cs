/*
 * Starts a battle in two stages: it runs the logic's Switch task, and once that completes it
 * queues the commands that prepare and start one kind of battle, then reports through Complete or
 * Error. The kind is picked by which argument is set, checked in this order: cell id, district id,
 * chain map cell id, headhunting parameters, and otherwise the battle report id. While the queue
 * runs, any CommandFailed from the logic turns into Error. On success the current battle's defs
 * and state are unserialized into Defs and InitState.
 */
using System;
using Elravan.Common;
using Elravan.Server;
using Evtedor.Initialization;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.GlobalMap;
using Evtedor.Common;
using Elravan.SharedLogic;

namespace Evtedor.Battle.Initialization
{
	public class SwitchToBattleTask : ILoadingTask, IBattleDataProvider
	{
		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }

		public int Weight
		{
			get { return 10; }
		}

		public float Progress
		{
			get { return -1; }
		}

		public string LoadingText
		{
			get { return null; }
		}

		public bool SendLoadingEvent { get; private set; }
		/// <summary>
		/// Set only when the cell start check fails on an informers base cell; otherwise it stays
		/// null.
		/// </summary>
		public string ErrorMsg { get; private set; }

		public string ErrorCode
		{
			get { return "STB"; }
		}

		public evtedor.battle.Defs Defs
		{
			get;
			private set;
		}

		public evtedor.battle.InitState InitState
		{
			get;
			private set;
		}

		private const string InformersBaseUnavailableError = "informers_base_ended";

		private readonly IDataCenter _dataCenter;
		private readonly ISharedLogic _logic;
		private readonly string _mapId;
		private readonly string _cellId;
		private readonly int _battleReportId;
		private readonly int? _districtId;
		private readonly int? _chainMapCellId;
		private IProcessingTask _switch;
		private readonly bool _spendReal;
		private readonly ClanBattleHHParams? _clanHhMapIdex;

		public SwitchToBattleTask(IDataCenter dataCenter, ISharedLogic logic, string mapId, string cellId,
			int battleReportId, int? districtId, int? chainMapCellId, bool spendReal, ClanBattleHHParams? clanHhMapIndex = null)
		{
			_dataCenter = dataCenter;
			_logic = logic;
			_mapId = mapId;
			_cellId = cellId;
			_battleReportId = battleReportId;
			_districtId = districtId;
			_chainMapCellId = chainMapCellId;
			_spendReal = spendReal;
			_clanHhMapIdex = clanHhMapIndex;
		}

		public void Start()
		{
			// The flag passed to Switch is true for district, chain and headhunting battles, and
			// for a cell whose open-cell entry has a non-empty npcMapId. A plain cell or a battle
			// report gives false.
			_switch = _logic.Switch(_mapId, _districtId != null || _chainMapCellId != null || _clanHhMapIdex != null
				|| (_cellId != null &&
				!string.IsNullOrEmpty(_logic.Data.self.globalMap.openCells[_cellId].npcMapId)));
			_switch.Complete += OnSwitchComplete;
			_switch.Error += OnSwitchError;
		}

		public void Stop()
		{
			// Removing this handler first means a Stop during the command stage keeps Error from
			// firing later; when Start never ran, this is the only step taken.
			_logic.CommandFailed -= HandleLogicError;
			if (_switch != null)
			{
				_switch.Complete -= OnSwitchComplete;
				_switch.Error -= OnSwitchError;
				_switch.Stop();
				_switch = null;
			}
		}

		private void OnSwitchComplete(IProcessingTask task)
		{
			_switch.Complete -= OnSwitchComplete;
			_switch.Error -= OnSwitchError;

			var commandQueue = new TaskQueue<ICommonTask>(1, TaskQueueMode.StopOnError);

			// Subscribed before any command is queued, so a failure from any of them reaches
			// HandleLogicError.
			_logic.CommandFailed += HandleLogicError;

			if (_cellId != null)
			{
				var cell = _dataCenter.GlobalMapModel.GetOpenCell(_cellId);

				var queryStatus = _logic.Queries.CanStartCellBattle(_logic.TimeProvider.GetTime(), _cellId, _spendReal);

				if (!queryStatus)
				{
					if (cell is InformersBaseMapItem)
					{
						ErrorMsg = InformersBaseUnavailableError;
					}
					HandleLogicError("query check");
					return;
				}

				// A reward is generated when the cell has none, no resources, an empty resource
				// list or no consumables; it is queued ahead of StartCellBattle.
				if (cell.Reward == null || cell.Reward.resources == null || cell.Reward.resources.Count == 0 ||
					cell.Reward.consumables == null)
				{
					commandQueue.AddCallbackTask(cb => _logic.Commands.SetCellBattleReward(_cellId, cb));
				}
				// Mine cells refresh their mine level; other cells refresh their level only when a
				// player id is set.
				if (cell is MineMapItem)
				{
					commandQueue.AddCallbackTask(cb => _logic.Commands.UpdateMineLevel(_cellId, cb));
				}
				else if (!string.IsNullOrEmpty(cell.PlayerId))
				{
					commandQueue.AddCallbackTask(cb => _logic.Commands.UpdateCellLevel(_cellId, cb));
				}
				commandQueue.AddCallbackTask(cb => _logic.Commands.StartCellBattle(_cellId, _spendReal, cb));
			}
			else if (_districtId != null)
				commandQueue.AddCallbackTask(cb => _logic.Commands.StartClanWarFirstPeriodBattle((int)_districtId, _spendReal, cb));
			else if (_chainMapCellId != null)
				commandQueue.AddCallbackTask(cb => _logic.Commands.StartNpcChainBattle(_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId, _chainMapCellId.ToString(), _spendReal, cb));
			else if (_clanHhMapIdex != null)
                commandQueue.AddCallbackTask(cb => _logic.ServerCommands.StartHeadhuntingBattle(_clanHhMapIdex.Value.MapIndex, _logic.Data.self.userId, cb));
            else
			{
				// The report's reward is set only when the report exists and has none;
				// StartBattleReportBattle is queued either way.
				if ((_logic.Data.self.battleReports.ContainsKey(_battleReportId) && _logic.Data.self.battleReports[_battleReportId].battleReward == null))
			    {
			        commandQueue.AddCallbackTask(cb => _logic.Commands.SetBattleReportBattleReward(_battleReportId, cb));
			    }
                commandQueue.AddCallbackTask(cb => _logic.Commands.StartBattleReportBattle(_battleReportId, _spendReal, cb));
			}

			commandQueue.Complete += _ =>
			{
				Defs = (evtedor.battle.Defs)haxe.Unserializer.run(_logic.Data.self.currentBattle.defs);
				InitState = (evtedor.battle.InitState)haxe.Unserializer.run(_logic.Data.self.currentBattle.state);

				_logic.CommandFailed -= HandleLogicError;

				if (Complete != null)
				{
					Complete(this);
				}
			};

			commandQueue.Start();
		}

		private void HandleLogicError(string error)
		{
			// Unsubscribing first means one subscription raises Error at most once, even if more
			// commands fail.
			_logic.CommandFailed -= HandleLogicError;
			if (Error != null)
			{
				Error(this);
			}
		}

		private void OnSwitchError(IProcessingTask task)
		{
			_switch.Complete -= OnSwitchComplete;
			_switch.Error -= OnSwitchError;

			if (Error != null)
			{
				Error(this);
			}
		}
	}
}
