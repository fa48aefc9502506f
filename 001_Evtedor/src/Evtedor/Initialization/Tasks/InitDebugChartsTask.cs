/*
 * Loads and instantiates the debug charts prefab when debug info is enabled in config. It wires
 * the charts to the device info from the plugins task and to an FPS meter, then signals
 * completion. When debug info is off, or the charts already exist, it completes at once.
 */
using System;
using Elravan.Network.Requests;
using Elravan.Resources;
using Evtedor.Configuration;
using Evtedor.Utils;
using UnityEngine;

namespace Evtedor.Initialization.Tasks
{
	public class InitDebugChartsTask : ILoadingTask
	{
		private readonly InitPluginsTask _initPluginsTask;
		private readonly FpsMeter _fpsMeter;
		private const string _chartsPrefabName = "Debug/DebugCharts";
		/// <summary>
		/// Static, so the charts instance is shared by every task instance. Once it is set, later
		/// Start calls skip loading and complete immediately.
		/// </summary>
		private static Charts _charts;

		public InitDebugChartsTask(InitPluginsTask initPluginsTask, FpsMeter fpsMeter)
		{
			_initPluginsTask = initPluginsTask;
			_fpsMeter = fpsMeter;
		}

		#region ILoadingTask implementation

		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }

		public string ErrorCode
		{
			get { return "IDEC"; }
		}

		public int Weight
		{
			get { return 0; }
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
		public string ErrorMsg { get; private set; }

		public void Start()
		{
			if (Config.Instance.ShowDebugInfo)
			{
				if (_charts == null)
				{
					var res = ResourceStorage.Instance.Get<UnityEngine.Object>(_chartsPrefabName);
					// Completion is reported only from inside the asset callback, so loading waits
					// until the prefab is instantiated and set up.
					res.GetAsset(o =>
					{
						var go = UnityEngine.Object.Instantiate(o) as GameObject;
						_charts = go.GetComponent<Charts>();
						// Reads DeviceInfo from the plugins task, which sets it only in its own
						// Start, so this task has to run after that one.
						_charts.Setup(_initPluginsTask.DeviceInfo, _fpsMeter);

						// Keeps the charts object alive across scene loads, matching the static
						// reference that outlives any one task.
						UnityEngine.Object.DontDestroyOnLoad(go);

						if (Complete != null)
							Complete(this);
					});
				}
				else
				{
					if (Complete != null)
						Complete(this);
				}
			}
			else
			{
				if (Complete != null)
					Complete(this);
			}
		}

		public void Stop()
		{

		}

		#endregion
	}
}
