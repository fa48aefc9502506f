/*
 * Shows a premium item's discount badge in one of two modes. InitTimer picks the exclamation or
 * percent sprite and starts the end timer. InitText hides the badge and timer and shows a text
 * instead, plus an optional extra image.
 */
using Elravan.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class PremiumItemDiscountElement : MonoBehaviour
    {
        [SerializeField]
        private Image _discountImage;

        [SerializeField]
        private TimeProgressBar _discountEndTimer;

        [SerializeField]
        private SpritesMap _discountSprites;

        [SerializeField]
        private Image _additionalImage;

        [SerializeField]
        private Text _additionalText;

        public void InitTimer(double duration, double elapsed, bool showExclamationIcon)
        {
            _discountImage.sprite = _discountSprites.GetSprite(showExclamationIcon ? "exclamation" : "percent");
            // Both values are cast to long, so fractional parts are dropped before the timer gets
            // them.
            _discountEndTimer.StartTick((long)duration, (long)elapsed);

        }

        public void InitText(string text, bool showAdditionalImage)
        {
            _discountImage.gameObject.SetActive(false);
            _discountEndTimer.gameObject.SetActive(false);
            _additionalText.gameObject.SetActive(true);
            _additionalText.text = text;
            // The extra image is only switched on here, never off.
            if (showAdditionalImage)
            {
                _additionalImage.gameObject.SetActive(true);
            }
        }
    }
}
