using System;
using System.Collections;
using UnityEngine;

namespace Elravan.Common.Timers
{
    /// <summary>
    /// Timers run as coroutines of a behaviour, so they stop with it. The returned enumerator is
    /// what StopBehaviourTimer stops.
    /// </summary>
    public static class BehaviourTimer
    {
        public static IEnumerator StartBehaviourTimer(this MonoBehaviour behaviour, float delay, Action action)
        {
            return StartBehaviourTimer(behaviour, delay, false, false, action);
        }

        public static IEnumerator StartBehaviourTimer(this MonoBehaviour behaviour, float delay, bool repeat, Action action)
        {
            return StartBehaviourTimer(behaviour, delay, repeat, false, action);
        }

        /// <summary>
        /// Calls the action after the delay in seconds, and again every delay if it repeats.
        /// Real-time timers run on unscaled time, the others follow Time.timeScale.
        /// </summary>
        public static IEnumerator StartBehaviourTimer(this MonoBehaviour behaviour, float delay, bool repeat, bool realtime, Action action)
        {
            var timer = Run(delay, repeat, realtime, action);
            behaviour.StartCoroutine(timer);
            return timer;
        }

        /// <summary>
        /// Stops the timer and clears the reference; a null timer is left alone.
        /// </summary>
        public static void StopBehaviourTimer(this MonoBehaviour behaviour, ref IEnumerator timer)
        {
            if (timer != null)
            {
                behaviour.StopCoroutine(timer);
            }
            timer = null;
        }

        private static IEnumerator Run(float delay, bool repeat, bool realtime, Action action)
        {
            do
            {
                for (var time = 0f; time < delay; time += realtime ? Time.unscaledDeltaTime : Time.deltaTime)
                {
                    yield return null;
                }
                action();
            }
            while (repeat);
        }
    }
}
