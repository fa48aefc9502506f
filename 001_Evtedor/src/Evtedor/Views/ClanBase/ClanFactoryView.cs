/*
 * Map view for the clan factory. In the idle state it shows the factory's tick cycle as a progress
 * bar with an isotope icon, using the timeout from clan defs and the elapsed time from the clan
 * manager. It replaces the generic speed-up button with an ammo-factory one. That button shows a
 * full-storage message when ammo is at capacity and otherwise opens the ammo dialog.
 */
using System.Collections.Generic;
using Assets.Scripts.Evtedor.Views;
using Elravan.Common;
using Evtedor.Gui.Controllers;
using Evtedor.Models.ClanBase;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using UnityEngine.Events;

namespace Evtedor.Views.ClanBase
{
    public class ClanFactoryView : MapItemView<ClanFactoryModel>
    {
        public override void Init(Models.IMapItemModel model, ITickScheduler tickScheduler, IDataCenter dataCenter, IGuiManager guiManager, bool swappable, IDamageStateProxy damageProxy)
        {
            base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);

            // Subscribes through the model parameter; OnDestroy unsubscribes through _model.
            model.StateChanged += OnModelStateChanged;
        }

        public override void OnDestroy()
        {
            _model.StateChanged -= OnModelStateChanged;
            base.OnDestroy();
        }

        private void OnModelStateChanged(int itemId)
        {
            // When the factory returns to idle while selected, this passes false, so the looped
            // selected sound is unmuted.
            if (_model.State.stateId == "idle" && IsThisSelected && ViewData != null)
            {
                ViewData.BattleAudio.SetMuteLoopedSelectedSound(!IsThisSelected);
            }
        }

        protected override void UpdateTimeProgressBar()
        {
            base.UpdateTimeProgressBar();

            // Non-idle states keep the base progress bar, and a destroyed factory shows no tick
            // bar.
            if (_model.State.stateId != "idle" || _model.IsDestroyed)
            {
                return;
            }

            // Timeout truncated to whole units for the progress bar.
            var total = (int) _dataCenter.Defs.clan.factoryTickTimeout;
            var elapsedSeconds = _dataCenter.ClanManager.GetFactoryTickElapsedTime();

            if (_menuManager != null)
            {
                _menuManager.AddTimeProgressBar(total, elapsedSeconds, GetTimeProgressBarIcon());
            }
        }

        protected override string GetTimeProgressBarIcon()
        {
            if (_model.State.stateId == "idle")
            {
                return "isotope";
            }
            return base.GetTimeProgressBarIcon();
        }

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            base.AddMenuButtons(buttons);
            // The generic speed-up entry is removed so the menu offers only the ammo-factory
            // speed-up.
            buttons.Remove(CanvasButtonType.SpeedUp);
            buttons.Add(CanvasButtonType.AmmoFactorySpeedUp, OnAmmoFactorySpeedUpClicked);
        }

        private void OnAmmoFactorySpeedUpClicked()
        {
            var ammoCapacity = _dataCenter.ClanManager.GetResourceCapacity("ammo");
            // A clan with no ammo entry counts as zero ammo; ammo at or above capacity shows an OK
            // dialog instead of the ammo dialog.
            var currentAmmo = _dataCenter.ClanManager.OwnClan.resources.ContainsKey("ammo") ? _dataCenter.ClanManager.OwnClan.resources["ammo"] : 0;
            if (currentAmmo >= ammoCapacity)
            {
                var dlg = _guiManager.ShowDialog<SimpleDialog>();
                dlg.InitOkDialog("speedup_factory_dialog_title", "speedup_factory_full_dialog_part_desc", "ok_button");
            }
            else
            {
                var ammoDialog = _guiManager.ShowDialog<AmmoFactoryDialog>();
                ammoDialog.Init();
            }
        }
    }
}
