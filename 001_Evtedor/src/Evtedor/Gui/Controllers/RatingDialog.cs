/*
 * Shows the rate-the-app dialog only when no tutorial is active, the cooldown has passed since the
 * last show, and the show count is below the maximum. Both the count and the last show time are
 * kept in Preferences. Init fills the localized texts and records the show time. Either answer
 * button sets the count to int.MaxValue, so the dialog never returns, while closing only adds one
 * to the count.
 */
using System;
using Elravan.Locale;
using Evtedor.Configuration;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/RatingDialog")]
    public class RatingDialog : GuiController
    {
        [SerializeField] Text _label;
        [SerializeField] Text _header;
        [SerializeField] Text _description;
        [SerializeField] Text _fiveButtonLabel;
        [SerializeField] Text _otherButtonLabel;

        public static bool TryShow(IDataCenter dataCenter, IGuiManager guiManager)
        {
            if (dataCenter.Tutorial.IsTutorActive) return false;

            var times = Preferences.RateUsShowTimes;
            var lastShow = Preferences.LastRateUsShowTime;

            // Times are in milliseconds taken from DateTime.Now ticks; e.g. with a cooldown of
            // 86400000, a last show 90000000 ms ago and 2 shows against a maximum of 3, the dialog
            // opens.
            if (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - lastShow >
                dataCenter.Defs.commonVariables.rateUsShowCooldown &&
                times < dataCenter.Defs.commonVariables.maxRateUsShowTimes)
            {
                var dialog = guiManager.ShowDialog<RatingDialog>(true, false);
                dialog.Init();
                return true;
            }
            return false;
        }

        public void Init()
        {
            IsModal = true;
            _label.text = Locale.TryGet("rating_dialog_text", Locale.TryGet("application_name"));
            _header.text = Locale.TryGet("rating_dialog_header", Locale.TryGet("application_name"));
            _description.text = Locale.TryGet("rating_dialog_desc");
            _fiveButtonLabel.text = Locale.TryGet("rating_dialog_five_button");
            _otherButtonLabel.text = Locale.TryGet("rating_dialog_other_button");

            // Recording the time here, not in TryShow, starts the cooldown whenever Init runs.
            Preferences.LastRateUsShowTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        }

        public void OnFiveClicked()
        {
            Preferences.RateUsShowTimes = int.MaxValue;
            // The store URL format from defs gets the application id in its {0} placeholder.
            var url = string.Format(_logic.Defs.links.androidStoreUrl,
                                    Config.Instance.ApplicationId);
            Application.OpenURL(url);
            Close();
        }

        public void OnOtherClicked()
        {
            Preferences.RateUsShowTimes = int.MaxValue;
            Close();
            _guiManager.ShowDialog<SupportRequestDialog>(true, false);
        }

        public void OnCloseClicked()
        {
            var times = Preferences.RateUsShowTimes;
            // Each plain close uses up one of the allowed shows.
            Preferences.RateUsShowTimes = ++times;
            Close();
        }
    }
}
