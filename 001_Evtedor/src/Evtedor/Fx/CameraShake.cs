/*
 * Jitters the transform's local position for a set time after BeginShake, with the jitter
 * shrinking as the remaining time counts down. Awake keeps the configured duration so each
 * BeginShake can restart from it. Update adds a random offset each frame and restores the base
 * position when the time runs out.
 */
using UnityEngine;

namespace Evtedor.Fx
{
    public class CameraShake : MonoBehaviour
    {
        public float _shakeAmount = 0.7f;
        public float _shakeDuration;

        private Vector3 _originalPos;
        private float _shakeDurationCatche;
        private bool _shakeDone = true;

        private Transform _camTransform;
        private Vector3 _lastOffset;
        private Vector3 _lastPos;

        void Awake()
        {
            _shakeDurationCatche = _shakeDuration;
            _camTransform = transform;
        }

        public void BeginShake()
        {
            _shakeDuration = _shakeDurationCatche;
            _lastPos = transform.localPosition;
            _shakeDone = false;
        }

        void Update()
        {
            if (_shakeDone)
                return;

            if (_shakeDuration > 0)
            {
                // If something else moved the transform since the last frame, the base position is
                // recomputed without the last offset, so the shake follows that movement instead
                // of pulling back.
                if (transform.localPosition - _lastOffset != _lastPos)
                {
                    _lastPos = transform.localPosition - _lastOffset;
                }

                // The radius scales with remaining time: amount 0.7 with 0.5 seconds left gives
                // offsets up to 0.35 units.
                _lastOffset = Random.insideUnitSphere * _shakeAmount * _shakeDuration;
                _camTransform.localPosition = _lastPos + _lastOffset;

                _shakeDuration -= Time.deltaTime;
                return;
            }
            else
            {
                _shakeDone = true;
                _shakeDuration = 0.0f;
                // Puts the transform back at its base position so no offset is left behind.
                _camTransform.localPosition = _lastPos;
                _lastOffset = Vector3.zero;
            }
        }
    }
}
