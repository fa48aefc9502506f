/*
 * One bar segment made of a points button and a fill strip. The fill strip's right edge is pulled
 * in according to a fill fraction once layout has given the strip its width.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
    public class SubscriptionSegmentElement : MonoBehaviour
    {
        [SerializeField]
        private SubscriptionPointsElement _points;
        [SerializeField]
        private RectTransform _fill;
        [SerializeField]
        private CanvasGroup _fillAlpha;
        private float _fillPct;

        public void Init(string spriteId, string text, Action cb, float fillPct)
        {
            _points.InitWithResource(spriteId, text, cb);
            // The fill stays invisible until it is resized, so the full-width strip never shows
            // for a frame.
            _fillAlpha.alpha = 0f;
            _fillPct = fillPct;
            StartCoroutine(RecalcSize());
        }

        public void SetSelected(bool selected)
        {
            _points.SetSelected(selected);
        }

        private IEnumerator RecalcSize()
        {
            // Waits for end of frame so that layout has set the fill's rect width.
            yield return new WaitForEndOfFrame();
            // Width 200 with fill 0.25 pulls the right edge in by 150, plus one more unit.
            float offset = _fill.rect.width * (1f - _fillPct);
            _fill.offsetMax = new Vector2(-offset - 1f, _fill.offsetMax.y);
            _fillAlpha.alpha = 1f;
        }
    }
}
