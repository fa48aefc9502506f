/*
 * Fades a UI element in while growing it and drifting it upward over half a second, then raises
 * Done and removes itself. Init must run before StartEffect to cache the CanvasGroup and
 * RectTransform. Fade and Move run as two coroutines that share _startTime, and only Move raises
 * Done.
 */
using System.Collections;
using Evtedor.Common;
using UnityEngine;

namespace Evtedor.Fx.ClanChestPoints
{
    public class FadeIn : MonoBehaviour, IClanChestPointsEffect
    {
        CanvasGroup _canvasGroup;
        RectTransform _rect;

        float _startTime;
        /// <summary>
        /// Seconds between updates. Steps happen at this rate, not every frame.
        /// </summary>
        float _updateFrequency = 0.04f;
        float _scaleMagnitude = 0.3f;
        float _fadeTime = 0.5f;
        float _moveTime = 0.5f;
        float _movePxAmount = 45;

        public event System.Action Done;

        public void Init()
        {
            _canvasGroup = gameObject.GetComponent<CanvasGroup>();
            _rect = gameObject.RectTransform();
        }

        public void StartEffect()
        {
            _startTime = Time.time;
            StartCoroutine(Fade());
            StartCoroutine(Move());
        }

        IEnumerator Fade()
        {
            _canvasGroup.alpha = 0;
            var time = Time.time;
            while (time < _startTime + _fadeTime)
            {
                time = Time.time;
                _canvasGroup.alpha = (time - _startTime) / _fadeTime;
                // Scale grows linearly by up to 0.3. For example, at 0.25 seconds it is 1 + 0.5 ×
                // 0.3 = 1.15, and the last step can land slightly past 1.3. The scale is not reset
                // afterwards.
                _rect.localScale = Vector3.one * (1f + ((time - _startTime) / 0.5f) * _scaleMagnitude);
                yield return new WaitForSeconds(_updateFrequency);
            }

            _canvasGroup.alpha = 1;
        }

        IEnumerator Move()
        {
            var time = Time.time;
            while (time < _startTime + _moveTime)
            {
                var tmp = Time.time;
                // Moves by the time actually elapsed, at 45 pixels per second, which is about 22.5
                // pixels over 0.5 seconds.
                var dT = tmp - time;
                time = tmp;
                _rect.anchoredPosition = new Vector2(_rect.anchoredPosition.x, _rect.anchoredPosition.y + dT * _movePxAmount);
                yield return new WaitForSeconds(_updateFrequency);
            }

            if (Done != null)
            {
                Done.Invoke();
            }

            // Removes only this component, leaving the label for the next queued step.
            Destroy(this);
        }

    }
}
