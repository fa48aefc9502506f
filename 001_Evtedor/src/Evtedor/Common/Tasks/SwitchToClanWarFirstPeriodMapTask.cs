/*
 * Loads the first-period clan war map as one step of a loading sequence. Start prepares the map in
 * the data center with the given location, damage source and stat modifier, then asks the shared
 * logic to switch to the map and listens to that switch. When the switch reports success or
 * failure, the task removes its handlers and raises its own Complete or Error with itself as the
 * argument. Stop cancels a switch that is still running.
 */
using System;
using Elravan.Common;
using Elravan.Server;
using Evtedor.Initialization;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;
using Evtedor.Views.Common;

namespace Evtedor.Common.Tasks
{
	public class SwitchToClanWarFirstPeriodMapTask : ILoadingTask
	{
		private readonly IDataCenter _dataCenter;
		private readonly ISharedLogic _logic;
		private readonly string _mapId;
		private readonly string _location;
		private readonly MapItemStatModifier _statModifier;
		private readonly DamageSource _damageSource;
		private IProcessingTask _switch;

		public SwitchToClanWarFirstPeriodMapTask(IDataCenter dataCenter, ISharedLogic logic, string mapId, string location, MapItemStatModifier statModifier, DamageSource damageSource)
		{
			_dataCenter = dataCenter;
			_logic = logic;
			_mapId = mapId;
			_location = location;
			_statModifier = statModifier;
			_damageSource = damageSource;
		}
		#region ILoadingTask

		public Action<ILoadingTask> Complete { get; set; }

		public Action<ILoadingTask> Error {get; set;}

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

		public void Start()
		{
			// Passes true where SwitchToMapTask passes its read-only flag, and null where it
			// passes a cell id, so the map is set up from the location alone before the switch
			// begins.
			_dataCenter.InitializeMap(_location, true, _damageSource, _statModifier, null);
			// The second argument is fixed to true here; SwitchToMapTask passes the result of its
			// NPC-cell check in this position.
			_switch = _logic.Switch(_mapId, true);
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

		/// <summary>
		/// Handlers are removed first so the switch cannot call back into this task again; Complete
		/// is raised only when something has subscribed to it.
		/// </summary>
		private void OnSwitchComplete(IProcessingTask task)
		{
			_switch.Complete -= OnSwitchComplete;
			_switch.Error -= OnSwitchError;

			if (Complete != null)
				Complete(this);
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
