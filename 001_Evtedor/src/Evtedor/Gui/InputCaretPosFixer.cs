/*
 * Pins an InputField's caret at a fixed spot above the text component. The spot is computed on
 * selection and scaled to screen size, and each LateUpdate puts the caret back there if it has
 * moved.
 */
using Evtedor.Gui.Canvases;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Gui
{
    [RequireComponent(typeof (InputField))]
    public class InputCaretPosFixer : MonoBehaviour, ISelectHandler
    {
        [SerializeField]
        private float _fixOffset;

        private RectTransform _caretTransform;
        private RectTransform _textTransform;
        private Vector3 _caretFixedPosition;


        public void OnSelect(BaseEventData eventData)
        {
            var input = gameObject.GetComponent<InputField>();
            if (input != null)
            {
                _textTransform = _textTransform ?? input.textComponent.transform as RectTransform;
                // The caret is the child named after this object plus " Input Caret"; ?? keeps the
                // first lookup across later selections.
                _caretTransform = _caretTransform ?? transform.Find(gameObject.name + " Input Caret") as RectTransform;
                var staticCanvasScaler = FindObjectOfType<StaticCanvas>().GetComponent<CanvasScaler>();

                if (_textTransform != null)
                {
                    // The offset grows with the ratio of screen height to reference height, raised
                    // to the power 1.6. For example, 1080 against 720 gives 1.5^1.6 ≈ 1.91, so an
                    // offset of 10 lifts the caret about 19 units.
                    _caretFixedPosition = _textTransform.localPosition + Vector3.up * _fixOffset*Mathf.Pow(Screen.height/staticCanvasScaler.referenceResolution.y, 1.6f);
                }
            }
        }

        private void LateUpdate()
        {
            if (_caretTransform != null && _caretTransform.localPosition != _caretFixedPosition)
            {
                _caretTransform.anchoredPosition = _caretFixedPosition;
            }
        }
    }
}
