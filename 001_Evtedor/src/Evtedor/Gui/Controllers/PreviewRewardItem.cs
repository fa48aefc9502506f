/*
 * Fills one reward row with an icon, a formatted amount and, when positive, a "+bonus" label with
 * optional tooltip text.
 */
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class PreviewRewardItem : MonoBehaviour 
    {
        [SerializeField]
        private Image _resourceImage;
        [SerializeField]
        private Text _value;
        [SerializeField]
        private Text _bonus;
        [SerializeField]
        private ButtonHelpTooltip _tooltip;

        public void Init(Sprite sprite, int value, int bonus, string bonusTooltip = null)
        {
            _resourceImage.sprite = sprite;
            _value.text = Formatter.SplitNumber(value);
            // A zero or negative bonus leaves the bonus label's active state as it was.
            if (bonus > 0)
            {
                _bonus.gameObject.SetActive(true);
                _bonus.text = "+" + bonus;
                if (_tooltip != null)
                {
                    _tooltip.Text = bonusTooltip;
                }
            }
        }
        
    }
}
