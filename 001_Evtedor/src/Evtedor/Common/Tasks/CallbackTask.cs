using System;
using Elravan.Common;

namespace Evtedor
{
    /// <summary>
    /// A task that runs an action given a callback and completes when the action calls it back
    /// (a server command with its completion callback).
    /// </summary>
    public class CallbackTask : ICommonTask
    {
        private readonly Action<Action> _action;

        public CallbackTask(Action<Action> action)
        {
            _action = action;
        }

        public Action<ICommonTask> Complete { get; set; }
        public Action<ICommonTask> Error { get; set; }

        public void Start()
        {
            _action(() =>
            {
                if (Complete != null)
                    Complete(this);
            });
        }

        public void Stop()
        {
        }
    }

    public static class CallbackTaskQueueExtension
    {
        public static void AddCallbackTask(this TaskQueue<ICommonTask> queue, Action<Action> action)
        {
            queue.Add(new CallbackTask(action));
        }
    }
}
