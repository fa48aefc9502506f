/*
 * Keeps one scheduled tick per active buff that deactivates the buff when its end time arrives. It
 * also reports individual buff changes through OnBuffChanged. Init builds timers for the current
 * buffs and subscribes to both collection replacement and per-item changes. Either kind of change
 * disposes all timers and rebuilds them from current data. A buff already past its end time during
 * a rebuild is deactivated immediately instead of scheduled.
 */
using Elravan.Common;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;

namespace Evtedor.Models
{
    public class BuffModel
    {
        #region Constructor
        public BuffModel(ISharedLogic logic)
        {
            _logic = logic;
        }
        #endregion

        #region Event
        public event System.Action<string, string> OnBuffChanged;
        #endregion

        #region Public Methods
        public void Init()
        {
            StartTracking();
            _logic.Data.self.buffsChanged += OnBuffsChanged;
            if (_logic.Data.self.buffs != null)
            {
                // Removing before adding leaves exactly one subscription of this handler.
                _logic.Data.self.buffs.ItemChanged -= BuffsOnItemChanged;
                _logic.Data.self.buffs.ItemChanged += BuffsOnItemChanged;
            }
        }

        /// <summary>
        /// Called when the whole buffs collection is replaced. The new collection is hooked and
        /// every timer is rebuilt.
        /// </summary>
        private void OnBuffsChanged(lanvetor.DispatchingDictionary<string, double, double?> dispatchingDictionary)
        {
            if(_logic.Data.self.buffs != null)
            {
                _logic.Data.self.buffs.ItemChanged -= BuffsOnItemChanged;
                _logic.Data.self.buffs.ItemChanged += BuffsOnItemChanged;
            }
            Clean();
            StartTracking();
        }

        void BuffsOnItemChanged(string s, double? d)
        {
            Clean();
            StartTracking();
            // The changed id is looked up in Defs, so only the id and its type are passed to
            // subscribers.
            BuffDef def = _logic.Defs.buffs[s];
            if (OnBuffChanged != null)
                OnBuffChanged(s, def.type);
        }

        private void StartTracking()
        {
            if (_logic.Data.self.buffs == null) return;
            // The handler is detached while timers are built and reattached at the end. Item
            // changes raised during this loop therefore do not start a nested rebuild.
            _logic.Data.self.buffs.ItemChanged -= BuffsOnItemChanged;
            // The keys are copied first, so the collection can change during the loop without
            // breaking enumeration.
            var buffs = new System.Collections.Generic.List<string>(_logic.Data.self.buffs.Keys);
            foreach (string buffId in buffs)
            {
                var def = _logic.Defs.buffs[buffId];
                double endTime = _logic.Data.self.buffs[buffId];
                // A strictly earlier end time deactivates at once. An end time equal to now is
                // scheduled.
                if (endTime < _logic.TimeProvider.GetTime())
                {
                    OnBuffTimeEnd(buffId, def.type);
                }
                else
                {
                    ITickEvent tickEvent = _logic.GlobalTicks.AddAt(endTime, () => OnBuffTimeEnd(buffId, def.type));
                    _timers.Add(new TimerInfo { tickEvent = tickEvent, buffId = buffId, buffType = def.type});
                }
            }
            _logic.Data.self.buffs.ItemChanged += BuffsOnItemChanged;
        }

        /// <summary>
        /// Disposes every pending tick but leaves the event subscriptions in place.
        /// </summary>
        private void Clean()
        {
            foreach (TimerInfo timer in _timers)
            {
                timer.tickEvent.Dispose();
            }
            _timers.Clear();
        }

        private void OnBuffTimeEnd(string buffId, string buffType)
        {
            // The tutorial stage starts in the completion callback for every buff type, not only
            // shields.
            _logic.Commands.DeactivateBuff(buffId, () => {
                _logic.Commands.StartTutorialStage("shieldOff0", false);
            });
        }

        /// <summary>
        /// Returns the remaining time of the first timer with that type, or 0 when none exists. For
        /// example, with ExpiresAt 500 and a current time of 380 it returns 120. Buffs already
        /// expired at rebuild have no timer.
        /// </summary>
        public double GetTimerTimeLeftOfBuffType(string buffType)
        {
            foreach (TimerInfo timer in _timers)
            {
                if (timer.buffType == buffType)
                {
                    return timer.tickEvent.ExpiresAt - _logic.TimeProvider.GetTime();
                }
            }
            return 0f;
        }

        public bool IsBuffOfTypeActive(string buffType)
        {
            // Reads stored buff data through the shared query instead of the local timers.
            return _logic.Queries.IsBuffOfTypeActive(buffType, _logic.TimeProvider.GetTime());
        }

        #endregion

        #region Private Properties
        private class TimerInfo
        {
            public ITickEvent tickEvent;
            public string buffId;
            public string buffType;
        }

        readonly private ISharedLogic _logic;
        readonly private System.Collections.Generic.List<TimerInfo> _timers = new System.Collections.Generic.List<TimerInfo>();

        #endregion

        public static class Type
        {
            /// <summary>
            /// Type name for use with the type-based queries above.
            /// </summary>
            public const string Shield = "shield";
        }
    }


}
