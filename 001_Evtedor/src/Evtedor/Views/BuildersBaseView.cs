/*
 * Map view for the builders' base that adds a map-layouts button when the model says layouts are
 * available. It rebuilds its menu whenever the headquarters level changes, so the button can
 * appear after a level change. It subscribes to that event in Init and unsubscribes in OnDestroy.
 */
using System.Collections.Generic;
using Assets.Scripts.Evtedor.Views;
using Elravan.Common;
using Evtedor.Gui.Controllers.MapLayouts;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;

namespace Evtedor.Views
{
    public class BuildersBaseView : MapItemView<BuildersBaseModel>
    {

        public override void Init(IMapItemModel model, ITickScheduler tickScheduler, IDataCenter dataCenter, IGuiManager guiManager, bool swappable, IDamageStateProxy damageProxy)
        {
            base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);
            _model.HeadquartersLevelChanged += OnHeadquartersLevelChanged;
        }

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttons)
        {
            base.AddMenuButtons(buttons);

            // Availability is checked on every menu build, which OnHeadquartersLevelChanged
            // triggers.
            if (_model.LayoutsAvailable())
            {
                buttons.Add(CanvasButtonType.MapLayouts, ShowLayoutDialog);
            }
        }

        private void ShowLayoutDialog()
        {
            // Closes every open GUI element before showing the layouts screen.
            _guiManager.CloseAll();

            _guiManager.ShowScreen<MapLayoutsDialog>().Init();
        }


        private void OnHeadquartersLevelChanged(int level)
        {
            InitMenuButtons();
        }

        public override void OnDestroy()
        {
            _model.HeadquartersLevelChanged -= OnHeadquartersLevelChanged;
            base.OnDestroy();
        }

    }
}
