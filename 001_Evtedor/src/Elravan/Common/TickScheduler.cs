using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Log;
using UnityEngine;

namespace Elravan.Common
{
    /// <summary>
    /// Runs its events from Unity's Update, in order of their times. It lives in the scene, so a
    /// scene load destroys it with its events.
    /// </summary>
    public class TickScheduler : MonoBehaviour, ITickScheduler
    {
        private readonly List<TickEvent> _events = new List<TickEvent>();
        private TimeProvider _timeProvider;
        private int _pauses;

        public static ITickScheduler Create(TimeProvider timeProvider)
        {
            var scheduler = new GameObject("TickScheduler").AddComponent<TickScheduler>();
            scheduler.Init(timeProvider);
            return scheduler;
        }

        public void Init(TimeProvider timeProvider)
        {
            _timeProvider = timeProvider;
        }

        public ITickEvent AddAt(double time, Action action)
        {
            var tickEvent = new TickEvent(this, time, 0, action);
            _events.Add(tickEvent);
            return tickEvent;
        }

        public ITickEvent AddIn(double delay, Action action)
        {
            return AddAt(_timeProvider.GetTime() + delay, action);
        }

        public ITickEvent AddPeriodical(double period, bool aligned, Action action)
        {
            double now = _timeProvider.GetTime();
            var first = aligned ? (Math.Floor(now / period) + 1) * period : now + period;
            var tickEvent = new TickEvent(this, first, period, action);
            _events.Add(tickEvent);
            return tickEvent;
        }

        public void Remove(ITickEvent tickEvent)
        {
            _events.Remove(tickEvent as TickEvent);
        }

        public void Clear()
        {
            _events.Clear();
        }

        public IDisposable Pause()
        {
            _pauses++;
            return new PauseToken(this);
        }

        /// <summary>
        /// The due events are taken first, so events added by the calls wait for the next frame;
        /// one removed by an earlier call in the same frame is skipped.
        /// </summary>
        private void Update()
        {
            if (_pauses > 0 || _timeProvider == null)
            {
                return;
            }

            double now = _timeProvider.GetTime();
            var due = _events.Where(e => e.ExpiresAt <= now).OrderBy(e => e.ExpiresAt).ToList();
            foreach (var tickEvent in due)
            {
                if (!_events.Contains(tickEvent))
                {
                    continue;
                }

                if (tickEvent.Period > 0)
                {
                    // A periodical event that fell behind is called once and moved past now.
                    tickEvent.ExpiresAt += Math.Max(1, Math.Ceiling((now - tickEvent.ExpiresAt) / tickEvent.Period)) * tickEvent.Period;
                }
                else
                {
                    _events.Remove(tickEvent);
                }

                try
                {
                    tickEvent.Action();
                }
                catch (Exception e)
                {
                    Tracer.LogException(e, TagType.General);
                }
            }
        }

        private class TickEvent : ITickEvent
        {
            private readonly TickScheduler _scheduler;

            public TickEvent(TickScheduler scheduler, double expiresAt, double period, Action action)
            {
                _scheduler = scheduler;
                ExpiresAt = expiresAt;
                Period = period;
                Action = action;
            }

            public double ExpiresAt { get; set; }
            public double Period { get; private set; }
            public Action Action { get; private set; }

            public void Dispose()
            {
                _scheduler.Remove(this);
            }
        }

        private class PauseToken : IDisposable
        {
            private TickScheduler _scheduler;

            public PauseToken(TickScheduler scheduler)
            {
                _scheduler = scheduler;
            }

            /// <summary>
            /// A token resumes its scheduler once, however often it is disposed.
            /// </summary>
            public void Dispose()
            {
                if (_scheduler != null)
                {
                    _scheduler._pauses--;
                    _scheduler = null;
                }
            }
        }
    }
}
