/*
 * Shows a resource generator on the map and times its collection hints from the model's state
 * start time. Each idle state on a location schedules a tick for when the first whole unit has
 * accrued, which enables the collect button. From there a second tick fires at _fillPercent of
 * full capacity, showing the resource effect and marking the view collectable. The single
 * _resourceEffectTick holds whichever tick is pending and is disposed on every reset and on
 * destroy.
 */
using Assets.Scripts.Evtedor.Views;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Log;
using Evtedor.Battle.Visualization;
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.Gui.Canvases;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using lanvetor.evtedor.defData;
using System;
using System.Linq;
using UnityEngine;

namespace Evtedor.Views
{
    public class ResGeneratorView : MapItemView<ResGeneratorModel>
    {
        /// <summary>
        /// Percentage of the time to fill capacity after which the resource effect shows; capacity
        /// 1000 at max rate 500 per hour fills in 7,200,000 ms, so 1% is 72,000 ms after state
        /// start.
        /// </summary>
        [SerializeField]
        private int _fillPercent = 1;
        /// <summary>
        /// Seconds; applied only after a tap-to-collect in SwitchState.
        /// </summary>
        [SerializeField]
        private int _minEffectDelay = 5;

        private bool _useMinDelay;

        private ITickEvent _resourceEffectTick;

        private bool _isCollectable;

        private string _resType;

        public override void Init(IMapItemModel model, ITickScheduler tickScheduler, IDataCenter dataCenter,
            IGuiManager guiManager, bool swappable, IDamageStateProxy damageProxy)
        {
            // Read before base.Init so the overrides that map it to a button already have it if
            // base initialisation calls them.
            _resType = ((ResGeneratorModel)model).GetResType();

            base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);

            InitResourceEffect();

            model.StateChanged += OnModelStateChanged;
        }

        protected override void AddMenuButtons(System.Collections.Generic.Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttons)
        {
            base.AddMenuButtons(buttons);
            // The collect button is offered only on a location and not while building or
            // upgrading; an unrecognised resource type throws in GetButtonTypeByResource.
            if (GameStateTools.IsLocation(GameStateManager.GameState) && (_model.State.stateId != "building") && (_model.State.stateId != "upgrade"))
            {
                buttons.Add(GetButtonTypeByResource(_resType), OnClicked);
            }
        }

        public override void OnDestroy()
        {
            if (_resourceEffectTick != null)
            {
                _resourceEffectTick.Dispose();
                _resourceEffectTick = null;
            }

            _model.StateChanged -= OnModelStateChanged;

            base.OnDestroy();
        }

        private CanvasButtonType GetButtonTypeByResource(string resourceType)
        {
            switch (resourceType)
            {
                case "product":
                    return CanvasButtonType.CollectProduct;
                case "bucks":
                    return CanvasButtonType.CollectBucks;
                case "wood":
                    return CanvasButtonType.CollectWood;
                case "iron":
                    return CanvasButtonType.CollectIron;
                case "stone":
                    return CanvasButtonType.CollectStone;
                default:
                    throw new Exception(resourceType + " is not a resource");
            }
        }

        protected override void OnMapObjectInited()
        {
            base.OnMapObjectInited();
            EnableCanvasButton(GetButtonTypeByResource(_resType), false);
        }

        private void InitResourceEffect()
        {
            if (_resourceEffectTick != null)
            {
                _resourceEffectTick.Dispose();
                _resourceEffectTick = null;
            }

            // Clears every hint from the previous schedule before deciding whether to start a new
            // one.
            DestroyEffect(EffectType.Resource);
            _isCollectable = false;
            EnableCanvasButton(GetButtonTypeByResource(_resType), false);

            if (_model.State.stateId == "idle" && GameStateTools.IsLocation(GameStateManager.GameState))
            {
                // Milliseconds per single unit at max rate: 120 per hour gives 3,600,000 / 120 =
                // 30,000 ms after the state started.
                var rate = 3600 * 1000 / _model.GetMaxRate();

                _resourceEffectTick = _tickScheduler.AddAt(_model.State.startTime + rate, OnResourceCollectAvailable);
            }
        }

