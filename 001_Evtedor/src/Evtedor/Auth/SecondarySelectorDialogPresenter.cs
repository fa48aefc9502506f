/*
 * Lets the player choose between the current account and a Google-linked one. A null selection
 * resolves with null, and picking the Google account resolves at once. Picking the current account
 * first shows a modal yes/no warning naming Google. Yes closes the chooser and resolves with the
 * current account; no restores the navigation arrows and keeps the chooser open.
 */
using Elravan.Auth;
using Elravan.Locale;
using Elravan.Social;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ViewServices;
using Evtedor.Tutorial;
using Evtedor.Utils;

namespace Evtedor.Auth
{
    public class SecondarySelectorDialogPresenter : RelinkDialogPresenter
    {
        private readonly IGuiManager _guiManager;
        private ChooseProgressDialog _selectDialog;

        public SecondarySelectorDialogPresenter(IGuiManager guiManager)
        {
            _guiManager = guiManager;
        }


        protected override void ShowDialog()
        {
            base.ShowDialog();

            var socialId = string.Empty;
            // Label key passed through Locale.TryGet as the warning's argument; the empty start
            // value is never read.
            socialId = "social_google";

            _otherPlayerData.Platform = SocialPlatform.Google;

            _selectDialog = _guiManager.ShowDialog<ChooseProgressDialog>();

            _selectDialog.Init(_currentPlayerData, _otherPlayerData);
            _selectDialog.IsModal = true;
            _selectDialog.Selected += userId =>
            {
                // Checked first, so a null id never reaches the account comparisons.
                if (userId == null)
                {
                    _selectDialog.Close();
                    CallResolved(null);
                }
                else if (userId == _currentPlayerData.AuthData.UserId)
                {
                    // Hidden while the warning shows; only the no path turns them back on.
                    ButtonsController.Instance.SetArrowsVisibility(false);
                    var warningDialog = _guiManager.ShowDialog<SimpleDialog>();
                    warningDialog.IsModal = true;
                    warningDialog.InitYesNoDialogWithArgs("choose_progress_alert_title",
                                                            "choose_progress_select_current_warning",
                                                            "yes_button",
                                                            "no_button",
                                                            Locale.TryGet(socialId));
                    warningDialog.OnYesCallback += () => {
                        _selectDialog.Close();
                        CallResolved(_currentPlayerData.AuthData);
                       
                    };
                    
                    warningDialog.OnNoCallback += () =>
                    {
                        ButtonsController.Instance.SetArrowsVisibility(true);    
                    };
                }
                else
                {
                    _selectDialog.Close();
                    CallResolved(_otherPlayerData.AuthData);
                }
            };
        }
    }
}
