/*
 * Handles the login button for one social platform chosen at construction, switching its login
 * state through SocialManager.
 */
using System;
using Elravan.Social;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ViewServices;
using Elravan.Locale;

namespace Evtedor.Social.SocialButtonClickHandlers
{
    /// <summary>
    /// Logs in when logged out; when logged in, logs out, asking for confirmation on every platform
    /// but ElravanUDID.
    /// </summary>
    public class SimpleLoginHandler : ISocialButtonClickHandler
    {
        private readonly IGuiManager _guiManager;
        private readonly SocialPlatform _platform;
        private readonly Action _additionalClickAction;

        public SimpleLoginHandler(IGuiManager guiManager, SocialPlatform platform, Action additionalClickAction = null)
        {
            _guiManager = guiManager;
            _platform = platform;
            _additionalClickAction = additionalClickAction;
        }

        public void Handle()
        {
            // The extra action runs first on every click, whichever branch follows.
            if (_additionalClickAction != null)
            {
                _additionalClickAction();
            }

            if (!SocialManager.Instance.IsLoggedIn(_platform))
            {
                SocialManager.Instance.Login(_platform);
            }
            else
            {
                if (_platform == SocialPlatform.ElravanUDID)
                {
                    SocialManager.Instance.Logout(_platform);
                }
                else
                {
                    var dialog = _guiManager.ShowDialog<SimpleDialog>();
                    // Any platform that is neither Facebook nor GameCenter is named with the
                    // Google text.
                    string socialType =_platform == SocialPlatform.Facebook ? Locale.TryGet("social_facebook") :
                        (_platform == SocialPlatform.GameCenter ? Locale.TryGet("social_game_center") :
                            Locale.TryGet("social_google"));

                    dialog.InitYesNoDialogWithArgs("logout_title", "logout_message", "yes_button", "no_button", socialType); 
                    // The logout happens only from the Yes callback, so choosing No leaves the
                    // session unchanged.
                    dialog.OnYesCallback += () => { SocialManager.Instance.Logout(_platform); };
                }
            }
        }

        /// <summary>
        /// Nothing to release, as this handler subscribes to no events.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
