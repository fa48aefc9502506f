/*
 * Map view for the black market building that adds its menu buttons and shows a status tooltip.
 * Init subscribes to the model's status and lottery events, and OnDestroy unsubscribes from them.
 * A lottery change rebuilds the menu; a status change, initialisation or state switch refreshes
 * the tooltip.
 */
namespace Evtedor.Views
{
    using System.Collections.Generic;

    using Assets.Scripts.Evtedor.Views;

    using Elravan.Common;
    using Elravan.Gui;
    using Elravan.Locale;

    using Evtedor.Gui.Controllers;
    using Evtedor.Gui.Controllers.Lottery;
    using Evtedor.Models;
    using Evtedor.Services.ModelServices;
    using Evtedor.Services.ViewServices;
    using Evtedor.Views.Behaviours;
    using Evtedor.Views.Common;

    public class BlackMarketView : MapItemView<BlackMarketModel>
    {
        public override void Init(
            IMapItemModel model,
            ITickScheduler tickScheduler,
            IDataCenter dataCenter,
            IGuiManager guiManager,
            bool swappable,
            IDamageStateProxy damageProxy)
        {
            base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);

            _model.StatusUpdated += UpdateTooltip;
            _model.LotteryUpdated += UpdateButtons;
        }

        protected override void AddMenuButtons(
            Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttons)
        {
            base.AddMenuButtons(buttons);

            // Both buttons exist only in the idle state, and the wheel lottery button also needs a
            // lottery to exist.
            if (_model.State.stateId == "idle")
            {
                buttons.Add(CanvasButtonType.BlackMarket, OnBlackMarketClicked);
                if (_model.IsLotteryExist)
                {
                    buttons.Add(CanvasButtonType.WheelLottery, OnLotteryButtonClicked);
                }
            }
        }

        private void OnLotteryButtonClicked()
        {
            _guiManager.TryGetOrCreate<WheelLotteryPresentation>(DisplayMode.Screen)
                .Init();
        }

        private void OnBlackMarketClicked()
        {
            _guiManager.ShowDialog<BlackMarketDialog>().Init();
        }

        protected override void OnMapObjectInited()
        {
            base.OnMapObjectInited();

            UpdateTooltip();
        }

        public override void OnDestroy()
        {
            _model.StatusUpdated -= UpdateTooltip;
            _model.LotteryUpdated -= UpdateButtons;

            base.OnDestroy();
        }

        public override void SwitchState(bool clear = false)
        {
            base.SwitchState(clear);

            UpdateTooltip();
        }

        private void UpdateButtons()
        {
            InitMenuButtons();
        }

        private void UpdateTooltip()
        {
            // There is nowhere to show a tooltip until the menu manager exists.
            if (_menuManager == null)
            {
                return;
            }

            bool isTutorial = _dataCenter.Data.self.tutorialStage != null;
            // No tooltip is shown during the tutorial, outside the idle state, or while this
            // building is selected.
            if (isTutorial || _model.State.stateId != "idle" || IsThisSelected)
            {
                SetTooltip(null);
            }
            else
            {
                string tooltip = null;
                // A pending refresh takes priority over the reputation check.
                if (_model.ShouldBeRefreshed)
                {
                    tooltip = "blackmarket_new";
                }
                else if (_model.LevelDef.reputationLimits != null && _dataCenter.Data.self.reputation != null)
                {
                    var headquartersModelBase = _dataCenter.MapModel.HeadquartersModel;
                    var headquartersModel = (HeadquartersModel)headquartersModelBase;
                    // For each reputation key the player has, the limit is the headquarters level
                    // limit plus this market's level limit, and a missing key counts as 0.
                    // Example: limits 100 and 50 with a player value of 150 give 150 >= 150, so
                    // the limit tooltip is chosen and the loop stops.
                    foreach (var reputationValue in _dataCenter.Data.self.reputation)
                    {
                        var headquartersReputation = 0;
                        headquartersModel.LevelDef.reputationLimits.TryGetValue(reputationValue.Key, out headquartersReputation);

                        var myReputation = 0;
                        _model.LevelDef.reputationLimits.TryGetValue(reputationValue.Key, out myReputation);

                        if (reputationValue.Value >= headquartersReputation + myReputation)
                        {
                            tooltip = "blackmarket_limit";
                            break;
                        }
                    }
                }

                SetTooltip(tooltip);
            }
        }

        private void SetTooltip(string tooltip)
        {
            // Tooltip keys are localized through Locale.TryGet; a null or empty key hides the
            // tooltip.
            if (!string.IsNullOrEmpty(tooltip))
            {
                _menuManager.ShowTooltip(Locale.TryGet(tooltip));
            } 
            else
            {
                _menuManager.HideTooltip();
            }
        }
    }
}
