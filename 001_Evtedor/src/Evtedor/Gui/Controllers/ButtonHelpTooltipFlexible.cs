/*
 * Variant of the tooltip button that uses a camera set in the Inspector for screen conversion. In
 * Auto mode it chooses Bottom when the button's height plus the tooltip's current anchored y
 * exceeds the canvas height.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    [RequireComponent(typeof(Button))]
    public class ButtonHelpTooltipFlexible : ButtonHelpTooltip
    {
        [SerializeField] private Camera _camera;

        protected override Camera GetCurrentCamera()
        {
            return _camera;
        }

        protected override Place TryToDetermineCorrectPlace()
        {
            Vector2 buttonPosition = GetButtonPosirion();
            // ToolTip is already set here, because the base class creates the tooltip before it
            // reads the place.
            RectTransform tooltipRect = (RectTransform)ToolTip.gameObject.transform;

            return (buttonPosition.y + tooltipRect.anchoredPosition.y) > Container.CanvasRect.size.y
                ? Place.Bottom
                : Place.Top;
        }
    }
}
