/*
 * Base for animated progress bars that redraw only when the value or the capacity actually
 * changes. Awake stores the image's starting rect so subclasses can scale its width from it.
 * Setting the capacity always redraws at once, while setting the value can animate.
 */
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public abstract class ProgressBar : ProgresBase
    {
        [SerializeField] protected Image _progressBar;
        [SerializeField] protected float _fillDuration = 1.0f;
        protected float _progress;
        protected Rect _startRect;

        private void Awake()
        {
            if (_progressBar == null
                )
                return;

            var rectTransform = _progressBar.rectTransform;
            if (rectTransform != null)
                _startRect = rectTransform.rect;
        }

        public override void SetValue(long value, bool immediate = false)
        {
            // The comparison must happen before base.SetValue overwrites _currentValue, or the
            // change could never be seen.
            bool recalc = value != _currentValue;
            base.SetValue(value, immediate);
            if (recalc)
            {
                Recalculate(immediate);
            }
        }

        public override void SetCapacity(long value)
        {
            bool recalc = (value != _capacity);
            base.SetCapacity(value);
            if (recalc)
            {
                // A change of capacity is always applied at once, without animation.
                Recalculate(true);
            }
        }

        protected abstract void Recalculate(bool immediate);
    }
}
