/*
 * Runs one batch of chest-opening reward animation tasks at a time through a TaskQueue. Init must
 * run first to create the queue, since the Complete and Error properties and Start all use it.
 * Start stops and clears any batch still running, drops its callbacks, attaches the new ones, then
 * enqueues the tasks and starts the queue.
 */
using System.Collections.Generic;
using Elravan.Common;
using UnityEngine;

namespace Evtedor.Gui.Controllers.ChestInfo {
public class OpenChestQueue : ServiceBase, IOpenChestSequence {
	
    private TaskQueue<IBattleEndRewardAnimationTask> _taskQueue;

	public System.Action<IBattleEndRewardAnimationTask> Complete {
		get { return _taskQueue.Complete; }
		set { _taskQueue.Complete = value; }
	}

	public System.Action<IBattleEndRewardAnimationTask> Error {
		get { return _taskQueue.Error; }
		set { _taskQueue.Error = value; }
	}

	public OpenChestQueue () : base()
	{
		
	}

	public void Init(int maxThreads, TaskQueueMode mode) 
	{
		_taskQueue = new TaskQueue<IBattleEndRewardAnimationTask>(maxThreads, mode);
	}

	public void Start(
				List<OpenChestTask> tasks, 
				System.Action<IBattleEndRewardAnimationTask> onComplete = null, 
				System.Action<IBattleEndRewardAnimationTask> onError = null 
		) 
	{
	    // A running batch is only logged, not refused; ResetQueue below stops it and the new batch
	    // replaces it.
	    if (IsRunning)
	    {
            Debug.LogError("We can't start two open chest task at once! Previous task was stopped!" );
	    }

	    ResetQueue();

		// ResetQueue has set both callbacks to null, so += leaves only the callbacks passed to
		// this call attached.
		if (onComplete != null) {
			Complete += onComplete;	
		}

		if (onError != null) {
			Error += onError;
		}

		foreach (var t in tasks) {
			_taskQueue.Add(t);	
		}

	    _taskQueue.Start();
	}

  

	void ResetQueue() {
		ClearEvents();
		_taskQueue.Stop();
		_taskQueue.Clear();
	}

	public bool IsRunning {
		get {
			return _taskQueue.IsRunning;
		}
	}

	void ClearEvents() {
		_taskQueue.Complete = null;
		_taskQueue.Error = null;
	}
}
}
