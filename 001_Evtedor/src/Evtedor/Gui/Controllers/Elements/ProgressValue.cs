/*
 * ProgresBase keeps a current value and a capacity, using -1 as "not set" until a value arrives or
 * Reset is called. ProgressValue builds its text from both through _format, whose {0} is the value
 * and {1} is the capacity. It can split the numbers for display, and offers position, size and
 * icon helpers that do nothing when their component is not assigned.
 */
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class ProgresBase : MonoBehaviour
    {
        [SerializeField] protected Text _valueText;
        [SerializeField] protected Image _valueImage;
        [SerializeField] protected string _format = "{0}";
        /// <summary>
        /// -1 means the value has not been set yet. Reset restores it, and until a real value
        /// arrives the formatted text shows -1.
        /// </summary>
        protected long _capacity = -1;
        protected long _currentValue = -1;

        public void SetFormat(string format)
        {
            _format = format;
        }
        public virtual void SetValue(long value, bool immediate = false)
        {
            _currentValue = value;
        }

        public virtual void SetCapacity(long value)
        {
            _capacity = value;
        }

        public Text Text { get { return _valueText; } }

        public virtual void Reset()
        {
            _capacity = -1;
            _currentValue = -1;
        }
    }

  public class ProgressValue : ProgresBase
  {
    [SerializeField] private RectTransform _rectTransform;
    [SerializeField] private bool _useNumberSplitter = true;

    public override void SetValue(long value, bool immediate = false)
    {
      base.SetValue(value, immediate);
      // The text is rebuilt on every call. With _format "{0}/{1}", a value of 50 and a capacity of
      // 200, it shows the two numbers separated by a slash, passed through SplitNumber when that
      // option is on.
      _valueText.text = string.Format(_format, _useNumberSplitter ? _currentValue.SplitNumber() : _currentValue.ToString(),
          _useNumberSplitter ? _capacity.SplitNumber() : _capacity.ToString());
    }

    public override void SetCapacity(long value)
    {
      base.SetCapacity(value);
      // Setting the capacity goes back through SetValue with the stored value, so the text always
      // reflects both numbers.
      SetValue(_currentValue);
    }

    public void SetPos(Vector2 pos)
    {
      if (_rectTransform == null)
        return;

      _rectTransform.anchoredPosition = pos;
    }

    public Vector2 GetSize()
    {
      if (_rectTransform == null)
        return Vector2.zero;

      return _rectTransform.sizeDelta;
    }

    public void SetIcon(Sprite icon)
    {
      if (_valueImage == null)
        return;

      _valueImage.sprite = icon;
    }
  }
}
