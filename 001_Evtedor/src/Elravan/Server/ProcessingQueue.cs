using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Core;
using Elravan.Log;
using Evtedor.GameLogic.Commands.CityCommands;
using Server;
using UnityEngine;

namespace Elravan.Server
{
	/// <summary>
	/// Runs the session's server traffic one task at a time, in order: init, batches of locally
	/// executed commands, server commands, map switches and local work that must wait for them.
	/// Commands collect into a batch that is sent when it is full, when the timer interval has
	/// passed, or when asked; DisableAutoSending holds the first two back.
	/// </summary>
	public class ProcessingQueue : IDisposable
	{
		private readonly int _batchSize;
		private readonly float _interval;
		private readonly Queue<IProcessingTask> _tasks = new Queue<IProcessingTask>();
		private List<BatchItem> _batch = new List<BatchItem>();
		private IProcessingTask _current;
		private IProcessingListener _listener;
		private int _autoSendingLocks;
		private float _lastSendTime;
		private bool _disposed;

		public ProcessingQueue(int batchSize, string userId, string authKey, float interval)
		{
			_batchSize = batchSize;
			UserId = userId;
			AuthKey = authKey;
			_interval = interval;
			_lastSendTime = Time.unscaledTime;
			UpdateProvider.Instance.SubscribeUpdate(Update);
		}

		public event Action CommandQueued;
		public event Action QueueComplete;
		public event Action<IProcessingTask> ProcessingTaskError;
		public event Action<IProcessingTask> BatchTaskComplete;
		public event Action<IProcessingTask> SwitchRoomTaskStarted;
		public event Action<IProcessingTask> SwitchRoomTaskComplete;

		public string UserId { get; private set; }
		public string AuthKey { get; private set; }
		public string SessionId { get; private set; }

		public void SetSessionId(string sessionId)
		{
			SessionId = sessionId;
		}

		public void SetProcessingListener(IProcessingListener listener)
		{
			_listener = listener;
		}

		public SendInitTask SendInit(bool withState, string buildId)
		{
			var task = new SendInitTask(this, withState, buildId);
			Enqueue(task);
			return task;
		}

		public void AddBatchItem(BatchItem item)
		{
			_batch.Add(item);
			if (_autoSendingLocks == 0 && _batchSize > 0 && _batch.Count >= _batchSize)
				SendBatch(false);
		}

		/// <summary>
		/// force sends even an empty batch. onCreated gets the task before it can run.
		/// </summary>
		public SendBatchTask SendBatch(bool force, Action<SendBatchTask> onCreated = null)
		{
			var task = new SendBatchTask(this, _batch, force);
			_batch = new List<BatchItem>();
			_lastSendTime = Time.unscaledTime;
			if (onCreated != null)
				onCreated(task);
			Enqueue(task);
			return task;
		}

		/// <summary>
		/// Reaches the server even with no commands, so the session stays alive and its news come;
		/// the commands waiting go with it, before the news that may follow them.
		/// </summary>
		public void SendPing()
		{
			SendBatch(true);
		}

		public ServerCommandTask SendServerCommand(ServerCommandParams commandParams, string name, string argsJson, Action<ServerCommandTask> onCreated)
		{
			SendBatch(false);
			var task = new ServerCommandTask(this, commandParams, name, argsJson);
			if (onCreated != null)
				onCreated(task);
			Enqueue(task);
			return task;
		}

		public IProcessingTask SendSwitch(string mapId, bool isNpc)
		{
			SendBatch(false);
			var task = new SwitchTask(this, mapId, isNpc);
			Enqueue(task);
			return task;
		}

		/// <summary>
		/// Runs a locally executed command at once, or after the tasks still waiting, so it sees
		/// their results.
		/// </summary>
		public void ExecuteCommand(string name, haxe.root.Array args, Action<object> callback, Action<string, haxe.root.Array, Action<object>> execute)
		{
			if (_current == null && _tasks.Count == 0)
			{
				execute(name, args, callback);
				return;
			}
			Enqueue(new GenericTask(done =>
			{
				execute(name, args, callback);
				done();
			}));
			if (CommandQueued != null)
				CommandQueued();
		}

		public void ExecuteServicesCommand(string name, haxe.root.Array args, Action<object> callback, Action<string, haxe.root.Array, Action<object>> execute)
		{
			ExecuteCommand(name, args, callback, execute);
		}

