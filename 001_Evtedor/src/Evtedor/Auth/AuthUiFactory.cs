/*
 * Builds the dialog presenters for account link conflicts and the loading screen, giving each the
 * same GUI manager. Every call returns a new presenter, so the fetched data and callbacks of one
 * conflict are never carried into the next.
 */
using Elravan.Auth;
using Evtedor.Services.ViewServices;

namespace Evtedor.Auth
{
    public class AuthUiFactory : ILinkConflictResolverFactory
    {
        private readonly IGuiManager _guiManager;

        public AuthUiFactory(IGuiManager guiManager)
        {
            _guiManager = guiManager;
        }

        public ILinkConflictResolver CreatePrimarySelector()
        {
            return new PrimarySelectorDialogPresenter(_guiManager);
        }

        public ILinkConflictResolver CreatePrimaryRelink()
        {
            return new PrimaryRelinkDialogPresenter(_guiManager);
        }

        public ILinkConflictResolver CreateSecondarySelector()
        {
            return new SecondarySelectorDialogPresenter(_guiManager);
        }

        public ILinkConflictResolver CreateSecondaryRelink()
        {
            return new SecondaryRelinkDialogPresenter(_guiManager);
        }

        public ILoadingUiPresenter CreateLoadingUi()
        {
            return new LoadingDialogPresenter(_guiManager);
        }
    }
}
