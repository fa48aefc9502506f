/*
 * Market tab that passes a counter value to its StretchCounter and toggles the button inherited
 * from DialogTab.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class ScreenMarketTab : DialogTab
    {
        [SerializeField] private Image _icon;
        [SerializeField] private StretchCounter _counter;

        public void SetCounterValue(int value)
        {
            _counter.SetValue(value);
        }

        public void SetInteractable(bool value)
        {
            _button.interactable = value;
        }
    }
}
