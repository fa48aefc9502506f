/*
 * Handles the Facebook invite button: it logs in when needed, otherwise opens the Facebook invite
 * flow, and when the result arrives it records the invited friend ids with a timestamp as JSON in
 * PlayerPrefs under "invitedFriends". Records older than 300 * 1000 units of the shared logic's
 * time are dropped each time a result is stored. The result callback is static and reads the
 * static logic and GUI fields, which every new handler overwrites, so it uses the most recently
 * constructed handler's services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using Elravan.Auth;
using Elravan.Log;
using Elravan.Social;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ViewServices;
using UnityEngine;

namespace Evtedor.Social.SocialButtonClickHandlers
{
    public class FacebookInviteHandler : ISocialButtonClickHandler
    {
        private readonly IAuthManager _authManager;
        /// <summary>
        /// Static, shared by all instances and replaced by each constructor call, because the
        /// static callback needs it.
        /// </summary>
        private static Evtedor.SharedLogic.ISharedLogic _logic;
        private readonly Action _additionalClickAction;
        private static IGuiManager _guiManager;

        public FacebookInviteHandler(Evtedor.SharedLogic.ISharedLogic logic, IAuthManager authManager, IGuiManager guiManager,  Action additionalClickAction = null)
        {
            _authManager = authManager;
            _additionalClickAction = additionalClickAction;
            _logic = logic;
            _guiManager = guiManager;
        }

        /// <summary>
        /// The extra action runs first on every click, even when the click ends in a login or an
        /// aborted invite.
        /// </summary>
        public void Handle()
        {
            if (_additionalClickAction != null)
            {
                _additionalClickAction();
            }

            if (SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook))
            {
                string id = SocialManager.Instance.GetId(SocialPlatform.Facebook);
                string linkedId = null;
                // If the account has an FB link that differs from the Facebook id now logged in,
                // no invite is sent.
                if (_authManager.AuthData.Links.TryGetValue("FB", out linkedId) && linkedId != id)
                {
                    Tracer.Log("current FB id and linked FB id doesn't match", TagType.SocialConnect);
                    return;
                }

                // Removing before adding keeps a single subscription however often the button is
                // clicked, since the static method always forms an equal delegate.
                SocialManager.Instance.FriendsInvited -= OnFbFriendsInvited;
                SocialManager.Instance.FriendsInvited += OnFbFriendsInvited;
                SocialManager.Instance.InviteFriends(SocialPlatform.Facebook);
            }
            else
            {
                SocialManager.Instance.Login(SocialPlatform.Facebook);
            }
        }

        /// <summary>
        /// Removes the shared static callback from the manager's event.
        /// </summary>
        public void Dispose()
        {
            SocialManager.Instance.FriendsInvited -= OnFbFriendsInvited;
        }

        private static void OnFbFriendsInvited(SocialPlatform platform, object data)
        {
            // This check sits outside the try, so the exception reaches the code that raised the
            // event and no failure dialog is shown.
            if (platform != SocialPlatform.Facebook)
            {
                throw new Exception("Only FB invites supported");
            }

            try
            {
                var dic = JsonReader.Deserialize<Dictionary<string, object>>(data as string);
                if (dic == null)
                {
                    return;
                }

                object cancelledValue = null;
                // Both capitalizations of the cancel flag are accepted, with "Cancelled" checked
                // first.
                if (dic.ContainsKey("Cancelled"))
                {
                    cancelledValue = dic["Cancelled"];
                }
                else if (dic.ContainsKey("cancelled"))
                {
                    cancelledValue = dic["cancelled"];
                }

                if (cancelledValue != null)
                {
                    bool canceled = false;
                    // A bool is used as is and a string is parsed; a string that is not "true" or
                    // "false" makes Parse throw, which leads to the failure dialog below.
                    canceled = cancelledValue is bool ? (bool) cancelledValue : cancelledValue is string ? Boolean.Parse((string) cancelledValue) : false;
                    if (canceled)
                    {
                        return;
                    }
                }

                if (!dic.ContainsKey("request") || !dic.ContainsKey("to"))
                {
                    throw new Exception("Error parsing FB Invite result");
                }

                string[] toList;
                // "to" may arrive as one comma separated string or as a string array.
                if (dic["to"] is string)
                {
                    toList = dic["to"].ToString().Split(',');
                }
                else
                {
                    toList = (string[]) dic["to"];
                }

                long timestamp = _logic.TimeProvider.GetTime();
                var json = PlayerPrefs.GetString("invitedFriends", "{}");
                var ids = JsonReader.Deserialize<Dictionary<string, long>>(json);
                var notExpired = new Dictionary<string, long>();
                foreach (var id in ids)
                {
                    // Example: an id stored at 1,000,000 is kept at time 1,200,000 (1,300,000 >
                    // 1,200,000) and dropped at 1,400,000.
                    if (id.Value + 300 * 1000 > timestamp)
                    {
                        notExpired.Add(id.Key, id.Value);
                    }
                }

                // Ids already recorded keep their older timestamp, so inviting them again does not
                // extend their lifetime.
                var newIds = toList.Where(id => !notExpired.ContainsKey(id)).ToArray();
                if (newIds.Length > 0)
                {
                    foreach (var id in newIds)
                    {
                        notExpired.Add(id, timestamp);
                    }
                }

                PlayerPrefs.SetString("invitedFriends", JsonWriter.Serialize(notExpired));
                PlayerPrefs.Save();
            }
            catch (Exception)
            {
                // Any failure in parsing or storing shows the failure dialog and deletes the whole
                // stored record.
                var dialog = _guiManager.ShowDialog<SimpleDialog>();
                dialog.InitOkDialog("invite_friends_failed_title", "invite_friends_failed_text", "ok_button", false);
                PlayerPrefs.DeleteKey("invitedFriends");
            }
        }
    }
}
