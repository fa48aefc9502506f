/*
 * Bobs an object's local y between _margin and _margin + _amplitude along a sine wave with a
 * period of _period seconds. The original local y is restored when the object is destroyed. The
 * target y is absolute, not an offset from the starting height.
 */
using UnityEngine;

namespace Evtedor.Views.Behaviours
{
    public class Levitation : MonoBehaviour
    {
        [SerializeField]
        private float _twoPi = 2.0f * Mathf.PI;

        [SerializeField]
        private float _margin = 0.1f;

        [SerializeField]
        private float _amplitude = 0.2f;

        [SerializeField]
        private float _period = 1.2f;

        private float _cachedYPos;

        private float _startTime;

        void Start()
        {
            // Shifting the start back by three quarters of a period makes the first phase 3π/2,
            // where the sine is -1. Motion therefore begins at the lowest point, y = _margin.
            _startTime = Time.time - 0.75f * _period;
            _cachedYPos = transform.localPosition.y;
        }

        void Update()
        {
            var sin = Mathf.Sin(_twoPi * ((Time.time - _startTime) / (_period)));
            // Maps the sine from [-1, 1] to [0, 1], so the amplitude scales a range that starts at
            // zero.
            var normedSin = (sin + 1) / 2;
            var y = normedSin * _amplitude + _margin;
            SetYPos(y);
        }

        void OnDestroy()
        {
            SetYPos(_cachedYPos);
        }

        void SetYPos(float y)
        {
            var localPosition = transform.localPosition;
            localPosition.y = y;
            transform.localPosition = localPosition;
        }
    }
}
