/*
 * Keeps the LayoutElement minimum width at the Text's preferred width plus padding, capped at
 * _maxWidth, and refreshes it whenever the layout turns dirty.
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
    public class TextWidthFitter : MonoBehaviour {
        [SerializeField] private Text _text;
        [SerializeField] private float _padding;
        [SerializeField] private float _maxWidth = 1920;

        private LayoutElement _layoutElement;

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

        private void OnTextLayoutChange () {
            // Only minWidth changes. A preferred width of 1900 plus padding 40 gives min(1940,
            // 1920) = 1920.
            _layoutElement.minWidth = Mathf.Min(_text.preferredWidth + _padding, _maxWidth);
        }
    }
}
