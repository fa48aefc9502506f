/*
 * Shows a confirmation dialog for paying to speed something up, or runs the speed-up at once when
 * it costs nothing in the "real" resource. The two shorter Show overloads fill in defaults and
 * forward to the full one. That one takes the "real" amount from the cost, shows a SimpleDialog
 * with a cost check, and hooks the callback to its OK action. It then adds an optional extra
 * button and an ad button when they apply. ConfirmBuy first checks the player's resources: if they
 * are enough it goes through Show, otherwise it offers a dialog that leads to the premium market.
 */
using System;


using Evtedor.Models;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Tutorial;
using Evtedor.Utils;
using Elravan.Log;
using Evtedor.Ads;

namespace Evtedor.Gui.Controllers
{
    public static class SpeedupDialog
    {
		public static SimpleDialog Show(IGuiManager guiManager, StringsEntry stringsEntry, PlayerResources cost, Action speedUpCallback, ButtonEntry buttonEntry = null, Action buttonCallback = null)
        {
			// The object name from the strings entry is localized and passed as the dialog's
			// target argument, and no ad watcher is used.
			return Show(guiManager, stringsEntry.Title, stringsEntry.Text, cost, Elravan.Locale.Locale.TryGet(stringsEntry.ObjectName), speedUpCallback, buttonEntry, buttonCallback, null);
        }

		public static SimpleDialog Show(IGuiManager guiManager, string title, string description, PlayerResources cost, string target, Action onSpeedup, ButtonEntry buttonEntry, Action buttonCallback)
        {
			return Show(guiManager, title, description, cost, target, onSpeedup, buttonEntry, buttonCallback, null);
        }

		public static SimpleDialog Show(IGuiManager guiManager, string title, string description, PlayerResources cost, string target, Action onSpeedup, ButtonEntry buttonEntry, Action buttonCallback, AdWatcher adWatcher)
		{
            SimpleDialog simpleDialog = null;
            
			// Only the "real" part of the cost decides the branch, and the whole cost is left to
			// InitCostCheck. With "real" at 0 or less no dialog is shown, onSpeedup runs
			// immediately and null is returned, so callers must handle a null dialog.
			var realCount = cost.GetResource("real");
			if (realCount > 0)
			{
				simpleDialog = guiManager.ShowDialog<SimpleDialog>();
				simpleDialog.InitOkDialogWithArgs(title, description, realCount.ToString(), target, realCount);
				simpleDialog.InitCostCheck(cost);
                simpleDialog.OnOkCallback += onSpeedup;
                Tracer.Log((buttonEntry != null) + " " + (buttonCallback != null), TagType.Services);
                // The extra button is added only when both its entry and its callback are given.
                if (buttonEntry != null && buttonCallback != null)
                {
                    simpleDialog.InitOptionalButton(Elravan.Locale.Locale.TryGet(buttonEntry.Label), buttonEntry.Icon, buttonCallback);
                }

                // The ad button appears only when a watcher is passed and reports availability.
                // Its action starts the squad speed-up reward ad.
                if (adWatcher!= null && adWatcher.IsAvailable())
                {
                    simpleDialog.InitAdButton(Elravan.Locale.Locale.TryGet("ad_squad_speedup"), () => SquadsSpeedupRewardAdWrapper.StartWatch() );
                }
			}
			else
			{
				onSpeedup();
			}

			return simpleDialog;
		}

        public static void ConfirmBuy(IDataCenter dataCenter, ISharedLogic logic, IGuiManager guiManager, PlayerResources price, StringsEntry stringsEntry, Action onConfirmed)
        {
            if (dataCenter.PlayerModel.IsResourcesEnough(price))
            {
                Show(guiManager, stringsEntry, price, onConfirmed, null, null);
                return;
            }

            // When resources fall short, OK closes every dialog and the main screen's info panels
            // before opening the market on the cheapest premium offer.
            var dialog = guiManager.ShowDialog<SimpleDialog>(true);
            if (dialog != null)
            {
                dialog.InitOkDialog("not_enougth_real_dialog_label", "not_enougth_real_dialog_question", "enter_shop_button", false);
                dialog.OnOkCallback += () =>
                {
                    guiManager.CloseAllDialogs();
                    guiManager.TryGet<ScreenMain>(mainScreen => mainScreen.CloseInfoPanels());
                    guiManager.TryGetOrCreate<ScreenPlayerMarket>().InitWithCheapestPremium();
                };
            }
        }
    }
}
