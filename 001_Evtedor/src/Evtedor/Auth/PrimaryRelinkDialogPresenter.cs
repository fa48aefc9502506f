/*
 * Resolves a conflict between the current account and a Facebook-linked account, with a
 * confirmation step. After the base class fetches both accounts, it checks the other account's
 * request. If that request reported a client version rejection, it shows an update-required notice
 * that cancels on close. Otherwise it shows the progress chooser, and picking either account opens
 * a yes/no warning whose text depends on the pick. Yes closes the chooser and resolves with that
 * account; no restores the navigation arrows.
 */
using System;
using Elravan.Auth;
using Elravan.Locale;
using Elravan.Social;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ViewServices;
using Evtedor.Tutorial;
using Evtedor.Utils;

namespace Evtedor.Auth
{
    public class PrimaryRelinkDialogPresenter : RelinkDialogPresenter
    {
        private readonly IGuiManager _guiManager;
        private ChooseProgressDialog _selectDialog;
        private Action _onCancel;

        public PrimaryRelinkDialogPresenter(IGuiManager guiManager)
        {
            _guiManager = guiManager;
        }

        public override void Show(AuthData current, AuthData other, Action<AuthData> onResolved, Action onCancel = null)
        {
            base.Show(current, other, onResolved, onCancel);
            // The close handler reads this field when it fires, so storing it after base.Show
            // still works if the dialog appeared during that call.
            _onCancel = onCancel;
        }


        protected override void ShowDialog()
        {
            base.ShowDialog();

            // Set here because HandleRequest replaced the player data without a platform.
            _otherPlayerData.Platform = SocialPlatform.Facebook;
            
            // show reload need update dialog
            if (_versionHandler != null && _versionHandler.IsUpdatedVersion)
            {
                // Reached only when the other account's reply flagged a client version rejection;
                // the conflict then ends through the cancel callback, not through CallResolved.
                var dialog = _guiManager.ShowDialog<SimpleDialog>();

                // The localized application name is passed as the dialog's argument.
                dialog.InitOkDialogWithArgs("auth_updated_version_required_title",
                                            "auth_updated_version_required_desc",
                                            "ok_button",
                                            Locale.TryGet("application_name"));
                dialog.OnCloseCallback += () =>
                {
                    if (_onCancel != null)
                    {
                        _onCancel();
                    }
                };
            }
            else
            {
                _selectDialog = _guiManager.ShowDialog<ChooseProgressDialog>();
                _selectDialog.Init(_currentPlayerData, _otherPlayerData);
                _selectDialog.IsModal = true;
                _selectDialog.Selected += userId =>
                {
                    
                    // Arrows stay hidden while the warning is up and are shown again only if the
                    // player says no.
                    ButtonsController.Instance.SetArrowsVisibility(false);
                    // Any id other than the other account's takes the current-account branch.
                    if (userId == _otherPlayerData.AuthData.UserId)
                    {
                        var warningDialog = _guiManager.ShowDialog<SimpleDialog>();
                        warningDialog.InitYesNoDialogWithArgs("choose_progress_alert_title",
                                                                "choose_progress_select_other_warning",
                                                                "yes_button",
                                                                "no_button",
                                                                Locale.TryGet("social_facebook"));
                        warningDialog.OnYesCallback += () => {
                            // The chooser stays open until a yes, so answering no lets the player
                            // pick again.
                            _selectDialog.Close();
                            CallResolved(_otherPlayerData.AuthData);
                        };
                        
                        warningDialog.OnNoCallback += () =>
                        {
                           ButtonsController.Instance.SetArrowsVisibility(true);
                        };
                    }
                    else
                    {
                        var warningDialog = _guiManager.ShowDialog<SimpleDialog>();
                        warningDialog.InitYesNoDialogWithArgs("choose_progress_alert_title",
                                                                "choose_progress_select_current_warning",
                                                                "yes_button",
                                                                "no_button",
                                                                Locale.TryGet("social_facebook"));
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
}
