/*
 * View for the clan base cell. Init subscribes to the model's ClanBaseCreated, so the visual
 * object is rebuilt once a clan map appears; until then GetPrefabId picks the empty prefab. The
 * view registers all three menu callbacks, and the popup initializer narrows them to the one that
 * fits the player. Repair, Clan and the path without a carrier first return home and then act
 * inside the callback passed to ReturnHome.
 */
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Services.ViewServices;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Views;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class ClanBaseView : GlobalMapItemView
    {
        public override void Init(ISharedLogic logic, GlobalMapItem model, IDataCenter dataCenter, IGuiManager guiManager, ITickScheduler tickScheduler)
        {
            base.Init(logic, model, dataCenter, guiManager, tickScheduler);
            // Expects a ClanBaseMapItem model; the other methods here cast to it as well.
            var carrier = _model as ClanBaseMapItem;
            carrier.ClanBaseCreated += OnCarrierCreated;
        }

        private void OnCarrierCreated()
        {
            // Recreates the object with whichever prefab GetPrefabId now selects.
            CreateObject(GetPrefabId());
        }

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            // All three are always added; ClanBaseMapItemPopupInitializer keeps only one of them.
            buttons.Add(CanvasButtonType.Repair, RepairDock);
            buttons.Add(CanvasButtonType.Clan, CreateClan);
            buttons.Add(CanvasButtonType.GoHome, GoToCarrier);
        }

        private void RepairDock()
        {
            GameStateManager.ReturnHome(() =>
            {
                var dockSlots = _dataCenter.MapModel.GetSlotsWithType("dock");
                // Only the first dock slot is used; when there is none, the camera and dock are
                // left untouched.
                if (dockSlots.Count > 0)
                {
                    var dock = dockSlots[0];
                    var slotPosition = _dataCenter.LocationView.LevelData.GetSlotPosition(dock.Id).position;
                    CameraManager.Instance.SetLookPoint(slotPosition);

                    // The clickable slot is looked up by the type name "dock", while the camera
                    // uses the slot id found above.
                    var dockSlot = _dataCenter.MapView.GetSlot("dock");
                    dockSlot.OnClickHandler();
                }
            });
        }

        private void GoToCarrier()
        {
            var clanBaseModel = ((ClanBaseMapItem) _model);

            // With a carrier the player goes straight to it; otherwise the player returns home and
            // the restore dialog opens.
            if (clanBaseModel.HasCarrier())
            {
                clanBaseModel.GoToCarrier();
            }
            else
            {
                GameStateManager.ReturnHome(() =>
                {
                    var dialog = _guiManager.ShowDialog<RestoreCarrierDialog>(true);
                    dialog.Init();
                });
            }
        }

        private void CreateClan()
        {
            GameStateManager.ReturnHome(() =>
            {
                var dialog = _guiManager.ShowDialog<ClanDialog>(true);
                dialog.Init(0, true, true);
            });
        }

        protected override string GetPrefabId()
        {
            // Without a carrier, the cell uses the empty prefab from its def, which is cast to
            // GlobalMapCellClanBaseDef.
            if (!((ClanBaseMapItem)_model).HasCarrier())
            {
                return ((GlobalMapCellClanBaseDef) _model.Def).emptyPrefabId; 
            }
            return base.GetPrefabId();
        }

        protected override IPopupInitializer CreatePopupInitializer()
        {
            // Without a model, no initializer is created.
            return _model == null ? null : new ClanBaseMapItemPopupInitializer(_model, _dataCenter);
        }

        public override void UpdateBubble()
        {
            // The bubble receives the open cell, the clan logo and level (both null without a
            // clan), the defs and the callback map.
            var cell = _dataCenter.GlobalMapModel.GetOpenCell(_model.CellId);

            var clanBase = _model as ClanBaseMapItem;
            var menuButtonBubble = _menuManager.GetBubble();
            
            menuButtonBubble.InitClanBubble(
                cell, 
                clanBase.ClanLogo, 
                clanBase.ClanLevel, 
                _dataCenter.Defs, 
                GetCallbacksMap());
        }
    }
}
