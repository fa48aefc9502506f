/*
 * Slides the label linearly from its current anchored position to a target position over 0.5
 * seconds in 0.02-second steps, then raises Done and removes itself. Init must run before
 * StartEffect.
 */
using System.Collections;
using Evtedor.Common;
using UnityEngine;

namespace Evtedor.Fx.ClanChestPoints
{
    public class MoveToScreenPos : MonoBehaviour, IClanChestPointsEffect
    {

        RectTransform _rect;
        Vector3 _targetScreenPos;

        float _startTime;

        public event System.Action Done; 
        public void Init(Vector3 targetScreenPos)
        {
            _targetScreenPos = targetScreenPos;
            _rect = gameObject.RectTransform();
        }

        public void StartEffect()
        {
            _startTime = Time.time;
            StartCoroutine(Move());
        }

        IEnumerator Move()
        {
            var time = Time.time;

            // The start position is read when the coroutine begins, not in Init, so any movement
            // from earlier queued steps is kept.
            var startPos = _rect.anchoredPosition;
            while (time < _startTime + 0.5f)
            {
                time = Time.time;
                // Vector2.Lerp clamps its factor to 0..1, so a late last step still lands exactly
                // on the target. The target's z value is dropped.
                _rect.anchoredPosition = Vector2.Lerp(startPos, _targetScreenPos, ((time - _startTime) / 0.5f));
                yield return new WaitForSeconds(0.02f);
            }

            if (Done != null)
            {
                Done.Invoke();
            }

            Destroy(this);
        }
    }
}
