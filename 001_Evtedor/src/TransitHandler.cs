/*
 * Moves the player from the current dialog to a map building's dialog or to the camera view of
 * that building. `GoTo` looks up the first map item of the model type and picks one of three
 * outcomes: open the target dialog, move the camera if the item is still being built, or fall back
 * to the player market screen if no such item exists. In every outcome the current dialog is
 * closed first and the caller's callback gets the opened controller, or null in the camera case.
 * The Guerilla and Workshop helpers use that callback to initialize whichever screen was opened.
 * `MoveCameraToDock` first returns home when the game is not in the location state.
 */
using Elravan.Gui;
using Evtedor;
using Evtedor.Extension;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Utils;
using System;
using System.Linq;

public static class TransitHandler
{
    private enum ModalCallbackType
    {
        MoveCamera,
        OpenTargetDialog,
        ScreenPlayerMarket
    }

    public static void MoveCameraToDock(IDataCenter dataCenter, Action callbackAction)
    {
        // Pans the camera to the "dock" slot over 0.4 seconds and then runs the caller's callback.
        Action moveCamera = () =>
        {
            var dockPosition = dataCenter.LocationView.LevelData.GetSlotPosition("dock").position;
            Evtedor.Common.CameraManager.Instance.MoveCameraAnimated(dockPosition, 0.4f, true);

            if (callbackAction != null)
            {
                callbackAction();
            }
        };

        // Outside the location state, the camera move is handed to ReturnHome as its completion,
        // so it runs only after the location is loaded.
        if (GameStateManager.GameState != GameState.Location)
        {
            GameStateManager.ReturnHome(moveCamera);
        }
        else
        {
            moveCamera();
        }
    }

    public static void GoToGuerillaFacility<TCurrentDialog>(IDataCenter dataCenter, IGuiManager guiManager)
        where TCurrentDialog : GuiController
    {
        IMapItemModel facilityModel = null;
        GoTo<TCurrentDialog, ScreenGuerillaMarket, GuerillaFacilityModel>(dataCenter, guiManager, out facilityModel, gui =>
        {
            // gui is null when the facility is still being built and only the camera moved.
            // Otherwise it is either the guerilla market or the player market fallback.
            if (gui != null)
            {
                if (gui is ScreenGuerillaMarket && facilityModel is GuerillaFacilityModel)
                {
                    ((ScreenGuerillaMarket)gui).Init(MarketType.GuerillaSupport);
                }
                else
                {
                    ((ScreenPlayerMarket)gui).Init(MarketType.Support, "guerillaFacility");
                }
            }
        }, "wait_for_transient_market_built", DisplayMode.Screen);
    }

    public static void GoToWorkshop<TCurrentDialog>(
        IDataCenter dataCenter,
        IGuiManager guiManager,
        string targetConsumableDefId,
        WorkshopDialog.WorkshopTabs tabIndex = WorkshopDialog.WorkshopTabs.Craft,
        HeroAbilitySlotTransitData transitAbilityData = null)
        where TCurrentDialog : GuiController
    {
        IMapItemModel workshopModel = null;
        GoTo<TCurrentDialog, WorkshopDialog, WorkshopModel>(dataCenter, guiManager, out workshopModel, gui =>
        {
            if (gui != null)
            {
                if (gui is WorkshopDialog && workshopModel is WorkshopModel)
                {
                    // Ability transit data takes precedence. The consumable id and tab are used
                    // only when no ability data is given.
                    if (transitAbilityData != null)
                    {
                        ((WorkshopDialog)gui).Init((WorkshopModel)workshopModel, transitAbilityData);
                    }
                    else
                    {
                        ((WorkshopDialog)gui).Init((WorkshopModel)workshopModel, targetConsumableDefId, tabIndex);
                    }
                }
                else
                {
                    ((ScreenPlayerMarket)gui).Init(MarketType.Support, "workshop");
                }
            }
        }, "wait_for_workshop_built");
    }

    public static void GoTo<TCurrentDialog, TTargetDialog, TModel>(
        IDataCenter dataCenter,
        IGuiManager guiManager,
        out IMapItemModel foundItemModel,
        Action<GuiController> callback = null,
        string mapItemIsBuildingLocaleKey = null,
        DisplayMode mode = DisplayMode.DialogAddFront)
        where TCurrentDialog : GuiController
        where TTargetDialog : GuiController
        where TModel : class, IMapItemModel
    {
        var itemModel = dataCenter.MapModel.GetMapItems<TModel>().FirstOrDefault();
        // This default stands when no map item of the type exists, and leads to the player market
        // screen.
        ModalCallbackType callbackType = ModalCallbackType.ScreenPlayerMarket;

        Action<ModalCallbackType> TransitToTargetDialog = (modalCallbackType) =>
        {
            GuiController targetDialog = null;
            // The current dialog is closed in every outcome, if one is open, before anything new
            // is shown.
            guiManager.TryGet<TCurrentDialog>(screen => screen.Close());
            if (modalCallbackType == ModalCallbackType.MoveCamera)
            {
                Evtedor.Common.CameraManager.Instance.MoveCameraAnimated(itemModel.Coords.Vector2ToVector3(), 0.4f, true);
            }
            else
            {
                // OpenTargetDialog shows TTargetDialog with the requested display mode. The
                // fallback always opens the ScreenPlayerMarket screen.
                targetDialog = (modalCallbackType == ModalCallbackType.OpenTargetDialog) ?
                    (GuiController)guiManager.Show(typeof(TTargetDialog), null, mode) :
                    guiManager.ShowScreen<ScreenPlayerMarket>();
            }
            if (callback != null)
            {
                callback(targetDialog);
            }
        };

        if (itemModel != null)
        {
            // A building in progress only gets a camera pan, plus an alert when a locale key is
            // given. A finished building opens the target dialog.
            if (itemModel.State.IsBuilding())
            {
                callbackType = ModalCallbackType.MoveCamera;

                if (!String.IsNullOrEmpty(mapItemIsBuildingLocaleKey))
                {
                    guiManager.ShowAlert(mapItemIsBuildingLocaleKey.L10N());
                }
            }
            else
            {
                callbackType = ModalCallbackType.OpenTargetDialog;
            }
        }
        // Assigned before the transition runs, so callbacks that capture the caller's out variable
        // already see the found model.
        foundItemModel = itemModel;
        TransitToTargetDialog(callbackType);
    }
}