        private void OnModelStateChanged(int state)
        {
            // The branch requires selection, so this always passes false, unmuting the looped
            // selection sound when a selected generator changes state while idle.
            if (_model.State.stateId == "idle" && (IsThisSelected && ViewData != null))
            {
                ViewData.BattleAudio.SetMuteLoopedSelectedSound(!IsThisSelected);
            }
            InitResourceEffect();
        }

        private void OnResourceCollectAvailable()
        {
            _resourceEffectTick.Dispose();
            EnableCanvasButton(GetButtonTypeByResource(_resType), true);
            // Long arithmetic keeps capacity times 3,600,000 from overflowing int; the tick is
            // measured from the state start, not from now.
            var fullTimeMs = 3600 * 1000L * _model.GetMaxCapacity() / _model.GetMaxRate();
            var partialTimeMs = fullTimeMs * _fillPercent / 100;
            if (_useMinDelay)
            {
                // After a tap-to-collect the effect waits at least _minEffectDelay seconds past
                // the elapsed time: 40,000 ms elapsed with 5 s gives 45,000 ms.
                partialTimeMs = Math.Max(partialTimeMs, _model.GetElapsedStateTime() + _minEffectDelay * 1000);
            }

            _resourceEffectTick = _tickScheduler.AddAt(_model.State.startTime + partialTimeMs, OnTickComplete);
        }

        private void Collect()
        {
            if (UiLockController.Locked)
            {
                return;
            }
            var capacity = _model.LevelDef.capacity.First();
            // Fullness and the current amount are sampled before the model collects, so the branch
            // below reflects the pre-collect state and the GUI label shows the gained difference.
            bool storageFilled = _model.IsStorageFilled();
            var prevValue = _dataCenter.PlayerModel.GetResource(capacity.Key);
            // The gem effect plays only when the callback reports a gem.
            _model.Collect(gemReceived =>
            {
                if (!gemReceived)
                {
                    return;
                }

                var effect = new GemReceivedEffect(_dataCenter, _guiManager);
                effect.Play(this);
            });

            if (storageFilled)
            {
                var kvPair = _dataCenter.MapModel.GetStorageDefByResource(capacity.Key);
                var resourceDef = kvPair.Value;
                string resourceName = resourceDef != null ? resourceDef.name : null;

                // The wording depends on whether a storage for this resource is built; matching
                // storages are highlighted either way, and the alert is skipped without a resource
                // name.
                var alertName = _dataCenter.MapModel.IsDefExist(kvPair.Key) ? "resource_storage_filled" : "resource_storage_unbuilt";

                _dataCenter.MapView.SetHighlightOfAllItemsWithCertainDef<ResourceStorageView>(kvPair.Key, MapView.DefaultHighlightTime);

                if (!string.IsNullOrEmpty(alertName) && !string.IsNullOrEmpty(resourceName))
                {
                    _guiManager.ShowAlert(Locale.TryGet(alertName, Locale.TryGet(resourceName)));
                }
            }
            else
            {
                CreateEffect(EffectType.GrabResource);
                CreateEffect(EffectType.GrabResourceGui, go =>
                    ResourceEffectsController.PlayGrabResourceGuiEffect(go, _resType, _dataCenter.PlayerModel.GetResource(capacity.Key) - prevValue));
            }

            PlaySound(Elravan.Audio.AudioLibrary.CollectResources);
        }

        private void OnTickComplete()
        {
            _resourceEffectTick.Dispose();
            CreateEffect(EffectType.Resource);
            _isCollectable = true;
        }

        private void OnClicked()
        {
            Collect();
        }

        public override void SwitchState(bool clear = false)
        {
            // Tapping an unselected generator that already shows its effect collects directly
            // instead of selecting it.
            if (_isCollectable && !IsThisSelected)
            {
                _useMinDelay = true;
                Collect();
            }
            else
            {
                base.SwitchState(false);

                float state = _model.GetElapsedStateTime();

                // Enabled once a whole unit has accrued: at 120 per hour and 45,000 ms elapsed,
                // floor(120 * 45,000 / 3,600,000) = floor(1.5) = 1.
                var collectableAmount = Mathf.FloorToInt(_model.GetMaxRate() * state / (3600 * 1000));

                EnableCanvasButton(GetButtonTypeByResource(_resType), (collectableAmount > 0));
            }
        }
    }
}
