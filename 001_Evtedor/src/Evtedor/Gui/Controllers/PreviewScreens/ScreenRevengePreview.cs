/*
 * Revenge preview screen bound to ScreenRevengePreviewViewModel; after the base start, it sets its
 * home button to the Home back type.
 */
using Evtedor.Services.ViewServices;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    [Resource("Gui/Preview/ScreenPreview")]
    public class ScreenRevengePreview : ScreenPreview<ScreenRevengePreviewViewModel>
    {
        protected override void Start()
        {
            base.Start();
            _homeButton.Init(BackButtonType.Home, null);
        }
    }
}
