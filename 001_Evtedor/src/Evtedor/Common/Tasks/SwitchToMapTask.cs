/*
 * Moves the player onto a map for a global-map cell or a battle report as one loading step. Start
 * initializes the map in the data center and asks the shared logic to switch maps, flagging the
 * switch when the cell belongs to an NPC. After a successful switch in read-only mode, it queues
 * commands that fill in a missing battle reward or refresh a mine's or an owned cell's level.
 * Complete is then raised from the queue's completion. A failed switch raises Error directly, and
 * Stop detaches and stops a running switch.
 */
using System;
using Elravan.Common;
using Elravan.Log;
using Elravan.Server;
using Evtedor.SharedLogic;
using Evtedor.Services;
using Evtedor.Services.ModelServices;
using Evtedor.Initialization;
using lanvetor.evtedor.battleReport;
using lanvetor.evtedor.gameData;
using Evtedor.Models;
using Evtedor.Common;
using Evtedor.GlobalMap;
using Evtedor.Views.Common;

namespace Evtedor.Common.Tasks
{
	public class SwitchToMapTask : ILoadingTask
	{
		private readonly IDataCenter _dataCenter;
		private readonly ISharedLogic _logic;
		private readonly string _mapId;
		private readonly string _cellId;
		private readonly string _locationId;
		private readonly int? _battleReportId;
		private readonly bool _readonlyMode;
		private readonly DamageSource _damageSource;
		private IProcessingTask _switch;

		/// <summary>
		/// Only mapId, cellId and locationId are required; by default there is no battle report,
		/// readonlyMode is false and DamageSource.ItemState is used.
		/// </summary>
		public SwitchToMapTask(IDataCenter dataCenter, ISharedLogic logic, string mapId, string cellId, string locationId, int? battleReportId = null, bool readonlyMode = false, DamageSource damageSource = DamageSource.ItemState)
		{
			_dataCenter = dataCenter;
			_logic = logic;
			_readonlyMode = readonlyMode;
			_damageSource = damageSource;
			_mapId = mapId;
			_cellId = cellId;
			_locationId = locationId;
			_battleReportId = battleReportId;
		}
		#region ILoadingTask

		public Action<ILoadingTask> Complete { get; set; }

		public Action<ILoadingTask> Error { get; set; }

		public int Weight
		{
			get { return 1; }
		}

		public float Progress
		{
			get { return -1f; }
		}

		public string LoadingText
		{
			get { return null; }
		}

		public bool SendLoadingEvent { get; private set; }

		public string ErrorMsg { get; private set; }

		public string ErrorCode
		{
			get { return "STM"; }
		}
		#endregion

		/// <summary>
		/// Returns false for a null cell id; otherwise it looks the cell up among the player's open
		/// cells and treats it as an NPC cell when its npcMapId is non-empty.
		/// </summary>
		private bool IsCellNpc(string cellId)
		{
			return cellId != null && !string.IsNullOrEmpty(_logic.Data.self.globalMap.openCells[cellId].npcMapId);
		}

		public void Start()
		{
			// Uses the default stat modifier, unlike the clan war task, and forwards the cell id,
			// which may be null when the map is opened from a battle report.
			_dataCenter.InitializeMap(_locationId, _readonlyMode, _damageSource, MapItemStatModifier.Default, _cellId);
			_switch = _logic.Switch(_mapId, IsCellNpc(_cellId));
			_switch.Complete += OnSwitchComplete;
			_switch.Error += OnSwitchError;
		}

		public void Stop()
		{
			if (_switch == null)
			{
				return;
			}
			_switch.Complete -= OnSwitchComplete;
			_switch.Error -= OnSwitchError;

			_switch.Stop();
			_switch = null;
		}

		private void OnSwitchComplete(IProcessingTask task)
		{
			_switch.Complete -= OnSwitchComplete;
			_switch.Error -= OnSwitchError;

			// Complete is forwarded from this queue's Complete event in every case, including when
			// no command is added to the queue.
			var batchTask = new TaskQueue<ICommonTask>(1);
			if (_readonlyMode)
			{
				if (_cellId != null)
				{
					var cellModel = _dataCenter.GlobalMapModel.GetOpenCell(_cellId);
					// The reward counts as missing if it is null, has no resource list, has an
					// empty resource list or has no consumables list; any of these adds a request
					// to set the cell's battle reward.
					if (cellModel.Reward == null || cellModel.Reward.resources == null || cellModel.Reward.resources.Count == 0 || cellModel.Reward.consumables == null)
						batchTask.AddCallbackTask((onSetBattleRewardCompleted) =>
						{
							_logic.Commands.SetCellBattleReward(_cellId, onSetBattleRewardCompleted);
						});
					if (cellModel is MineMapItem) //When opening a mine we must update its level in order it could be changed while the player is offline
						batchTask.AddCallbackTask((callback) => { _logic.Commands.UpdateMineLevel(_cellId, callback); });
					else if (!string.IsNullOrEmpty(cellModel.PlayerId))
						batchTask.AddCallbackTask((callback) => { _logic.Commands.UpdateCellLevel(_cellId, callback); });
				}
				else if (_battleReportId != null && _logic.Data.self.battleReports[(int) _battleReportId].battleReward == null)
				{
					// Reached only when no cell id was given; a battle report whose reward is
					// still null gets a request to set it, and the nullable id is cast to int for
					// both the lookup and the command.
					batchTask.AddCallbackTask((onSetBattleReportRewardCompleted) =>
					{
						_logic.Commands.SetBattleReportBattleReward((int) _battleReportId,
							onSetBattleReportRewardCompleted);
					});
				}
			}

			// Subscribed before Start, so a queue that finishes immediately inside Start still
			// reaches this handler.
			batchTask.Complete += _ =>
			{
				if (Complete != null)
					Complete(this);
			};
			batchTask.Start();
		}

		private void OnSwitchError(IProcessingTask task)
		{
			_switch.Complete -= OnSwitchComplete;
			_switch.Error -= OnSwitchError;

			if (Error != null)
				Error(this);
		}
	}
}
