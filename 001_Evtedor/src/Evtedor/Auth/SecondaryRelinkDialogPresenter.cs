/*
 * Resolves a conflict between the current account and a Google-linked account. After the base
 * class fetches both accounts, it shows the progress chooser. Picking the Google account resolves
 * at once. Any other pick asks for confirmation with a warning naming Google, resolving with the
 * current account on yes and restoring the arrows on no.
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
    public class SecondaryRelinkDialogPresenter : RelinkDialogPresenter
    {
        private readonly IGuiManager _guiManager;
        private ChooseProgressDialog _selectDialog;

        public SecondaryRelinkDialogPresenter(IGuiManager guiManager)
        {
            _guiManager = guiManager;
        }


        protected override void ShowDialog()
        {
            base.ShowDialog();

            var platform = SocialPlatform.Internal;
            var socialId = string.Empty;
            // The earlier Internal and empty values are overwritten, so the platform and label key
            // are always the Google ones.
            platform = SocialPlatform.Google;
            socialId = "social_google";

            _otherPlayerData.Platform = platform;

            _selectDialog = _guiManager.ShowDialog<ChooseProgressDialog>();

            _selectDialog.Init(_currentPlayerData, _otherPlayerData);
            _selectDialog.IsModal = true;
            _selectDialog.Selected += userId =>
            {
                // Only an exact match with the other account's id skips the warning.
                if (userId == _otherPlayerData.AuthData.UserId)
                {
                    _selectDialog.Close();
                    CallResolved(_otherPlayerData.AuthData);
                }
                else
                {
                    ButtonsController.Instance.SetArrowsVisibility(false);
                    var warningDialog = _guiManager.ShowDialog<SimpleDialog>();
                    warningDialog.InitYesNoDialogWithArgs("choose_progress_alert_title",
                                                            "choose_progress_select_current_warning",
                                                            "yes_button",
                                                            "no_button",
                                                            Locale.TryGet(socialId));
                    // The chooser stays open until a yes, so answering no lets the player pick
                    // again.
                    warningDialog.OnYesCallback += () => {
                        _selectDialog.Close();
                        CallResolved(_currentPlayerData.AuthData);
                    };
                    
                    warningDialog.OnNoCallback += () =>
                    {
                        ButtonsController.Instance.SetArrowsVisibility(true);    
                    };
                }
                


            };
        }
    }
}
