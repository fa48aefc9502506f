/*
 * Measures frame rate in half-second intervals and keeps the current, minimum, maximum and running
 * average readings until Clear resets them.
 */
using UnityEngine;

namespace Evtedor.Utils {
    public class FpsMeter : MonoBehaviour {
        float _updateInterval = 0.5F;

        float _accum;
        int _frames;
        float _timeleft;
        int _accumFps;
        int _accumFpsCnt;

        public int CurFps { get; private set; }
        public int AverageFps { get; private set; }
        public int MinFps { get; private set; }
        public int MaxFps { get; private set; }

        void Awake() {
            _timeleft = _updateInterval;
            // MinFps starts at 60, so readings above 60 never lower it.
            MinFps = 60;
        }

        void Update() {
            // Frames with no elapsed time are skipped so the division below never divides by zero.
            if (Time.deltaTime <= 0F) {
                return;
            }
            _timeleft -= Time.deltaTime;
            // Each frame adds its instant rate. With timeScale 1 and deltaTime 0.02 it adds 50,
            // and the mean over the interval's frames becomes CurFps.
            _accum += Time.timeScale / Time.deltaTime;
            _frames++;

            // Interval ended - update fps values and start new interval
            if (_timeleft <= 0.0) {
                CurFps = Mathf.RoundToInt(_accum / _frames);

                if (CurFps > MaxFps) {
                    MaxFps = CurFps;
                }

                if (CurFps < MinFps) {
                    MinFps = CurFps;
                }

                _timeleft = _updateInterval;
                _accum = 0.0F;
                _frames = 0;

                _accumFps += CurFps;
                _accumFpsCnt++;

                // The average is the mean of the interval readings since Awake or Clear, not a
                // mean over frames.
                AverageFps = Mathf.RoundToInt(_accumFps / (float) _accumFpsCnt);
            }
        }

        /// <summary>
        /// Only the summary values are reset; CurFps and the interval in progress keep running.
        /// </summary>
        public void Clear() {
            _accumFps = 0;
            _accumFpsCnt = 0;
            MinFps = 60;
            MaxFps = 0;
            AverageFps = 0;
        }
    }
}
