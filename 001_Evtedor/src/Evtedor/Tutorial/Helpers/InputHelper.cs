/*
 * Tutorial helper that narrows input to one clickable object and provides a timed skip.
 * UnlockObject resolves the target id and hands it to the extended input module. The value can be
 * a literal id, or a marker that is swapped for the last captured or last opened cell from game
 * data. TimerHandler schedules a one-shot tick that fires the skip action, and ClearSkipEvents
 * disposes a pending tick so it cannot fire after the step is cleared.
 */
using Elravan.Common;
using Evtedor.Input;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Tutorial.Helpers
{
    public class InputHelper : BaseHelper
    {
        private readonly ITickScheduler _tickScheduler;
        /// <summary>
        /// Pending skip timer; null when nothing is scheduled, after it has fired, or after it was
        /// cleared.
        /// </summary>
        private ITickEvent _tick;
        private ISharedLogic _logic;

        public InputHelper(IDataCenter dataCenter, ITickScheduler tickScheduler, ISharedLogic logic) : base(dataCenter)
        {
            _logic = logic;
            _tickScheduler = tickScheduler;
        }

        [ActionHandler(TutorStartActionType.UnlockObject)]
        public void UnlockObject(string value, Dictionary<string, string> additionalParams)
        {
            var unlockObject = value;
            if (value == LastCapturedCell)
            {
                // With a lastCapturedSellType parameter the cell comes from the global map model
                // for that type; otherwise the tutorial captured cell stored in shared data is
                // used.
                if (additionalParams != null && additionalParams.ContainsKey("lastCapturedSellType"))
                {
                    unlockObject = _dataCenter.GlobalMapModel.GetLastCapturedCell(additionalParams["lastCapturedSellType"]);
                }
                else
                {
                    unlockObject = _logic.Data.self.tutorialCapturedCellId;
                }
            }
            else if (value == LastOpenedCell)
            {
                unlockObject = _logic.Data.self.globalMap.lastOpenedCell;
            }
            EventSystemManager.ExtendedInputModule.SetClickableObject(unlockObject);
            // Resource effects are shown only when value is null or empty, so any object unlock
            // hides them.
            _dataCenter.MapView.ShowResourceEffects(string.IsNullOrEmpty(value));
        }

        [SkipHandler(TutorSkipActionType.Timer)]
        protected void TimerHandler(string value, Dictionary<string, string> additionalParams)
        {
            long seconds;
            // A non-numeric value schedules nothing here.
            if (!long.TryParse(value, out seconds)) return;
            _tick = _tickScheduler.AddIn(seconds, TickOnComplete);
        }

        private void TickOnComplete()
        {
            // Nulled before firing so a later ClearSkipEvents does not dispose a tick that already
            // completed.
            _tick = null;
            FireSkipAction();
        }

        public override void ClearSkipEvents()
        {
            if (_tick == null) return;
            _tick.Dispose();
            _tick = null;
        }
    }
}
