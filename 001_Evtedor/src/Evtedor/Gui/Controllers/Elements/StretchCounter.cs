/*
 * After the base Counter takes its value, widens the counter background according to the number of
 * characters in that value, using a table of widths.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class StretchCounter : Counter
    {
        [SerializeField] protected RectTransform _counterBack;
        [SerializeField] protected int[] _stretchValues = new int[]{38, 46, 54};

        public override void SetValue(int value)
        {
            base.SetValue(value);

            int digitCount = value.ToString().Length;

            if (_stretchValues.Length == 0)
            {
                return;
            }

            // The index is the character count minus one; 1234 has four, which is more than the
            // three default entries, so it uses the last width, 54. A minus sign counts as a
            // character.
            int width = (_stretchValues.Length < digitCount) ? _stretchValues[_stretchValues.Length - 1] : _stretchValues[digitCount - 1];

            _counterBack.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
        }
    }
}
