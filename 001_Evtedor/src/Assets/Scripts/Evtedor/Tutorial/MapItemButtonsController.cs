using System;
using System.Collections.Generic;
using Evtedor;
using Evtedor.Ads;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Upgrade;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using UnityEngine.Events;

namespace Assets.Scripts.Evtedor.Tutorial
{
    /// <summary>
    /// The menu buttons every location map item shares: info always; in the player's own location
    /// and on the clan's carrier also speed-up (for a building or an upgrade, by a video too) and abort
    /// while a timed state runs, or upgrade (discounted when a discount is on; the clan's upgrade dialog
    /// on the carrier) otherwise. Views add their own buttons around these.
    /// </summary>
    public class MapItemButtonsController : IDisposable
    {
        private readonly IMapItemModel _model;
        private readonly IGuiManager _guiManager;
        private LocationMapItemMenuManager _menuManager;
        private readonly bool _ownLocation;
        private readonly bool _carrier;

        private MapItemButtonsController(IMapItemModel model, IGuiManager guiManager, LocationMapItemMenuManager menuManager, bool ownLocation, bool carrier)
        {
            _model = model;
            _guiManager = guiManager;
            _menuManager = menuManager;
            _ownLocation = ownLocation || carrier;
            _carrier = carrier;
        }

        public static MapItemButtonsController Create(GameState gameState, IMapItemModel model, IDataCenter dataCenter, IGuiManager guiManager,
            LocationMapItemMenuManager menuManager)
        {
            return new MapItemButtonsController(model, guiManager, menuManager, gameState.IsLocation(), gameState.IsOurCarrier());
        }

        public void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            buttons[CanvasButtonType.Info] = OnInfoClicked;
            if (!_ownLocation)
            {
                return;
            }

            var ticking = _model.TickingStateInfo;
            if (ticking != null && ticking.Ticking)
            {
                buttons[CanvasButtonType.SpeedUp] = OnSpeedUpClicked;
                // A building or an upgrade may also be sped up by a video (the menu shows it while one is ready).
                if (_model.State.stateId == "building" || _model.State.stateId == "upgrade")
                {
                    buttons[CanvasButtonType.SpeedUpAd] = OnSpeedUpAdClicked;
                }
                if (ticking.AbortEntry != null)
                {
                    buttons[CanvasButtonType.Abort] = OnAbortClicked;
                }
            }
            else if (_model.IsUpgradable)
            {
                buttons[_model.IsUpgradeDiscountAvailable ? CanvasButtonType.UpgradeDiscount : CanvasButtonType.Upgrade] = OnUpgradeClicked;
            }
        }

        /// <summary>
        /// Shows the current speed-up price, in premium currency, on the speed-up button.
        /// </summary>
        public void UpdateSpeedUpCost()
        {
            var ticking = _model.TickingStateInfo;
            if (ticking == null || !ticking.Ticking)
            {
                return;
            }
            _menuManager.SetExtraButtonInfo(CanvasButtonType.SpeedUp, ticking.GetSpeedUpCost().GetResource("real").ToString());
        }

        public void Dispose()
        {
            _menuManager = null;
        }

        private void OnInfoClicked()
        {
            _guiManager.ShowDialog<InfoDialog>().Init(_model);
        }

        private void OnUpgradeClicked()
        {
            if (_carrier)
            {
                _guiManager.ShowDialog<ClanUpgradeDialog>().Init(_model);
                return;
            }
            _guiManager.ShowDialog<UpgradeDialog>().Init(_model);
        }

        private void OnSpeedUpClicked()
        {
            var ticking = _model.TickingStateInfo;
            SpeedupDialog.Show(_guiManager, ticking.SpeedUpEntry, ticking.GetSpeedUpCost(), () => _model.SpeedUp(null), null, null);
        }

        private void OnSpeedUpAdClicked()
        {
            SpeedupRewardAdWrapper.StartWatch(_model.ItemId);
        }

        private void OnAbortClicked()
        {
            var entry = _model.TickingStateInfo.AbortEntry;
            var dialog = _guiManager.ShowDialog<SimpleDialog>();
            dialog.InitYesNoDialogWithArgs(entry.Title, entry.Text, "yes_button", "no_button", Elravan.Locale.Locale.TryGet(entry.ObjectName));
            dialog.OnYesCallback += _model.Abort;
        }
    }
}