		/// <summary>
		/// work gets the action to call when it has finished.
		/// </summary>
		public void StartGenericTask(Action<Action> work)
		{
			Enqueue(new GenericTask(work));
		}

		public IDisposable DisableAutoSending()
		{
			_autoSendingLocks++;
			return new AutoSendingToken(this);
		}

		public void Dispose()
		{
			_disposed = true;
			UpdateProvider.Instance.UnSubscribeUpdate(Update);
			if (_current != null)
			{
				((IQueuedTask) _current).Ended = null;
				_current.Clear();
				_current.Stop();
			}
			_current = null;
			_tasks.Clear();
			_listener = null;
		}

		/// <summary>
		/// Waiting tasks start on the frame after they were queued or the one before them ended, so
		/// the handlers their senders attach run before the queue goes on.
		/// </summary>
		private void Update()
		{
			if (_autoSendingLocks == 0 && _batch.Count > 0 && Time.unscaledTime - _lastSendTime >= _interval)
				SendBatch(false);
			if (_current == null && _tasks.Count > 0)
				StartNext();
		}

		/// <summary>
		/// A request into an idle queue goes out at once (its answer cannot come before its
		/// sender's handlers are attached); anything else waits for the next frame.
		/// </summary>
		private void Enqueue(IProcessingTask task)
		{
			if (_disposed)
				return;
			_tasks.Enqueue(task);
			var batch = task as SendBatchTask;
			if (_current == null && _tasks.Count == 1 && task is ServerTask && (batch == null || batch.SendsRequest))
				StartNext();
		}

		private void StartNext()
		{
			_current = _tasks.Dequeue();
			((IQueuedTask) _current).Ended = OnTaskEnded;
			if (_current is SwitchTask && SwitchRoomTaskStarted != null)
				SwitchRoomTaskStarted(_current);
			_current.Start();
		}

		private void OnTaskEnded(IProcessingTask task, bool success)
		{
			var serverTask = task as ServerTask;
			if (serverTask != null && serverTask.Response != null && _listener != null)
				_listener.ProcessingAction(serverTask.UrlType);
			if (success)
			{
				// A server command's answer carries the changes it made, as a batch's does.
				if ((task is SendBatchTask || task is ServerCommandTask) && BatchTaskComplete != null)
					BatchTaskComplete(task);
				if (task is SwitchTask && SwitchRoomTaskComplete != null)
					SwitchRoomTaskComplete(task);
			}
			else
			{
				Tracer.LogWarning("Processing task failed: " + task.GetType().Name + " " + (task.Result != null ? task.Result.Error + " " + task.Result.Message : string.Empty), TagType.Network);
				if (ProcessingTaskError != null)
					ProcessingTaskError(task);
			}
			Next(task);
		}

		private void Next(IProcessingTask task)
		{
			if (_current != task)
				return;
			_current = null;
			// Local work queued at a task's end (a batch's clan changes) runs before that task's own handlers.
			if (_tasks.Count > 0 && _tasks.Peek() is GenericTask)
				StartNext();
			if (_tasks.Count == 0 && QueueComplete != null && !_disposed)
				QueueComplete();
		}

		private class AutoSendingToken : IDisposable
		{
			private ProcessingQueue _queue;

			public AutoSendingToken(ProcessingQueue queue)
			{
				_queue = queue;
			}

			public void Dispose()
			{
				if (_queue == null)
					return;
				_queue._autoSendingLocks--;
				_queue = null;
			}
		}

		/// <summary>
		/// A task of the queue tells it of its end through Ended, before its own handlers run.
		/// </summary>
		internal interface IQueuedTask
		{
			Action<IProcessingTask, bool> Ended { get; set; }
		}

		private class GenericTask : IProcessingTask, IQueuedTask
		{
			private readonly Action<Action> _work;

			public GenericTask(Action<Action> work)
			{
				_work = work;
			}

			public Action<IProcessingTask> Complete { get; set; }
			public Action<IProcessingTask> Error { get; set; }
			public Action<IProcessingTask, bool> Ended { get; set; }
			public Dictionary<string, object> Response { get { return null; } }
			public Result.RequestResult Result { get { return null; } }

			public void Start()
			{
				_work(() =>
				{
					if (Ended != null)
						Ended(this, true);
					if (Complete != null)
						Complete(this);
				});
			}

			public void Stop()
			{
			}

			public void Clear()
			{
				Complete = null;
				Error = null;
			}
		}
	}
}
