using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;

namespace Evtedor.Initialization
{
	/// <summary>
	/// Runs loading tasks in the order added, up to maxThreads at a time (whatever the mode), and is itself a loading
	/// task: Complete once all have completed, Error with the first task that failed (the others
	/// are stopped). A WaitsForUpdate queue starts the next task on the next frame, a Stackable one
	/// at once. Weight is the weight not yet done, WeightQueued the weight not yet started.
	/// </summary>
	public class LoadingQueue : ILoadingTask
	{
		private readonly int _maxThreads;
		private readonly QueueType _type;
		private readonly List<ILoadingTask> _queued = new List<ILoadingTask>();
		private readonly List<ILoadingTask> _running = new List<ILoadingTask>();
		private readonly List<ILoadingTask> _startedTasks = new List<ILoadingTask>();
		private bool _started;
		private bool _finished;
		private bool _waitingForUpdate;

		public LoadingQueue(int maxThreads, TaskQueueMode mode, QueueType type = QueueType.Stackable)
		{
			_maxThreads = Math.Max(1, maxThreads);
			_type = type;
		}

		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }
		public int Weight { get { return WeightQueued + _running.Sum(t => t.Weight); } }
		public int WeightQueued { get { return _queued.Sum(t => t.Weight); } }
		public float Progress { get { return ProgressCurrentTasks; } }
		public bool SendLoadingEvent { get { return false; } }
		public string ErrorMsg { get; private set; }
		public string ErrorCode { get; private set; }

		/// <summary>
		/// The mean progress of the running tasks, or -1 when one of them does not report any.
		/// </summary>
		public float ProgressCurrentTasks
		{
			get { return _running.Count == 0 || _running.Any(t => t.Progress < 0) ? -1f : _running.Average(t => t.Progress); }
		}

		public string LoadingText
		{
			get { return _running.Select(t => t.LoadingText).FirstOrDefault(t => t != null); }
		}

		/// <summary>
		/// Every task started so far, in order.
		/// </summary>
		internal IEnumerable<ILoadingTask> StartedTasks { get { return _startedTasks; } }

		public void Add(ILoadingTask task)
		{
			_queued.Add(task);
		}

		public void Start()
		{
			_started = true;
			_finished = false;
			RunNext();
		}

		public void Stop()
		{
			StopImmediately();
		}

		/// <summary>
		/// Stops the running tasks and drops the waiting ones; no event follows.
		/// </summary>
		public void StopImmediately()
		{
			_finished = true;
			_queued.Clear();
			foreach (var task in _running.ToArray())
			{
				Detach(task);
				task.Stop();
			}
			_running.Clear();
			StopWaiting();
		}

		private void RunNext()
		{
			while (!_finished && _running.Count < _maxThreads && _queued.Count > 0)
			{
				var task = _queued[0];
				_queued.RemoveAt(0);
				_running.Add(task);
				_startedTasks.Add(task);
				task.Complete += OnTaskComplete;
				task.Error += OnTaskError;
				task.Start();
			}
			if (!_finished && _started && _running.Count == 0 && _queued.Count == 0)
			{
				_finished = true;
				if (Complete != null)
					Complete(this);
			}
		}

		private void OnTaskComplete(ILoadingTask task)
		{
			Detach(task);
			if (!_running.Remove(task) || _finished)
				return;
			if (_type != QueueType.WaitsForUpdate)
			{
				RunNext();
			}
			else if (!_waitingForUpdate)
			{
				_waitingForUpdate = true;
				UpdateProvider.Instance.SubscribeUpdate(OnUpdate);
			}
		}

		private void OnUpdate()
		{
			StopWaiting();
			RunNext();
		}

		private void StopWaiting()
		{
			if (!_waitingForUpdate)
				return;
			_waitingForUpdate = false;
			UpdateProvider.Instance.UnSubscribeUpdate(OnUpdate);
		}

		private void OnTaskError(ILoadingTask task)
		{
			Detach(task);
			if (!_running.Remove(task) || _finished)
				return;
			ErrorMsg = task.ErrorMsg;
			ErrorCode = task.ErrorCode;
			StopImmediately();
			if (Error != null)
				Error(task);
		}

		private void Detach(ILoadingTask task)
		{
			task.Complete -= OnTaskComplete;
			task.Error -= OnTaskError;
		}
	}
}
