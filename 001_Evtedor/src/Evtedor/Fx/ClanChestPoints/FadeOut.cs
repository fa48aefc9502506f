/*
 * Fades a CanvasGroup from 1 to 0 over 0.5 seconds in 0.04-second steps, then raises Done and
 * removes itself. Init must run before StartEffect.
 */
using System.Collections;
using UnityEngine;

namespace Evtedor.Fx.ClanChestPoints
{
    public class FadeOut : MonoBehaviour, IClanChestPointsEffect
    {
        CanvasGroup _canvasGroup;

        float _startTime;

        public event System.Action Done; 
        public void Init()
        {
            _canvasGroup = gameObject.GetComponent<CanvasGroup>();
        }

        public void StartEffect()
        {
            _startTime = Time.time;
            StartCoroutine(Fade());
        }

        IEnumerator Fade()
        {
            _canvasGroup.alpha = 1;
            var time = Time.time;
            while (time < _startTime + 0.5)
            {
                time = Time.time;
                // For example, at 0.2 seconds the alpha is 1 − 0.4 = 0.6. The last step can go
                // slightly below zero, and the assignment after the loop sets it to exactly 0.
                _canvasGroup.alpha = 1 - (time - _startTime) / 0.5f;
                yield return new WaitForSeconds(0.04f);
            }

            _canvasGroup.alpha = 0;

            if (Done != null)
            {
                Done.Invoke();
            }
            Destroy(this);
        }

    }
}
