using System;
using Elravan.Audio;
using Elravan.Common;
using Elravan.Native.DeviceInfo;
using Elravan.Server;
using Evtedor;
using Evtedor.Gui.Controllers;
using Evtedor.Initialization;
using Evtedor.Initialization.Tasks;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using UnityEngine;

namespace Elravan.SharedLogic.Utils
{
	/// <summary>
	/// Loads the game, one task after another, in the order their inputs ask for: local setup,
	/// server status and content, sign-in, shared logic and world, then the views. Done follows the
	/// last task, Error the first one that fails; ProcessingQueueInited gives the queue made at
	/// sign-in.
	/// </summary>
	public class Initializer
	{
		private LoadingQueue _queue;
		private IServiceContainer _container;
		private InitPluginsTask _pluginsTask;
		private AuthTask _authTask;
		private InitDataCenterTask _dataCenterTask;
		private GetWorldTask _getWorldTask;

		public event Action Done;
		public event Action<ILoadingTask> Error;
		public event Action<ProcessingQueue> ProcessingQueueInited;

		public ISharedLogic SharedLogic { get { return _container.Use<ISharedLogic>(); } }
		public IGuiManager GuiManager { get { return _container.Use<IGuiManager>(); } }
		public IDataCenter DataCenter { get { return _dataCenterTask != null ? _dataCenterTask.DataCenter : null; } }
		public IDeviceInfoProvider DeviceInfo { get { return _pluginsTask != null ? _pluginsTask.DeviceInfo : null; } }
		public string SessionId { get { return _getWorldTask != null ? _getWorldTask.SessionId : null; } }

		public void Init(GameObject globalMap, FpsMeter fpsMeter, IServiceContainer container)
		{
			_container = container;
			GameStateManager.SetGuiManager(GuiManager);

			_pluginsTask = new InitPluginsTask(container);
			_authTask = new AuthTask(container);
			var sharedLogicTask = new InitSharedLogicTask(_authTask, container);
			sharedLogicTask.Complete += OnSharedLogicReady;
			_getWorldTask = new GetWorldTask(sharedLogicTask, _authTask, _authTask);
			_dataCenterTask = new InitDataCenterTask(container);
			var manifestTask = new LoadManifestTask();
			_queue = new LoadingQueue(1, default(TaskQueueMode), QueueType.WaitsForUpdate);

			// Local setup: config, network, built-in texts, device plugins and statistics.
			_queue.Add(new InitConfigTask());
			_queue.Add(new InitNetworkTask());
			_queue.Add(new InitLocalesTask());
			_queue.Add(_pluginsTask);
			_queue.Add(new TestNetworkTask(_pluginsTask));
			_queue.Add(new InitStatisticsTask(_pluginsTask));
			// Server status (routes, texts), then content: manifests, resources, bundles, audio.
			_queue.Add(new GetStatusTask());
			_queue.Add(manifestTask);
			_queue.Add(new LoadAssetsManifestTask());
			_queue.Add(new InitResourcesTask(manifestTask));
			_queue.Add(new InitDebugChartsTask(_pluginsTask, fpsMeter));
			_queue.Add(new LoadBundlesTask());
			_queue.Add(new LoadAudioTask(EvtedorAudioBundleLoader.Bundle.AudioCommon));
			_queue.Add(new LoadAudioTask(EvtedorAudioBundleLoader.Bundle.AudioBase));
			// Sign-in: the social platforms first, since the auth manager links to them.
			_queue.Add(new InitSocialTask());
			_queue.Add(new InitFacebookTask());
			_queue.Add(_authTask);
			// Shared logic and world: the session (and its A/B groups) before the definitions,
			// the definitions before the state.
			_queue.Add(sharedLogicTask);
			_queue.Add(_getWorldTask);
			_queue.Add(new LoadDefinitionsTask(sharedLogicTask, _getWorldTask));
			// The cameras before the models: the map items' views follow them from the world's first state on.
			_queue.Add(new InitCameraTask());
			_queue.Add(_dataCenterTask);
			_queue.Add(new InitWorldTask(sharedLogicTask, _dataCenterTask, _getWorldTask));
			_queue.Add(new InitPlayerInfoTask(container));
			_queue.Add(new InitPaymentsTask(container));
			_queue.Add(new InitScientificRevenueTask(container));
			_queue.Add(new InitAdvertisingIds(sharedLogicTask));
			_queue.Add(new InitApplinkServiceTask(sharedLogicTask, _pluginsTask));
			_queue.Add(new TermsOfUseTask(sharedLogicTask, GuiManager));
			_queue.Add(new SetupOffersTask(sharedLogicTask));
			// Views: factory and canvases, maps and the home base, then the messages.
			_queue.Add(new InitViewTask(container));
			_queue.Add(new InitGlobalMapViewTask(_dataCenterTask, globalMap));
			_queue.Add(new LoadLocationViewTask(_dataCenterTask));
			_queue.Add(new LoadMapItemViewsTask(_dataCenterTask));
			_queue.Add(new InitLocationFpsMeterTask());
			_queue.Add(new MagicTask());
			_queue.Add(new PersonalNotificationTask(_getWorldTask, GuiManager));

			_authTask.Complete += OnAuthComplete;
			_queue.Complete += OnQueueComplete;
			_queue.Error += OnQueueError;
			GuiManager.ShowScreen<ScreenLoading>().SetProgressProvider(_queue);
			_queue.Start();
		}

		/// <summary>
		/// Runs before the queue's own handler, which AuthTask's Complete calls next.
		/// </summary>
		private void OnAuthComplete(ILoadingTask task)
		{
			task.Complete -= OnAuthComplete;
			if (ProcessingQueueInited != null)
				ProcessingQueueInited(_authTask.ProcessingQueue);
		}

		/// <summary>
		/// The ticks (TickingService, paused when made) run once the game is loaded. A session started
		/// anew first gets schedulers of its own, before the models add their ticks: the last scene's went with it.
		/// </summary>
		private void OnSharedLogicReady(ILoadingTask task)
		{
			task.Complete -= OnSharedLogicReady;
			var ticking = _container.Use<ITickingService>();
			if (ticking.Global.Equals(null))
				ticking.Reset();
		}

		private void OnQueueComplete(ILoadingTask queue)
		{
			// The game's ticks (timers, expiries) run once the world is loaded.
			_container.Use<ITickingService>().StartTicking();
			if (Done != null)
				Done();
		}

		private void OnQueueError(ILoadingTask task)
		{
			if (Error != null)
				Error(task);
		}

		public void StopQueue()
		{
			if (_queue != null)
				_queue.StopImmediately();
		}

		/// <summary>
		/// Stops the queue and every task it started, so tasks that keep listening (social, auth)
		/// let go.
		/// </summary>
		public void Uninit()
		{
			if (_queue != null)
			{
				StopQueue();
				_queue.Complete -= OnQueueComplete;
				_queue.Error -= OnQueueError;
				foreach (var task in _queue.StartedTasks)
					task.Stop();
				_queue = null;
			}
			Done = null;
			Error = null;
			ProcessingQueueInited = null;
		}
	}
}
