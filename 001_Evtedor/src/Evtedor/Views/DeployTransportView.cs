/*
 * Map view for the clan war deploy point. While the model is available it offers info and start
 * battle buttons, and it shows as many child trucks as the model's transport count. While a
 * ticking state is set, its name is a cooldown label. Init subscribes to war and count changes,
 * and Destroy removes the same handlers before the base teardown.
 */
using Elravan.Common;
using Elravan.Gui;
using Elravan.Locale;
using Elravan.Log;

using Assets.Scripts.Evtedor.Views;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;

using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

namespace Evtedor.Views
{
    public class DeployTransportView : MapItemView<DeployTransportModel>
    {
        private Transport[] _transports;

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            if (_model.Available)
            {
                buttons.Add(CanvasButtonType.Info, OnInfoViewed);
                buttons.Add(CanvasButtonType.StartBattle, OnStartBattleClicked);
            }
        }

        public override void Init(IMapItemModel model, ITickScheduler tickScheduler, IDataCenter dataCenter,
            IGuiManager guiManager, bool swappable, IDamageStateProxy damageProxy)
        {
            base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);
            // A war change reruns the map object init, which drops the cached transports and
            // collects them again.
            _model.WarChanged += OnMapObjectInited;
            _model.TransportsCountChanged += UpdateTransports;
        }

        private void OnInfoViewed()
            {
            _guiManager.ShowDialog<DeployTransportDialog>()
                .Init(_model);
        }

        private void OnStartBattleClicked()
        {
            _guiManager.ShowDialog<ClanWarUnitsDialog>()
                .Init();
        }

        protected override void OnMapObjectInited()
        {
            base.OnMapObjectInited();
            // Clearing the cache forces UpdateTransports to search the current map object again.
            _transports = null;
            if (_mapObject != null)
            {
                UpdateTransports(_model.TransportsCount);
            }
        }

        private void UpdateTransports(int count)
        {
            // The child transports are collected once per map object, including inactive ones, so that hidden
            // trucks can be turned back on later.
            _transports = _transports ?? _mapObject.GetComponentsInChildren<Transport>(true);
            if (_transports != null)
            {
                for (var i = 0; i < _transports.Length; i++)
                {
                    // Children are enabled by index below count. Count 2 with four trucks shows
                    // the first two and hides the rest, and count 0 hides them all.
                    _transports[i].gameObject.SetActive(i < count);
                }
            }
            else
            {
                Tracer.LogWarning("No transports found", TagType.Views);
            }
        }

        protected override string GetObjectLevelText()
        {
            return string.Empty;
        }
        protected override string GetTimeProgressBarIcon()
        {
            return "deploy";
        }
        protected override string GetObjectNameText()
        {
            // While a cooldown tick runs, the localized cooldown text replaces the model's own
            // name.
            if(_model.TickingStateInfo != null)
            {
                return Locale.TryGet("clan_war_deploy_cooldown");
            }
            return _model.GetObjectNameText();
        }

        public override void Destroy()
        {
            _transports = null;
            // Unsubscribing before base.Destroy stops model events from reaching a torn-down view.
            _model.WarChanged -= OnMapObjectInited;
            _model.TransportsCountChanged -= UpdateTransports;
            base.Destroy();
        }
    }
}
