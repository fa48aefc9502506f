/*
 * Represents a damage state that only reports timing and never acts. The duration comes from the
 * model's damage state, and remaining time is measured live against the shared time provider. No
 * timer is scheduled, every action is a no-op, and no dialog, button or cost is offered. Ticking
 * is reported as false.
 */
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using System;

namespace Evtedor.Models.MapItemTickStateStrategies
{
    public class CarrierDamageStrategy : ITickingStateStrategy
    {
        protected readonly IMapItemModel _model;
        protected readonly ISharedLogic _logic;

        protected long _duration;

        public CarrierDamageStrategy(IMapItemModel model, ISharedLogic logic)
        {
            _model = model;
            _logic = logic;

            // The duration is fixed here from the damage state's start and end. Later changes to
            // the damage state only affect it through SetDuration.
            _duration = (long)(_model.DamageState.endTime - _model.DamageState.startTime);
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

        public void SpeedUp() { }

        public void SpeedUpClanMapItem(long time, bool freeSpeedup) { }

        public void Abort() { }

        public PlayerResources GetSpeedUpCost()
        {
            return null;
        }

        public virtual PlayerResources GetSpeedUpCostByTime(long speedupTime)
        {
            return null;
        }

        public bool Ticking
        {
            get
            {
                return false;
            }
        }

        public void SetDuration(long duration)
        {
            _duration = duration;
        }

        /// <summary>
        /// Derived from the remaining time: with a 60000 duration and 15000 left, the result is
        /// 45000.
        /// </summary>
        public long GetElapsedTime()
        {
            return _duration - GetRemainingTime();
        }

        /// <summary>
        /// Goes negative once the current time passes the damage end time; nothing here clamps it.
        /// </summary>
        public long GetRemainingTime()
        {
            return (long)_model.DamageState.endTime - _logic.TimeProvider.GetTime();
        }

        public long GetDuration()
        {
            return _duration;
        }

        public void Dispose() {}

    }
}
