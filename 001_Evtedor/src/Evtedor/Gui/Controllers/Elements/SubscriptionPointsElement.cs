/*
 * A text button that shows selection by toggling its glow image and tail object; either one may be
 * unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class SubscriptionPointsElement : TextButton
    {
        [SerializeField]
        private Image _glow;
        [SerializeField]
        private GameObject _tail;

        public void SetSelected(bool selected)
        {
            if (_glow != null)
            {
                _glow.enabled = selected;
            }
            if (_tail != null)
            {
                _tail.SetActive(selected);
            }
        }
    }
}
