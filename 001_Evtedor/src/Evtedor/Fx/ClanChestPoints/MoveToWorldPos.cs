/*
 * Moves the label toward a world-space point over 0.3 seconds in 0.02-second steps, then raises
 * Done and removes itself. Because the target is projected again at every step, the label follows
 * the point as the active camera moves.
 */
using System.Collections;
using Evtedor.Common;
using UnityEngine;

namespace Evtedor.Fx.ClanChestPoints
{
    public class MoveToWorldPos : MonoBehaviour, IClanChestPointsEffect
    {
        RectTransform _rect;
        Vector3 _targetWorldPos;

        float _startTime;

        public event System.Action Done;
        public void Init(Vector3 targetWorldPos)
        {
            _targetWorldPos = targetWorldPos;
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

            var startPos = _rect.anchoredPosition;
            while (time < _startTime + 0.3f)
            {
                time = Time.time;
                // WorldToScreenPoint gives pixel coordinates plus depth. The depth is dropped when
                // the point is used as a Vector2, and the clamped Lerp ends exactly on the
                // projected point.
                var targetScreenPos = CameraManager.Instance.ActiveCamera.WorldToScreenPoint(_targetWorldPos);
                _rect.anchoredPosition = Vector2.Lerp(startPos, targetScreenPos, ((time - _startTime) / 0.3f));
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
