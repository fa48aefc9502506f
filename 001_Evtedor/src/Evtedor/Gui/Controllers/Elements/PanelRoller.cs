/*
 * Animates a panel's height between a collapsed and an expanded size each time OnRollClicked runs.
 * Init must supply both height accessors first; until then clicks are ignored. The accessors are
 * read at click time, so the target heights reflect the current content. The panel raises start
 * and finish events for each direction. At quality level 0 it jumps straight to the final height.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
    public class PanelRoller : MonoBehaviour
    {
        public event Action Expanding;
        public event Action Expanded;
        public event Action Collapsing;
        public event Action Collapsed;

        [SerializeField]
        private RectTransform _rectTransform;
        [SerializeField]
        private float _animationTime = 0.3f;

        /// <summary>
        /// The running animation, kept so a new click can stop it.
        /// </summary>
        private IEnumerator _coroutine;
        private Func<float> _collapsedHeightAccessor;
        private Func<float> _expandedHeightAccessor;
        private bool _inited;

        public bool IsExpanded { get; private set; }

        public void Init(Func<float> collapsedHeightAccessor, Func<float> expandedHeightAccessor)
        {
            _inited = true;
            _collapsedHeightAccessor = collapsedHeightAccessor;
            _expandedHeightAccessor = expandedHeightAccessor;
        }

        public void OnRollClicked()
        {
            if (!_inited)
            {
                return;
            }

            // Stopping the current animation lets a new roll start from whatever height the panel
            // has reached.
            if (_coroutine != null)
            {
                StopCoroutine(_coroutine);
                _coroutine = null;
            }

            Action onFinish;
            float finalHeight;
            if (!IsExpanded)
            {
                if (Expanding != null)
                {
                    Expanding();
                }
                finalHeight = _expandedHeightAccessor();
                onFinish = () =>
                    {
                        IsExpanded = true;
                        if (Expanded != null)
                        {
                            Expanded();
                        }

                        _coroutine = null;
                    };
            }
            else
            {
                // IsExpanded turns false as soon as collapsing begins but becomes true only when
                // expansion finishes. A click during an expansion therefore still sees false and
                // starts expanding again.
                IsExpanded = false;
                if (Collapsing != null)
                {
                    Collapsing();
                }

                finalHeight = _collapsedHeightAccessor();
                onFinish = () =>
                    {
                        if (Collapsed != null)
                        {
                            Collapsed();
                        }

                        _coroutine = null;
                    };
            }

            //If low quality - no animation
            if (QualitySettings.GetQualityLevel() != 0)
            {
                _coroutine = AnimatePanel(_rectTransform, finalHeight, _animationTime, onFinish);
                StartCoroutine(_coroutine);
            }
            else
            {
                _rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, finalHeight);
                onFinish();
            }
        }

        /// <summary>
        /// Reads the start height once, then interpolates toward the target each frame. Mathf.Lerp
        /// clamps its factor, so the last frames before the loop ends stay at the target. With 0.3
        /// seconds at 60 frames per second this is about 19 frames. The final explicit set covers
        /// the case where the loop never ran.
        /// </summary>
        private IEnumerator AnimatePanel(RectTransform panel, float toHeight, float animationTime, Action onFinish)
        {
            float startHeight = panel.sizeDelta.y;
            float timePass = 0;

            while (timePass <= animationTime)
            {
                timePass += Time.deltaTime;
                panel.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Mathf.Lerp(startHeight, toHeight, timePass / animationTime));
                yield return null;
            }

            panel.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, toHeight);
            onFinish();
        }

        private void OnDestroy()
        {
            Expanding = null;
            Expanded = null;
            Collapsing = null;
            Collapsed = null;
            _coroutine = null;
            _collapsedHeightAccessor = null;
            _expandedHeightAccessor = null;
        }
    }
}
