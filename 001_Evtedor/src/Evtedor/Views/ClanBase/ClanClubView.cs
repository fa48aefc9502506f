/*
 * Map view for the clan club that adds a Research button opening the laboratory window and shows a
 * plus icon on the speed-up button whenever the menu opens. When the model's research state
 * changes, it refreshes the time progress bar and rebuilds the menu buttons. The handler is
 * subscribed in Init and removed in OnDestroy after the base cleanup.
 */
using System.Collections.Generic;
using Elravan.Common;
using Evtedor.Gui.Controllers;
using Evtedor.Models.ClanBase;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using Assets.Scripts.Evtedor.Views;
using UnityEngine.Events;

namespace Evtedor.Views.ClanBase
{
    public class ClanClubView : MapItemView<ClanClubModel>
    {
        public override void Init(Models.IMapItemModel model, ITickScheduler tickScheduler, IDataCenter dataCenter, IGuiManager guiManager, bool swappable, IDamageStateProxy damageProxy)
        {
            base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);

            _model.OnResearchStateChanged += OnOnResearchStateChanged;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            _model.OnResearchStateChanged -= OnOnResearchStateChanged;
        }

        protected override string GetTimeProgressBarIcon()
        {
            // Icon key for the progress bar shown while a research runs.
            return "researching";
        }

        protected override void ShowMenu(bool show)
        {
            base.ShowMenu(show);
            if (show)
            {
                 _menuManager.ShowPlusButtonIcon(CanvasButtonType.SpeedUp);
            }
        }

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            base.AddMenuButtons(buttons);
            buttons.Add(CanvasButtonType.Research, OnResearchClicked);
        }

        private void OnResearchClicked()
        {
            _guiManager.ShowDialog<LaboratoryWindow>(true, false).Init();
        }

        /// <summary>
        /// After the base state switch, menu buttons are rebuilt only when this item is not the
        /// selected one.
        /// </summary>
        public override void SwitchState(bool clear = false)
        {
            base.SwitchState(clear);
            if (! IsThisSelected)
            {
                InitMenuButtons();
            }
        }

        private void OnOnResearchStateChanged()
        {
            UpdateTimeProgressBar();
            InitMenuButtons();
        }
    }
}
