/*
 * Reports a deploy cooldown whose end is tied to the current clan war stage. The stored duration
 * is only used for elapsed time, while remaining time is always measured to the stage's end time.
 * All actions are no-ops and no timer is scheduled, even though Ticking reports true.
 */
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using System;

namespace Evtedor.Models.MapItemTickStateStrategies
{
    class DeployCooldownStrategy : ITickingStateStrategy
    {
        private readonly ISharedLogic _logic;

        private long _duration;

        public DeployCooldownStrategy(long duration, ISharedLogic logic)
        {
            _duration = duration;
            _logic = logic;
        }

        public void SpeedUp()
        {
        }

        public void SpeedUpClanMapItem(long time, bool freeSpeedup)
        {
        }

        public void Abort()
        {
        }

        public bool Ticking
        {
            get { return true; }
        }

        public StringsEntry SpeedUpEntry
        {
            get { return null; }
        }

        public StringsEntry AbortEntry
        {
            get { return null; }
        }

        public ButtonEntry ExtraButtonEntry
        {
            get { return null; }
        }

        /// <summary>
        /// Returns an empty resources object built from null, while GetSpeedUpCostByTime returns
        /// null, so callers see different results from the two cost methods.
        /// </summary>
        public PlayerResources GetSpeedUpCost()
        {
            return PlayerResources.Create(null);
        }

        public PlayerResources GetSpeedUpCostByTime(long speedupTime)
        {
            return null;
        }

        /// <summary>
        /// Mixes two sources: the stored duration minus the time left until the war stage ends.
        /// With a 3600000 duration and 600000 left, the result is 3000000.
        /// </summary>
        public long GetElapsedTime()
        {
            return _duration - GetRemainingTime();
        }

        /// <summary>
        /// Depends on the shared logic holding a clan with a war and a current stage.
        /// </summary>
        public long GetRemainingTime()
        {
            return (long)_logic.Clan.war.stage.endTime - _logic.TimeProvider.GetTime();
        }

        public long GetDuration()
        {
            return _duration;
        }

        public void SetDuration(long duration)
        {
            _duration = duration;
        }

        public void Dispose()
        {
            
        }
    }
}
