/*
 * Adapts Unity UI for right-to-left locales. RtlInputFixer flips the InputField alignment, shows
 * the ArabicFixerPro output when editing ends, and puts the raw input back once the field regains
 * focus. RtlMirrorFlipper mirrors a target RectTransform at Start, flips listed elements back, and
 * can un-mirror mirrored Text children and mark tooltips as flipped.
 */
using System.Linq;
using Elravan.Log;
using Elravan.Locale;
using Evtedor.Extension;
using Evtedor.Gui.Controllers;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Locales
{
    [RequireComponent(typeof(InputField))]
    public class RtlInputFixer : MonoBehaviour
    {
        private InputField _inputField;
        private bool _wasFocused;
        /// <summary>
        /// Raw text of the last finished edit, written back on the next focus and then set to null.
        /// Reset leaves it empty rather than null, so the next focus writes an empty string into
        /// the field.
        /// </summary>
        private string _unfixedStr;
        private readonly ArabicFixerPro _fixer = new ArabicFixerPro();

        public void OnInputFinished(string input)
        {
            if (_inputField == null) return;
            
            _unfixedStr = input;
            var fixedStr = _fixer.Fix(input);
            Tracer.Log(string.Format("Fixing input string, original: {0}, result: {1}", _unfixedStr, fixedStr), TagType.Locale);
            _inputField.text = fixedStr;
        }
        

        public void Reset()
        {
            _unfixedStr = string.Empty;
            _wasFocused = false;
        }

        private void Awake()
        {
            
            // Non-RTL locales stop here with the component disabled, so Update never runs and the
            // InputField is never looked up or changed.
            if (Elravan.Locale.Locale.Current == null || !Elravan.Locale.Locale.Current.RTL)
            {
                enabled = false;
                return;
            }
            
            _inputField = gameObject.GetComponent<InputField>();
            if (_inputField == null)
            {
                throw new System.Exception("InputField is not found on " + gameObject.name + " object");
            }
            
            _inputField.onEndEdit.AddListener(OnInputFinished);

            if (Elravan.Locale.Locale.Current != null && Elravan.Locale.Locale.Current.RTL)
            {
                _inputField.textComponent.FlipAlignment();
            }
        }

        private void Update()
        {
            // Only focus transitions pass: on the frame the field gains focus the raw text is
            // restored, while losing focus only records the new state.
            if (_wasFocused == _inputField.isFocused) return;

            if (_inputField.isFocused && _unfixedStr != null)
            {
                _inputField.text = _unfixedStr;
                _unfixedStr = null;
            }
            _wasFocused = _inputField.isFocused;
        }
    }

    /// <summary>
    /// Reverse an anchor of the object texts and sprites, to make it flipped relative to the origin.
    /// Anchor of the origin should be set to the center of the object.
    /// </summary>
    internal class RtlMirrorFlipper : MonoBehaviour
    {
        [SerializeField] private bool _flipTooltips = true;
        [SerializeField] private RectTransform _flipTarget;
        [SerializeField] private RectTransform[] _backFlipElements;
        [SerializeField] private bool _flipAllText;

        private void Start()
        {
            if (!Elravan.Locale.Locale.Current.RTL) return;

            // _backFlipElements get a second negation, so under the mirrored target their net x
            // scale is positive again.
            Flip(_flipTarget);

            foreach (var element in _backFlipElements)
            {
                if (element == null) continue;
                Flip(element);
            }
            
            TryFlipTexts();
            TryFlipTooltips();
        }

        private void TryFlipTexts()
        {
            if (!_flipAllText) return;

            // Only Text still mirrored in world space (lossyScale.x ≤ 0) after the flips above is
            // un-mirrored, so text already restored is not flipped twice.
            var texts = _flipTarget
                .GetComponentsInChildren<Text>(true)
                .Where(t => t.transform.lossyScale.x <= 0)
                .ToList();

            foreach (var text in texts)
            {
                text.FlipAlignment();
                Flip(text.rectTransform);
            }
        }

        private void TryFlipTooltips()
        {
            if (!_flipTooltips) return;
            var tooltips = _flipTarget.GetComponentsInChildren<ButtonHelpTooltip>(true);
            foreach (var tooltip in tooltips)
            {
                tooltip.RtlFlipped = true;
            }
        }

        /// <summary>
        /// Keeps the rect in place when anchors are collapsed. The offset is (old pivot − new
        /// pivot) × size: for pivot.x 0 → 0.5 on a 200-wide rect, d.x is −0.5 and v.x is −100, so
        /// localPosition moves by +100. Stretched rects only get the new pivot.
        /// </summary>
        private void SetPivot(RectTransform target, Vector2 pivot)
        {
            if (target.anchorMin != target.anchorMax)
            {
                target.pivot = pivot;
                return;
            }

            var sz = target.rect.size;
            var d = target.pivot - pivot;
            var v = new Vector3(d.x * sz.x, d.y * sz.y);
            target.pivot = pivot;
            target.localPosition -= v;
        }

        private void Flip(RectTransform target)
        {
            // Centring the pivot first makes the negative x scale mirror the rect in place rather
            // than around its edge.
            SetPivot(target, new Vector2(0.5f, target.pivot.y));
            target.localScale = new Vector3(
                -target.localScale.x,
                target.localScale.y,
                target.localScale.z);
        }
    }
}
