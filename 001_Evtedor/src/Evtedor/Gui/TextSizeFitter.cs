/*
 * Sizes the element along one axis to the Text's preferred size plus padding. It sets the
 * LayoutElement minimum and the RectTransform size, recomputing whenever the Text's layout turns
 * dirty, including in the editor.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.Gui {
    /// <summary>
    /// fits ui text size
    /// </summary>
    [ExecuteInEditMode]
    [RequireComponent(typeof(LayoutElement))]
    public class TextSizeFitter : MonoBehaviour {
        [SerializeField] private Text _text;
        [SerializeField] private Vector2 _padding;
        [SerializeField] private bool _fitWidth;
        [SerializeField] private bool _fitHeight;

        private LayoutElement _layoutElement;

        /// <summary>
        /// Runs once on enable to pick up changes made while disabled; OnDisable removes the
        /// callback.
        /// </summary>
        private void OnEnable() {
            if (_layoutElement == null) {
                _layoutElement = GetComponent<LayoutElement>();
            }

            OnTextLayoutChange();
            _text.RegisterDirtyLayoutCallback(OnTextLayoutChange);
        }

        private void OnDisable() {
            _text.UnregisterDirtyLayoutCallback(OnTextLayoutChange);
        }

        /// <summary>
        /// Width wins when both flags are set. Preferred width 120 with padding.x 10 gives minWidth
        /// 130 and sizeDelta.x 130.
        /// </summary>
        private void OnTextLayoutChange () {
            var rect =  (RectTransform)_layoutElement.transform;
            if (_fitWidth) {
                _layoutElement.minWidth = _text.preferredWidth + _padding.x;
                rect.sizeDelta = new Vector2(_layoutElement.minWidth, rect.sizeDelta.y);
            } else if (_fitHeight) {
                _layoutElement.minHeight = _text.preferredHeight + _padding.y;
                rect.sizeDelta = new Vector2(rect.sizeDelta.x, _layoutElement.minHeight);
            }
        }

        public void ForceUpdate () {
            OnTextLayoutChange();
        }
    }
}
