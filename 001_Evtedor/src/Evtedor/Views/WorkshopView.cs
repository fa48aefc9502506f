/*
 * A map view for a workshop that reacts to its model's state string: "idle", "crafting" or
 * "ready". The state chooses the craft and speed-up menu buttons. While crafting, it shows a
 * progress bar with the result icon; when ready, an info bubble collects the result; when idle, a
 * localized tooltip. Init subscribes to four events (model state, available consumables, craft
 * sale and tutorial stage), and OnDestroy removes the same four, so the two lists must change
 * together. Sale and tutorial changes rebuild the menu through InitMenuButtons.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using UnityEngine.Events;
using Elravan.Common;
using Elravan.Log;
using Assets.Scripts.Evtedor.Views;

namespace Evtedor.Views
{
	public class WorkshopView : MapItemView<WorkshopModel>
	{
		public override void Init(IMapItemModel model, ITickScheduler tickScheduler, IDataCenter dataCenter, IGuiManager guiManager,
            bool swappable, IDamageStateProxy damageProxy)
		{
            // This subscribes on the model argument before base.Init. The remaining subscriptions
            // read _model and _dataCenter, so they must stay after base.Init.
            model.StateChanged += OnModelStateChanged;
			base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);
            _model.AvailableConsumablesChanged += UpdateTooltip;
            _dataCenter.SalesModel.CraftSaleChanged += OnSaleChanged;
            _dataCenter.Data.self.tutorialStageChanged += OnTutorialStageChanged;
		}

        public override void OnDestroy()
        {
            // Each handler added in Init is removed before base.OnDestroy, so the data center's
            // and model's events keep no reference to this destroyed view.
            _model.StateChanged -= OnModelStateChanged;
            _model.AvailableConsumablesChanged -= UpdateTooltip;
            _dataCenter.SalesModel.CraftSaleChanged -= OnSaleChanged;
            _dataCenter.Data.self.tutorialStageChanged -= OnTutorialStageChanged;

            base.OnDestroy();
        }
		
		/// <summary>
		/// The craft button appears only in the "idle" and "crafting" states. While a speed-up
		/// discount is offered outside the tutorial, it is added as CraftDiscount instead.
		/// </summary>
		private void AddCraftButton(IDictionary<CanvasButtonType, UnityAction> buttons)
		{
            if (_model.State.stateId != "idle" && _model.State.stateId != "crafting")
                return;

			CanvasButtonType type;
            if (_model.IsSpeedUpDiscountAvailable && !_dataCenter.Tutorial.IsTutorActive)
			{
				type = CanvasButtonType.CraftDiscount;
			}
			else
			{
				type = CanvasButtonType.Craft;
			}
			// Add throws on a duplicate key, so earlier steps must not have placed Craft or
			// CraftDiscount already.
			buttons.Add(type, OnWorkshopClicked);
		}

        private void AddSpeedUpButton(IDictionary<CanvasButtonType, UnityAction> buttons)
        {
            if (_model.State.stateId != "crafting")
                return;

            // Clears any SpeedUp entry left by earlier steps so the Add below cannot throw on a
            // duplicate key. An existing SpeedUpDiscount key is not cleared.
            buttons.Remove(CanvasButtonType.SpeedUp);

            bool activeCostDiscountAvailable = _model.ActiveBlueprintSpeedUpDiscountAvailable();

            CanvasButtonType type = activeCostDiscountAvailable ? CanvasButtonType.SpeedUpDiscount : CanvasButtonType.SpeedUp;
            // The lambda is needed because OnSpeedUpClicked has an optional parameter, so its
            // method group does not match the parameterless UnityAction.
            buttons.Add(type, () => OnSpeedUpClicked());
        }
		
		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
		{
			// Order matters here: the base buttons go in first, then craft, then speed-up, which
			// relies on seeing what earlier steps added.
			base.AddMenuButtons(buttons);
			AddCraftButton(buttons);
			AddSpeedUpButton(buttons);
		}
		
		protected override void InitMenu()
		{
			base.InitMenu();
            // Both updates call into _menuManager, and the tooltip also reads _model, so they are
            // skipped until both exist.
            if (_model != null && _menuManager != null)
            {
                UpdateTooltip();
                UpdateInfoBubble();
            }
		}

        private void OnTutorialStageChanged(string stage)
        {
            InitMenuButtons();
        }

        private void OnSaleChanged()
        {
            InitMenuButtons();
        }
		
		private void OnWorkshopClicked()
		{
			var dialog = _guiManager.ShowDialog<WorkshopDialog>();
            dialog.Init(_model);
		}

        private void UpdateInfoBubble()
        {
            if (_menuManager != null)
            {
                // The bubble's callback is CollectClicked, so tapping the bubble collects the
                // finished result.
                if (_model.State.stateId == "ready")
                {
                    _menuManager.ShowInfoBubble(_model.ResultConsumableIconId(), CollectClicked);
                }
                else
                {
                    _menuManager.HideInfoBubble();
                }
            }
        }
		
		protected override void OnMapObjectInited()
		{
			base.OnMapObjectInited();
            UpdateTooltip();
            UpdateInfoBubble();
		}

        /// <summary>
        /// While crafting, the bar shows the icon of the consumable being made instead of the base
        /// icon.
        /// </summary>
        protected override string GetTimeProgressBarIcon()
        {
            if (_model.State.stateId == "crafting")
                return _model.ResultConsumableIconId();

            return base.GetTimeProgressBarIcon();
        }

        public void CollectClicked()
        {
            _model.TryCollect(_guiManager);
        }

        public void OnSpeedUpClicked(Action onShopEnteredCallback = null)
		{
            _model.TrySpeedup(_guiManager, onShopEnteredCallback);
		}

        public override void SwitchState(bool clear = false)
        {
            // Tapping a ready workshop that is not selected collects its result instead of
            // switching state. Any other case switches state through the base class and then
            // refreshes the tooltip and progress bar.
            if (!IsThisSelected && _model.State.stateId == "ready")
            {
                CollectClicked();
                return;
            }

            base.SwitchState(clear);
            UpdateTooltip();
            UpdateTimeProgressBar();
        }

        protected override void UpdateTimeProgressBar()
        {
            // The bar is added only while crafting, using the model's total and elapsed state
            // durations. base.UpdateTimeProgressBar runs in every case.
            if (_menuManager != null && !_model.IsDestroyed && _model.State.stateId == "crafting")
            {
                long totalTime = _model.GetDurationStateTime();
                long currentTime = _model.GetElapsedStateTime();

                _menuManager.AddTimeProgressBar(totalTime, currentTime, GetTimeProgressBarIcon());
            }

            base.UpdateTimeProgressBar();
        }

        private void UpdateTooltip()
        {
            if (_menuManager == null)
                return;

            // Here the tutorial counts as active whenever tutorialStage is non-null, which is a
            // different test from AddCraftButton's Tutorial.IsTutorActive.
            bool isTutorialActive = _dataCenter.Data.self.tutorialStage != null;

            // Any one of these conditions hides the tooltip. It shows only for an unselected idle
            // workshop with at least one recipe available outside the tutorial.
            if (isTutorialActive || _model.State.stateId != "idle" || IsThisSelected || !_model.AnyRepiceAvailable)
            {
                SetTooltip(null);
            }
            else
            {
                const string tooltipId = "workshop_tooltip";
                SetTooltip(tooltipId);
            }

        }

        void SetTooltip(string tooltip)
        {
            // A null or empty id hides the tooltip; otherwise the id is looked up through
            // Locale.TryGet before showing.
            if (!string.IsNullOrEmpty(tooltip))
                _menuManager.ShowTooltip(Locale.TryGet(tooltip));
            else
                _menuManager.HideTooltip();

        }

        void OnModelStateChanged(int itemId)
        {
            UpdateInfoBubble();

            // When the state becomes "ready" and no window is open, the map selection is cleared.
            if (_model.State.stateId == "ready" && !_guiManager.HasOpenWindows())
            {
                MapItemBase.ClearSelection();
            }
        }
	}
}
