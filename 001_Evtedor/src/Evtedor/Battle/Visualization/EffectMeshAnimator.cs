using System;
using System.Collections;
using UnityEngine;

namespace Evtedor.Battle.Visualization
{
    /// <summary>
    /// Plays a mesh effect's animation once and raises OnDone when it has run its length.
    /// </summary>
    public class EffectMeshAnimator : MonoBehaviour
    {
        [SerializeField]
        private Animation _animation;
        /// <summary>
        /// Used when there is no Animation clip to take the length from.
        /// </summary>
        [SerializeField]
        private float _duration = 1f;

        public event Action OnDone;

        public void BeginAnimation()
        {
            StopAllCoroutines();
            var length = _duration;
            if (_animation != null && _animation.clip != null)
            {
                _animation.Play();
                length = _animation.clip.length;
            }
            StartCoroutine(RaiseDone(length));
        }

        private IEnumerator RaiseDone(float delay)
        {
            yield return new WaitForSeconds(delay);
            if (OnDone != null)
            {
                OnDone();
            }
        }
    }
}
