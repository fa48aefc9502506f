/*
 * Draws a health bar whose width follows a damage proxy's health percent, starting from the width
 * the image had in Awake. While the proxy's ticking state runs, Update grows the bar from that
 * percent toward full width over the tick's duration.
 */
using Assets.Scripts.Evtedor.Views;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class HealthProgressBar : MonoBehaviour
    {
        [SerializeField]
        private Image _image;

        private Rect _startRect;
        private float _damagePct;
        private IDamageStateProxy _damageProxy;

        #region Init

        private void Awake()
        {
            // The width captured here is the full-health width, so it must be read before Init
            // shrinks the image.
            _startRect = _image.rectTransform.rect;
        }

        public void Init(IDamageStateProxy damageProxy)
        {
            _damageProxy = damageProxy;

            // A null proxy leaves the bar at its current width, and Update then does nothing.
            if (_damageProxy == null)
            {
                return;
            }

            _damagePct = _damageProxy.HealthPercent;

            _image.rectTransform.sizeDelta = new Vector2(_startRect.width*_damagePct, _startRect.height);
        }

        #endregion

        private void Update()
        {
            if(_damageProxy == null || _damageProxy.TickingState == null || !_damageProxy.TickingState.Ticking)
            {
                return;
            }

            var elapsed = _damageProxy.TickingState.GetElapsedTime();
            var duration = _damageProxy.TickingState.GetDuration();
            // Health rises linearly from the starting percent to 1; with 0.4 at the start and 30
            // of 60 seconds elapsed, progress is 0.4 + 0.6 × 0.5 = 0.7.
            var progress = Mathf.Clamp(_damagePct + ((1f - _damagePct)*(elapsed/duration)), 0f, 1f);

            _image.rectTransform.sizeDelta = new Vector2(_startRect.width*progress, _startRect.height);
        }

        private void OnDestroy()
        {
            _damageProxy = null;
        }
    }
}
