/*
 * Map view of the academy building, which adds a Research menu button and an upgrade tooltip. Init
 * subscribes to research, map-item-state and sale events, and OnDestroy removes the same three
 * handlers before the base cleanup. Each of these events, plus state switches and map-object init,
 * re-evaluates whether the tooltip should show. The tooltip shows when any unit, action or mine
 * has a next-level upgrade whose restriction is satisfied and whose cost the player can pay.
 */
using System;
using System.Collections.Generic;

using Elravan.Common;

using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Common;
using Evtedor.Views.Behaviours;

using UnityEngine.Events;

using lanvetor.evtedor.defData;

using Elravan.Locale;

namespace Evtedor.Views {

    public class AcademyView : MapItemView<AcademyModel> {
        public override void Init(IMapItemModel model, ITickScheduler tickScheduler, IDataCenter dataCenter, IGuiManager guiManager, Boolean swappable, Assets.Scripts.Evtedor.Views.IDamageStateProxy damageProxy) {
            base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);
            _model.UpdateResearchStatus += UpdateUpgradeTooltip;
            _dataCenter.GlobalMapModel.MapItemStateChanged += OnKeyItemStateChanged;
            _dataCenter.SalesModel.ResearchSaleChanged += OnSaleChanged;
        }

        /// <summary>
        /// Rebuilding the menu swaps between the Research and ResearchDiscount buttons when a
        /// research sale starts or ends.
        /// </summary>
        private void OnSaleChanged () {
            InitMenuButtons ();
        }

        protected override void AddMenuButtons (Dictionary<CanvasButtonType, UnityAction> buttons) {
            base.AddMenuButtons (buttons);
            // No research button is offered while the academy is being built or upgraded. An
            // active research sale replaces the normal button with the discount one.
            if (_model.State.stateId != "building" && _model.State.stateId != "upgrade") {
                if (_dataCenter.SalesModel.GetActiveResearchSale () != null) {
                    buttons.Add (CanvasButtonType.ResearchDiscount, OnResearchClicked);
                } else {
                    buttons.Add (CanvasButtonType.Research, OnResearchClicked);
                }
            }
        }

        private void OnResearchClicked() {
            var dialog = _guiManager.ShowDialog<ResearchDialog>(true, false, null, null);
            dialog.Init(0);
        }

        public override void SwitchState (Boolean clear = false) {
            base.SwitchState(clear);
            UpdateUpgradeTooltip ();
        }

        protected override void OnMapObjectInited () {
            base.OnMapObjectInited ();
            UpdateUpgradeTooltip ();
        }

        /// <summary>
        /// Unsubscribing stops the long-lived models from calling back into this destroyed view.
        /// </summary>
        public override void OnDestroy () {
            _model.UpdateResearchStatus -= UpdateUpgradeTooltip;
            _dataCenter.GlobalMapModel.MapItemStateChanged -= OnKeyItemStateChanged;
            _dataCenter.SalesModel.ResearchSaleChanged -= OnSaleChanged;

            base.OnDestroy ();
        }

        /// <summary>
        /// Any map item returning to idle can change what is affordable, so the cell id is ignored
        /// and the tooltip is re-checked.
        /// </summary>
        private void OnKeyItemStateChanged (String cellId, String stateId) {
            if (stateId == "idle") {
                UpdateUpgradeTooltip ();
            }
        }

        private void UpdateUpgradeTooltip () {
            // Before the menu manager exists there is nothing to show or hide.
            if (_menuManager == null) {
                return;
            }

            var isTutorialStageVisible = _dataCenter.Data.self.tutorialStage != null;
            // The tooltip is suppressed during a tutorial stage, whenever the academy is not idle,
            // and while it is selected.
            if (isTutorialStageVisible || _model.State.stateId != "idle" || IsThisSelected) {
                _menuManager.HideTooltip ();
                return;
            }

            if (IsAnyUnitUpgradable () || IsAnyActionUpgradable () || IsAnyMineUpgradable ()) {
                _menuManager.ShowTooltip (Locale.TryGet ("upgrade_button"));
            } else {
                _menuManager.HideTooltip ();
            }
        }

        /// <summary>
        /// Uses the current level as the index into the levels array and checks that level's
        /// upgrade entry. A level without an upgrade is skipped.
        /// </summary>
        private Boolean IsAnyUnitUpgradable () {
            foreach (var pair in _dataCenter.Defs.units) {
                var currentLevel = _dataCenter.ResearchModel.GetUnitLevel (pair.Key);
                var levelDef = pair.Value.levels [currentLevel];
                if (levelDef.upgrade != null && _dataCenter.RestrictionManager.IsRestrictionSatisfied (levelDef.upgrade.restriction)) {
                    if (_dataCenter.PlayerModel.IsResourcesEnough (PlayerResources.Create (levelDef.upgrade.cost))) {
                        return true;
                    }
                }
            }

            return false;
        }

        private Boolean IsAnyActionUpgradable () {
            foreach (var pair in _dataCenter.Defs.actions) {
                // Actions without a levels array cannot be upgraded and are skipped.
                if (pair.Value.levels == null) {
                    continue;
                }
                var currentLevel = _dataCenter.ResearchModel.GetActionLevel (pair.Key);
                var levelDef = pair.Value.levels [currentLevel];
                if (levelDef.upgrade != null && _dataCenter.RestrictionManager.IsRestrictionSatisfied (levelDef.upgrade.restriction)) {
                    if (_dataCenter.PlayerModel.IsResourcesEnough (PlayerResources.Create (levelDef.upgrade.cost))) {
                        return true;
                    }
                }
            }
            return false;
        }

        private Boolean IsAnyMineUpgradable () {
            foreach (var pair in _dataCenter.Defs.mapItems) {
                // Only map items whose definition is a MineDef take part; other map items are
                // skipped.
                var mineDef = pair.Value as MineDef;
                if (mineDef == null) {
                    continue;
                }

                var currentLevel = _dataCenter.ResearchModel.GetMineLevel (pair.Key);
                var levelDef = mineDef.levels [currentLevel] as MineLevelDef;
                if (levelDef.upgrade != null && _dataCenter.RestrictionManager.IsRestrictionSatisfied (levelDef.upgrade.restriction)) {
                    if (_dataCenter.PlayerModel.IsResourcesEnough (PlayerResources.Create (levelDef.upgrade.cost))) {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
