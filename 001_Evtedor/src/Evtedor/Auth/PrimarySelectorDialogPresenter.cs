/*
 * Lets the player choose between the current account and a Facebook-linked one without
 * confirmation. A null selection resolves with null, an id matching the current account resolves
 * with that account, and any other id resolves with the other account. The chooser closes in each
 * case.
 */
using Elravan.Auth;
using Elravan.Locale;
using Elravan.Social;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ViewServices;
using Evtedor.Utils;

namespace Evtedor.Auth
{
    public class PrimarySelectorDialogPresenter : RelinkDialogPresenter
    {
        private readonly IGuiManager _guiManager;
        private ChooseProgressDialog _selectDialog;

        public PrimarySelectorDialogPresenter(IGuiManager guiManager)
        {
            _guiManager = guiManager;
        }


        protected override void ShowDialog()
        {
            base.ShowDialog();

            // Set only after the requests finish, because HandleRequest built the data without a
            // platform.
            _otherPlayerData.Platform = SocialPlatform.Facebook;

            _selectDialog = _guiManager.ShowDialog<ChooseProgressDialog>();
            _selectDialog.Init(_currentPlayerData, _otherPlayerData);
            _selectDialog.IsModal = true;
            _selectDialog.Selected += userId =>
            {
                if (userId == null)
                {
                    _selectDialog.Close();
                    CallResolved(null);
                }
                else
                {
                    _selectDialog.Close();
                    CallResolved(userId == _currentPlayerData.AuthData.UserId ?
                        _currentPlayerData.AuthData :
                        _otherPlayerData.AuthData);
                }
            };
        }
    }
}
