/*
 * View for the player's own base cell: its only menu action returns home, and its bubble is
 * redrawn whenever the cell model's level changes.
 */
using System.Collections.Generic;
using Elravan.Common;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class HomeView : GlobalMapItemView
    {
        public override void Init(ISharedLogic logic, GlobalMapItem model, IDataCenter dataCenter, IGuiManager guiManager, ITickScheduler tickScheduler)
        {
            base.Init(logic, model, dataCenter, guiManager, tickScheduler);
            // Paired with the removal in OnDestroy, so the model stops calling into this view once
            // it is destroyed.
            _model.LevelChanged += OnLevelChanged;
        }

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            buttons.Add(CanvasButtonType.GoHome, GoHome);
        }

        private void GoHome()
        {
            GameStateManager.ReturnHome();
        }       

        private void OnLevelChanged(int? level)
        {
            UpdateBubble();
        }

        public override void OnDestroy()
        {
            _model.LevelChanged -= OnLevelChanged;
            base.OnDestroy();
        }
    }
}
