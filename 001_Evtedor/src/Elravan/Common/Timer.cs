using System;
using UnityEngine;

namespace Elravan.Common
{
    /// <summary>
    /// Calls an action once after a delay in seconds, then destroys itself. Real-time timers run on
    /// unscaled time, the others follow Time.timeScale.
    /// </summary>
    public class Timer : MonoBehaviour
    {
        private float _timeLeft;
        private bool _realtime;
        private Action _action;

        public static Timer Create(float delay, Action action, bool realtime = true)
        {
            var timer = new GameObject("Timer").AddComponent<Timer>();
            timer._timeLeft = delay;
            timer._realtime = realtime;
            timer._action = action;
            return timer;
        }

        /// <summary>
        /// Stops the timer before it fires and clears the reference; a null timer is left alone.
        /// </summary>
        public static void DestroyTimer(ref Timer timer)
        {
            if (timer != null)
            {
                timer._action = null;
                Destroy(timer.gameObject);
            }
            timer = null;
        }

        private void Update()
        {
            _timeLeft -= _realtime ? Time.unscaledDeltaTime : Time.deltaTime;
            if (_timeLeft > 0 || _action == null)
            {
                return;
            }

            var action = _action;
            _action = null;
            Destroy(gameObject);
            action();
        }
    }
}
