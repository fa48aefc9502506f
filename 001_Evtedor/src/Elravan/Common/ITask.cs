using System;

namespace Elravan.Common
{
    /// <summary>
    /// A task reports its end by calling Complete or Error with itself.
    /// </summary>
    public interface ITask<T>
    {
        Action<T> Complete { get; set; }
        Action<T> Error { get; set; }
        void Start();
        void Stop();
    }

    public interface ICommonTask : ITask<ICommonTask>
    {
    }

    /// <summary>
    /// How a task queue runs its tasks; several names are kept for the same mode.
    /// </summary>
    public enum TaskQueueMode
    {
        /// <summary>One task after another; an error does not stop the rest.</summary>
        Sequential,
        /// <summary>All tasks start together; the queue ends when the last one ends.</summary>
        Parallel,
        /// <summary>One task after another; the first error stops the queue.</summary>
        StopOnError,
        /// <summary>One task after another, and the queue runs once: it is not restarted by tasks
        /// added after it has ended.</summary>
        OnceOnChain,
        SERIAL = Sequential,
        Sequently = Sequential,
        Synchronous = Sequential,
        Paralel = Parallel,
        BreakOnError = StopOnError
    }
}
