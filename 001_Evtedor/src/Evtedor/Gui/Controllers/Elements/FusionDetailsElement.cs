/*
 * Shows one fusion row: a text label, a star bar filled to the given count, and an optional info
 * button whose tooltip receives the maximum fusion value. Init must run before the info button is
 * used, because it stores that maximum and subscribes the tooltip handler. For right-to-left
 * locales, RtlReverse rearranges the horizontal layout first, so the label and stars are set up in
 * the mirrored order.
 */
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements.Tooltips;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class FusionDetailsElement : MonoBehaviour
    {
        [SerializeField]
        private Text _label;

        [SerializeField]
        private HeroStarsProgressBar _stars;

        [SerializeField]
        private Vector2 _starImageSize;

        [SerializeField]
        private ButtonHelpTooltip _infoButton;

        private int _maxFusion;

        public void Init(string label, int counter, int max)
        {
            RtlReverse();

            _label.text = label;
            // The star anchor follows the locale, so stars start from the right edge in
            // right-to-left languages and from the left edge otherwise.
            _stars.Init(counter, Locale.Current.RTL ? TextAnchor.MiddleRight : TextAnchor.MiddleLeft, _starImageSize);
            _maxFusion = max;

            if (_infoButton != null)
            {
                // The handler fires when the help tooltip is created and fills it with the maximum
                // stored above.
                _infoButton.OnTooltipCreated += OnInfoClicked;
            }
        }

        private void RtlReverse()
        {
            if (!Locale.Current.RTL)
            {
                return;
            }

            var p = GetComponent<HorizontalLayoutGroup>().padding;
            p.right = 25;
            // Moving the stars to the first sibling puts them at the left end of the horizontal
            // layout, ahead of the label.
            _stars.transform.SetAsFirstSibling();
            _label.GetComponent<LayoutElement>().flexibleWidth = 1f;
            _label.alignment = TextAnchor.MiddleRight;
            _stars.GetComponent<LayoutElement>().preferredWidth = 300f;
        }

        private void OnInfoClicked(HelpTooltip tooltip)
        {
            tooltip.GetTooltipBehaviour<FusionDetailsTooltip>().Init(_maxFusion);
        }
    }
}
