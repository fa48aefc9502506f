using System;

namespace Elravan.Common
{
    /// <summary>
    /// A scheduled call; disposing it takes it off its scheduler.
    /// </summary>
    public interface ITickEvent : IDisposable
    {
        /// <summary>
        /// Time of the next call, in the scheduler's milliseconds.
        /// </summary>
        double ExpiresAt { get; }
    }

    /// <summary>
    /// Calls actions once the time of its TimeProvider reaches theirs. Times are milliseconds.
    /// </summary>
    public interface ITickScheduler
    {
        void Init(TimeProvider timeProvider);
        ITickEvent AddAt(double time, Action action);
        ITickEvent AddIn(double delay, Action action);

        /// <summary>
        /// Calls the action every period. Aligned calls fall on whole multiples of the period, so
        /// one-second countdowns change with the clock; otherwise the first call is one period
        /// from now.
        /// </summary>
        ITickEvent AddPeriodical(double period, bool aligned, Action action);
        void Remove(ITickEvent tickEvent);
        void Clear();

        /// <summary>
        /// Nothing is called until every token returned here is disposed.
        /// </summary>
        IDisposable Pause();
    }
}
