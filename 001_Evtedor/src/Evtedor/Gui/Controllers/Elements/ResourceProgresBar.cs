/*
 * Animates a resource bar from its current fill toward the target fill over _fillDuration. The bar
 * is drawn either by fillAmount or, in sliced mode, by resizing its width from the rect stored in
 * Awake. Recalculate sets a new target and restarts the animation. Update then steps the bar each
 * frame until it reaches the target, and the label shows the animated amount next to the capacity.
 */
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class ResourceProgresBar : ProgressBar
    {
        [SerializeField] private bool _sliced;
        /// <summary>
        /// _startProgress and _curProgress are fill ratios from 0 to 1, and _startTime is when the
        /// current animation began.
        /// </summary>
        private float _startProgress;
        private float _curProgress;
        private float _startTime;
        /// <summary>
        /// Update skips all work once this is true. Recalculate and Reset set it back to false.
        /// </summary>
        private bool _recalculated;

        public void Start()
        {
            if (_sliced)
                SlicedUpdate();
            else
                FilledUpdate();
        }

        public void Update()
        {
            if (_recalculated)
                return;

            if (_sliced)
                SlicedUpdate();
            else
                FilledUpdate();

            // The bar counts as finished only when the drawn fill matches the target within float
            // epsilon, and from then on Update stops.
            _recalculated = Mathf.Abs(_curProgress - _progress) <= Mathf.Epsilon;
        }

        public override void Reset()
        {
            base.Reset();
            _progress = _startProgress = _startTime = 0f;
            _recalculated = false;
            if (_sliced)
                SlicedUpdate();
            else
                FilledUpdate();
        }

        protected override void Recalculate(bool immediate)
        {
            _startTime = Time.time;
            // The new animation starts from the fill that is currently drawn, so a change in the
            // middle of an animation continues smoothly.
            _startProgress = _curProgress;
            // With no capacity the bar drops to zero instead of dividing
            // by zero.
            if (_capacity > Mathf.Epsilon)
                _progress = (float)_currentValue / _capacity;
            else
                _progress = _startProgress = 0f;

            // With immediate, start and target are the same, so the next frame jumps straight to
            // the target fill.
            if (immediate)
                _startProgress = _progress;

            _recalculated = false;
        }

        void FilledUpdate()
        {
            // Lerp clamps its factor to 0 to 1. For example, with capacity 200, value 50, a start
            // of 0 and _fillDuration 1, after 0.5 s the fill is 0.125 and the label shows 25 as
            // the first number.
            _curProgress = Mathf.Lerp(_startProgress, _progress, (Time.time - _startTime) / _fillDuration);
            SetText(string.Format(_format, Formatter.SplitNumber(Mathf.RoundToInt(_capacity * _curProgress)), _capacity.SplitNumber()));
            _progressBar.fillAmount = _curProgress;
        }

        void SlicedUpdate()
        {
            _curProgress = Mathf.Lerp(_startProgress, _progress, (Time.time - _startTime) / _fillDuration);
            SetText(string.Format(_format, Formatter.SplitNumber(Mathf.RoundToInt(_capacity * _curProgress)), _capacity.SplitNumber()));
            // The width is a share of the width stored in Awake, so a fill of 0.5 makes the bar
            // half as wide as at start while its height stays the same.
            var newWidth = _startRect.width * _curProgress;
            _progressBar.rectTransform.sizeDelta = new Vector2(newWidth, _startRect.height);
        }

        void SetText(string text)
        {
            if (_valueText == null)
            return;

            _valueText.text = text;
        }
    }
}
