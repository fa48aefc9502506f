/*
 * Base GUI view whose service properties resolve on every access, through the view model or, for
 * the GUI manager, through Use. SendLog mails compressed logs to a localized support address, with
 * a subject that carries the user id from TryGetUserId.
 */
using System;
using UnityEngine;
using Evtedor.Services.ViewServices;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Elravan.Payments;
using Evtedor.Social;
using Elravan.Auth;
using Elravan.Native.DeviceInfo;
using Elravan.Log;
using Elravan.Locale;
using JsonFx.Json;

namespace Evtedor.Gui
{
    public class GuiController : GuiView<GuiControllerViewModel>
    {
        protected IGuiManager _guiManager { get { return Use<IGuiManager>(); } }
        protected IDataCenter _dataCenter { get { return ViewModel.DataCenter; } }
        protected ISharedLogic _logic { get { return ViewModel.Logic; } }
        protected IPaymentManager _payments { get { return ViewModel.Payments; } }
        protected IPlayerInfoManager _playerInfoManager { get { return ViewModel.PlayerInfoManager; } }
        protected IAuthManager _authManager { get { return ViewModel.AuthManager; } }
        protected IDeviceInfoProvider _deviceInfo { get { return ViewModel.DeviceInfo; } }

        protected void SendLog()
        {
            string _address = Locale.TryGet("support_letter_mail");
            string _message = Locale.TryGet("support_sendLogs_message");
            string _subject = Locale.TryGet("support_sendLogs_subject", TryGetUserId());
            string _logPath = Elravan.Log.Logger.Instance.CompressLogs();

            _deviceInfo.SendMail(_address, _subject, _message, _logPath);
        }

        /// <summary>
        /// Prefers the live data center's user id. Before one exists, it falls back to auth data
        /// cached as JSON in PlayerPrefs, and finally to a localized placeholder.
        /// </summary>
        protected string TryGetUserId()
        {
            if (_dataCenter != null)
            {
                return _dataCenter.Data.self.userId;
            }

            const string AUTH_DATA_KEY = "authData";
            AuthData authData = null;

            // PlayerPrefs returns an empty string for a missing key, which skips deserialization.
            string cached = PlayerPrefs.GetString(AUTH_DATA_KEY);
            if (!String.IsNullOrEmpty(cached)) {

                try {
                    authData = JsonReader.Deserialize<AuthData>(cached);
                }
                catch (System.Exception) {
                    // A corrupt cache entry is deleted so later calls do not fail on it again, and
                    // the placeholder is returned.
                    PlayerPrefs.DeleteKey(AUTH_DATA_KEY);
                    authData = null;

                    Tracer.LogWarning("Error deserializing last session info. Deleted cached info");
                }
            }

            return authData == null 
                ? Locale.TryGet("not_defined_yet") 
                : authData.UserId;
        }
    }
}
