/*
 * Shows a dead hero's remaining revive time and the cost to speed it up, refreshing at most once
 * per 1000 time units. Init stores the clock and the hero and refreshes immediately. After that,
 * Unity's per-frame Update keeps the texts current while the hero is dead. Init must run before
 * the component's first frame, since Update reads the hero.
 */
using Elravan.Common;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class HeroCardDeathTimer : MonoBehaviour
    {
        [SerializeField] private Text _speedUpCostText = null;
        [SerializeField] private Text _timeLeftText = null;


        private TimeProvider _timeProvider;
        /// <summary>
        /// Starts at 0, so the first refresh after Init always runs.
        /// </summary>
        private double _lastTime;
        private HeroModel _hero;


        public void Init(TimeProvider timeProvider, HeroModel hero)
        {
            _timeProvider = timeProvider;
            _hero = hero;
            Update();
        }

        void Update()
        {
            if (!_hero.Dead)
                return;

            var time = _timeProvider.GetTime();

            
            // Throttles the text updates to about once per second of provider time.
            if (time < _lastTime + 1000)
                return;
            _lastTime = time;

            // Only reached while the hero is dead, where the code expects deathEndTime to have a
            // value.
            var timeLeft = (long)(_hero.Data.deathEndTime.Value - time);

            _timeLeftText.text = Converter.MsToFormatedString(timeLeft, false, false, false);

            // Shows the amount of the "real" resource in the computed speed-up cost.
            _speedUpCostText.text = _hero.CalculateSpeedUpCost().GetResource("real").ToString();
        }
    }

}
