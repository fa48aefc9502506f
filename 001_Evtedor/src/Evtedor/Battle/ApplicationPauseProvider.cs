/*
 * Turns Unity's application pause callbacks into a Paused event carrying the pause state and, on
 * resume, the time away in milliseconds scaled by Time.timeScale.
 */
using System;
using UnityEngine;

namespace Evtedor.Battle
{
    public class ApplicationPauseProvider : MonoBehaviour
    {
        private int _startPauseTick;

        public event Action<bool, int> Paused;

        private void OnApplicationPause(bool pause)
        {
            int pauseElapsed = 0;

            if (pause)
            {
                _startPauseTick = Environment.TickCount;
            }
            else
            {
                // For example, paused at tick 10000 and resumed at 13000 with timeScale 2 gives
                // 6000; a resume with no recorded pause gives 0.
                pauseElapsed = _startPauseTick == 0 ? 0 : (int)((Environment.TickCount - _startPauseTick) * Time.timeScale);
                _startPauseTick = 0;
            }

            if (Paused != null)
            {
                Paused(pause, pauseElapsed);
            }
        }

        private void OnDestroy()
        {
            // Drops all subscribers when the component is destroyed.
            Paused = null;
        }
    }
}
