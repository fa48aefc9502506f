/*
 * Tracks a map item's damage state and clears it automatically when it ends. The constructor
 * schedules a single callback at the damage end time. When that callback fires it cancels its own
 * scheduled event and issues the command that clears the item's damage. Speed-up, clan speed-up,
 * abort and Dispose only cancel the scheduled event, so no clear command is sent on those paths.
 * Remaining time is read live from the damage state and the shared time provider.
 */
using Elravan.Common;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using System;

namespace Evtedor.Models.MapItemTickStateStrategies
{
    public class DamageStrategy : ITickingStateStrategy
    {
        protected readonly IMapItemModel _model;
        protected readonly ISharedLogic _logic;
        protected readonly ITickScheduler _scheduler;
        /// <summary>
        /// The handle returned by the scheduler; disposing it is how the pending callback is
        /// cancelled.
        /// </summary>
        protected readonly ITickEvent _tickEvent;

        protected long _duration;

        public DamageStrategy(IMapItemModel model, ISharedLogic logic, ITickScheduler scheduler)
        {
            _model = model;
            _logic = logic;
            _scheduler = scheduler;

            _duration = (long)(_model.DamageState.endTime - _model.DamageState.startTime);
            // Scheduled at the absolute end time taken from the damage state, not at now plus the
            // duration.
            _tickEvent = _scheduler.AddAt(_model.DamageState.endTime, OnTick);

        }

        public StringsEntry SpeedUpEntry
        {
            get
            {
                return null;
            }
        }

        public ButtonEntry ExtraButtonEntry
        {
            get
            {
                return null;
            }
        }

        public StringsEntry AbortEntry
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Sends no command: the damage is not cleared here, the automatic clear is only cancelled.
        /// </summary>
        public void SpeedUp()
        {
            StopTimer();
        }

        public void SpeedUpClanMapItem(long time, bool freeSpeedup)
        {
            StopTimer();
        }

        public void Abort()
        {
            StopTimer();
        }

        public PlayerResources GetSpeedUpCost()
        {
            return null;
        }

        public virtual PlayerResources GetSpeedUpCostByTime(long speedupTime)
        {
            return null;
        }

        /// <summary>
        /// Always true, unlike the carrier variant, since a callback is scheduled.
        /// </summary>
        public bool Ticking
        {
            get
            {
                return true;
            }
        }

        public void SetDuration(long duration)
        {
            _duration = duration;
        }

        public long GetElapsedTime()
        {
            return _duration - GetRemainingTime();
        }

        public long GetRemainingTime()
        {
            return (long)_model.DamageState.endTime - _logic.TimeProvider.GetTime();
        }

        public long GetDuration()
        {
            return _duration;
        }

        private void StopTimer()
        {
            _tickEvent.Dispose();
        }

        public void Dispose()
        {
            StopTimer();
        }

        /// <summary>
        /// The event is cancelled before the clear command is issued; afterwards the strategy no
        /// longer acts on its own.
        /// </summary>
        private void OnTick()
        {
            StopTimer();
            _logic.Commands.ClearMapItemDamage(_model.ItemId);
       }
    }
}
