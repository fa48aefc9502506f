/*
 * Shows a countdown to the end of the headhunting final reward. Init gives the countdown its time
 * source, and SetEndTime switches the countdown on and sets its target time.
 */
using Elravan.Common;
using Evtedor.Gui;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
    public class HeadhuntingFinalRewardIndicator : MonoBehaviour
    {
        [SerializeField]
        private CountdownLabel _countdown;
        
        public void Init(TimeProvider timeProvider)
        {
            _countdown.Init(timeProvider);
        }

        public void SetEndTime(double endTime)
        {
            _countdown.enabled = true;
            _countdown.SetEndTime(endTime);
        }
    }
}
