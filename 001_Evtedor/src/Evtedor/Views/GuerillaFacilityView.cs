/*
 * Guerilla facility view. Its menu keeps the base buttons while building or upgrading, and
 * otherwise offers info, an upgrade button and the guerilla market.
 */
using Elravan.Gui;
using UnityEngine.Events;
using Evtedor.Models;
using Evtedor.Services.ViewServices;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Upgrade;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using System.Collections.Generic;

namespace Evtedor.Views
{
	public class GuerillaFacilityView : MapItemView<GuerillaFacilityModel>
	{
        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            if (_model.State.stateId == "building" 
                || _model.State.stateId == "upgrade")
            {
                base.AddMenuButtons(buttons);
            }
            else 
            {         
                // Outside building and upgrade the base buttons are replaced by Info, then Upgrade
                // or UpgradeDiscount only when upgradable, then the market.
                buttons.Add(CanvasButtonType.Info, OnGuerillaInfoClicked);
                if (_model.IsUpgradable)
                {
                    if (_model.IsUpgradeDiscountAvailable)
                    {
                        // Both upgrade button kinds open the same upgrade dialog; only the button
                        // type differs.
                        buttons.Add(CanvasButtonType.UpgradeDiscount, OnUpgradeClicked);
                    }else
                    {
                        buttons.Add(CanvasButtonType.Upgrade, OnUpgradeClicked);
                    }
                }
                buttons.Add(CanvasButtonType.GuerillaMarket, OnGuerillaMarketClicked);
            }
        }

        private void OnGuerillaInfoClicked()
        {
            // Info opens in front of other dialogs with details from GetDetailsInfo(false); the
            // market opens as a full screen on the guerilla support tab.
            _guiManager.TryGetOrCreate<GuerillaFacilityInfoDialog>(Elravan.Gui.DisplayMode.DialogAddFront)
                       .Init(_def, _model.Level, _model.GetDetailsInfo(false));
        }

        private void OnGuerillaMarketClicked()
        {
            _guiManager.TryGetOrCreate<ScreenGuerillaMarket>(Elravan.Gui.DisplayMode.Screen)
                       .Init(MarketType.GuerillaSupport);
        }
        
        private void OnUpgradeClicked()
		{
			_guiManager.ShowDialog<UpgradeDialog>().Init(_model);
		}
	}
}
