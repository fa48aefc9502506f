/*
 * Shows the loading screen through the GUI manager for the auth flow. Close does nothing, so the
 * screen stays until other UI replaces it.
 */
using Elravan.Auth;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ViewServices;

namespace Evtedor.Auth
{
    public class LoadingDialogPresenter : ILoadingUiPresenter
    {
        private readonly IGuiManager _guiManager;

        public LoadingDialogPresenter(IGuiManager guiManager)
        {
            _guiManager = guiManager;
        }

        public void Show()
        {
            _guiManager.ShowScreen<ScreenLoading>();
        }

        public void Close()
        {
        }
    }
}
