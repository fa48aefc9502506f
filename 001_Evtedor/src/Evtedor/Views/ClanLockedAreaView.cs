/*
 * Map view for a locked clan area that has no menu buttons. Selecting it shows why it cannot be
 * unlocked or, if nothing blocks it, opens the clan market on its support tab. It reloads level
 * data whenever the map location changes. That subscription is made in Init and removed in
 * Destroy.
 */
using System.Collections.Generic;
using Assets.Scripts.Evtedor.Views;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Extension;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using lanvetor.evtedor;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.Views
{
    public class ClanLockedAreaView : MapItemView<ClanLockedAreaModel>
    {
        /// <summary>
        /// Overrides without calling base, so none of the base buttons are added.
        /// </summary>
        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            //intentionally empty
        }

        public override void Init(IMapItemModel model, ITickScheduler tickScheduler, IDataCenter dataCenter, IGuiManager guiManager, bool swappable, IDamageStateProxy damageProxy)
        {
            base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);

            _dataCenter.MapModel.LocationChanged += OnLocationChanged;
        }

        private void OnLocationChanged(LocationDef location, bool reload)
        {
            OnLevelDataLoaded();
        }

        public override void Destroy()
        {
            _dataCenter.MapModel.LocationChanged -= OnLocationChanged;
            base.Destroy();
        }

        /// <summary>
        /// Replaces the base state switch: the selection event is raised first, then the checks run
        /// in order of HQ level, member role and max level, with the market as the fallback.
        /// </summary>
        public override void SwitchState(bool clear = false)
        {
            InvokeObjectSelected();

            if (_model.IsUpgrageRestrictedWithHeadquartesLevel())
            {
                int hqLevel;
                _model.MapItemLevelDef.upgrade.restriction.HasClanHeadquartersRestriction(out hqLevel);
                // The alert text is formatted with the level read from the HQ restriction plus
                // one.
                _guiManager.ShowAlert(Locale.TryGet("carrier_locked_by_hq_warning", hqLevel + 1));
            }
            else if (_model.IsUpgrageRestrictedWithPlayerRole())
            {
                _guiManager.ShowAlert(Locale.TryGet("carrier_locked_by_memberrole"));
            }
            else if (!_model.IsUpgradable)
            {
                _guiManager.ShowMessage(Locale.TryGet("max_clanHeadquaters_level_reached"));
            }
            else
            {
                _guiManager.ShowScreen<ScreenClanMarket>().Init(MarketType.ClanSupport);
            }
        }
    }
}
