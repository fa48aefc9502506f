using System;
using System.Collections.Generic;
using Elravan.Common;

namespace Evtedor
{
    /// <summary>
    /// Runs tasks in the order added, up to maxThreads at a time (all at once when Parallel).
    /// Error is called with each task that fails; StopOnError then drops the rest.
    /// Complete is called with the last task once none is left. A OnceOnChain queue runs once:
    /// tasks added after it has ended do not start it again.
    /// </summary>
    public class TaskQueue<T> where T : class, ITask<T>
    {
        private readonly int _maxThreads;
        private readonly TaskQueueMode _mode;
        private readonly List<T> _queued = new List<T>();
        private readonly List<T> _running = new List<T>();
        private bool _ended;

        public Action<T> Complete { get; set; }
        public Action<T> Error { get; set; }

        public bool IsRunning { get; private set; }

        public TaskQueue(int maxThreads, TaskQueueMode mode = TaskQueueMode.Sequential)
        {
            _maxThreads = mode == TaskQueueMode.Parallel ? int.MaxValue : Math.Max(1, maxThreads);
            _mode = mode;
        }

        public void Add(T task)
        {
            _queued.Add(task);
            if (IsRunning)
                RunNext(null);
        }

        public void Start()
        {
            if (IsRunning || (_ended && _mode == TaskQueueMode.OnceOnChain))
                return;
            IsRunning = true;
            RunNext(null);
        }

        /// <summary>
        /// Stops the running tasks; the waiting ones stay for the next Start.
        /// </summary>
        public void Stop()
        {
            IsRunning = false;
            foreach (var task in _running.ToArray())
            {
                Detach(task);
                task.Stop();
            }
            _running.Clear();
        }

        public void StopImmediately()
        {
            Stop();
            Clear();
        }

        public void Clear()
        {
            _queued.Clear();
        }

        private void RunNext(T last)
        {
            while (IsRunning && _running.Count < _maxThreads && _queued.Count > 0)
            {
                var task = _queued[0];
                _queued.RemoveAt(0);
                _running.Add(task);
                task.Complete += OnTaskComplete;
                task.Error += OnTaskError;
                task.Start();
            }
            if (IsRunning && _running.Count == 0 && _queued.Count == 0)
            {
                IsRunning = false;
                _ended = true;
                if (Complete != null)
                    Complete(last);
            }
        }

        private void OnTaskComplete(T task)
        {
            Detach(task);
            if (_running.Remove(task))
                RunNext(task);
        }

        private void OnTaskError(T task)
        {
            Detach(task);
            if (!_running.Remove(task))
                return;
            if (_mode == TaskQueueMode.StopOnError)
                StopImmediately();
            if (Error != null)
                Error(task);
            RunNext(task);
        }

        private void Detach(T task)
        {
            task.Complete -= OnTaskComplete;
            task.Error -= OnTaskError;
        }
    }
    public static class TaskQueueExtensions
    {
        /// <summary>
        /// Adds a task that calls start with a callback and completes when start calls it back.
        /// </summary>
        public static void AddCallbackTask(this TaskQueue<ICommonTask> queue, Action<Action> start)
        {
            queue.Add(new CallbackTask(start));
        }

        private class CallbackTask : ICommonTask
        {
            private readonly Action<Action> _start;
            private bool _stopped;

            public CallbackTask(Action<Action> start)
            {
                _start = start;
            }

            public Action<ICommonTask> Complete { get; set; }
            public Action<ICommonTask> Error { get; set; }

            public void Start()
            {
                _stopped = false;
                _start(() =>
                {
                    if (!_stopped && Complete != null)
                        Complete(this);
                });
            }

            public void Stop()
            {
                _stopped = true;
            }
        }
    }
}
