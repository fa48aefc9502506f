/*
 * Shows the connecting overlay from the first queued command of a wait until the queue reports it
 * is complete, timing the wait on unscaled time so a paused or slowed game still counts. Init must
 * run first to subscribe to the queue's two events; Uninit unsubscribes and destroys the watcher's
 * object. Update ends a wait that has passed the timeout by hiding the overlay and asking for an
 * app reload; a timeout of zero or less turns that check off.
 */
using Elravan.Server;
using Evtedor;
using Evtedor.Services.ViewServices;
using Evtedor.Utils;
using UnityEngine;

namespace Elravan.SharedLogic.Utils
{
	/// <summary>
	/// Shows the connecting overlay while commands wait for the server, and offers a reload once
	/// they have waited longer than the UI lock timeout (seconds).
	/// </summary>
	public class ProcessingQueueWatcher : MonoBehaviour
	{
		private ProcessingQueue _queue;
		private IGuiManager _guiManager;
		private float _timeout;
		private float? _waitingSince;

		public void Init(ProcessingQueue queue, IGuiManager guiManager, float uiLockTimeout)
		{
			_queue = queue;
			_guiManager = guiManager;
			_timeout = uiLockTimeout;
			_queue.CommandQueued += OnCommandQueued;
			_queue.QueueComplete += OnQueueComplete;
		}

		public void Uninit()
		{
			if (_queue != null)
			{
				_queue.CommandQueued -= OnCommandQueued;
				_queue.QueueComplete -= OnQueueComplete;
				_queue = null;
			}
			Destroy(gameObject);
		}

		private void OnCommandQueued()
		{
			// Only the first command of a wait starts the clock, so later commands keep the
			// original start time.
			if (_waitingSince != null)
				return;
			_waitingSince = Time.unscaledTime;
			BlockingOverlay.ShowConnecting(_guiManager);
		}

		private void OnQueueComplete()
		{
			if (_waitingSince == null)
				return;
			_waitingSince = null;
			BlockingOverlay.Hide(_guiManager);
		}

		private void Update()
		{
			if (_waitingSince == null || _timeout <= 0 || Time.unscaledTime - _waitingSince.Value < _timeout)
				return;
			_waitingSince = null;
			BlockingOverlay.Hide(_guiManager);
			GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.GameTimeout), "timeout_title");
		}
	}
}
