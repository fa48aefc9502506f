/*
 * Map view for a temporary buff cell. It treats its model as a TemporaryBuffGlobalMapItem, adds
 * the preview and battle buttons only once the cell is available, builds its popup through
 * TemporaryBuffCellPopupInitializer, and picks a locked or an available bubble.
 */
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Views.Behaviours;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.gameData;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using static Evtedor.GlobalMap.TemporaryBuffGlobalMapItem;

namespace Evtedor.GlobalMap
{
    class TemporaryBuffCellView : GlobalMapItemView
    {       
        /// <summary>
        /// An explicit cast: a model of another type throws, and a null model stays null.
        /// </summary>
        TemporaryBuffGlobalMapItem _cell => (TemporaryBuffGlobalMapItem)_model;

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            // Example: with AvailableAt at 1000, a time of 1200 adds both buttons and a time of
            // 900 adds none.
            if (_cell != null && 
                _cell.AvailableAt <= _logic.TimeProvider.GetTime()) {
                buttons.Add(CanvasButtonType.PreviewBase, Preview);
                buttons.Add(CanvasButtonType.StartBattle, StartBattle);
            }
        }

        protected override IPopupInitializer CreatePopupInitializer()
        {
            return new TemporaryBuffCellPopupInitializer(_model as TemporaryBuffGlobalMapItem, _dataCenter, _guiManager);
        }

        void StartBattle()
        {
            GameStateManager.StartCellBattle(_model.CellId, _model.NpcMapId);
        }

        void Preview()
        {
            GameStateManager.MapCellPreview(_model.CellId, _model.NpcMapId);
        }

        /// <summary>
        /// Without a menu manager there is no bubble to update. A null model gets the locked
        /// bubble.
        /// </summary>
        public override void UpdateBubble()
        {
            if (_menuManager == null)
            {
                return;
            }
            if (_model == null)
            {
                InitLockedBubble();
            }
            else
            {
                InitAvailableBubble();
            }
        }

        void InitLockedBubble()
        {
            var bubble = _menuManager.GetBubble();
            bubble.InitTemporaryBuffLocked(GetCallbacksMap());
        }

        void InitAvailableBubble()
        {
            // Despite its name, boostId holds the consumable's icon from the defs, which the
            // available bubble shows next to a reveal timer set from AvailableIn.
            var boostId = _logic.Defs.heroBoostConsumables[_cell.RewardConsumable.id].icon;
            var bubble = _menuManager.GetBubble();
            bubble.InitTemporaryBuffAvailable(boostId, GetCallbacksMap());
            bubble.SetRevealTimer(_cell.AvailableIn, 0);
        }
    }
}
