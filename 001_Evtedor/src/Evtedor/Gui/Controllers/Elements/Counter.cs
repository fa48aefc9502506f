/*
 * Shows an integer badge whose graphics are turned off when the value is below _minValue or when
 * the static HideAllCounters flag is set. SetValue stores the value, activates the object, and
 * sets every child Graphic's enabled state. Update reapplies the value whenever the global flag
 * differs from this counter's last copy, and OnEnable reapplies it on activation.
 */
using Evtedor.Gui.Controllers.Elements;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class Counter : MonoBehaviour
    {
        public static bool HideAllCounters = false;

        [SerializeField]
        protected UnityEngine.UI.Text _couterText = null;

        [SerializeField]
        protected int _minValue = 0;

        protected int _value;

        protected bool _isHidden;

        public virtual void SetValue(int value)
        {
            _value = value;
            gameObject.SetActive(true);
            Graphic[] comps = gameObject.GetComponentsInChildren<Graphic>();

            foreach (var comp in comps)
            {
                comp.enabled = !_isHidden && !(value < _minValue);
            }

            _couterText.text = value.ToString();
        }

        void Update()
        {
            if (HideAllCounters != _isHidden)
            {
                _isHidden = HideAllCounters;
                SetValue(_value);
            }
        }

        void OnEnable()
        {
            SetValue(_value);
        }
    }
}
