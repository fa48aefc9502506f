/*
 * Provides the actions that battle offers can trigger: opening upgrade or research dialogs for a
 * building, or opening market screens with a given type and key. When the building is under
 * construction, the action selects it on the map and moves the camera to it instead. Init must be
 * called with the GUI manager and data center before any action runs. The two fields live on the
 * ScriptableObject asset, so every panel referencing it shares them and the latest Init wins.
 */
using System.Linq;
using Evtedor;
using Evtedor.Common;
using Evtedor.Gui.Controllers.BattleOffers;
using Evtedor.Gui.Controllers.Upgrade;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using UnityEngine;

namespace Evtedor.Gui.Controllers.BattleOffers
{
    public class BattleOfferClickHandlers : ScriptableObject
    {
        /// <summary>
        /// Set by Init and null until then, so any action called before Init throws a
        /// NullReferenceException.
        /// </summary>
        private IGuiManager _guiManager;

        private IDataCenter _dataCenter;

        public void Init(IGuiManager guiManager, IDataCenter dataCenter)
        {
            this._guiManager = guiManager;
            this._dataCenter = dataCenter;
        }

        /// <summary>
        /// Picks the lowest-level training ground that can upgrade or is under construction. If
        /// there is none, it opens the upgrade dialog for the first training ground, and First
        /// throws if the map has no training ground at all.
        /// </summary>
        public void ShowTrainigGroundUpgrade()
        {
            TrainingGroundModel trainingGroundModel = this._dataCenter.MapModel.GetMapItems<TrainingGroundModel>().Where(delegate(TrainingGroundModel m)
            {
                return m.CanUpgrade(false) || m.IsBuilding;
            }).OrderBy((TrainingGroundModel m) => m.Level).FirstOrDefault<TrainingGroundModel>();
            if (trainingGroundModel != null)
            {
                // A building under construction gets no dialog; it is highlighted and the camera
                // is pointed at its map position instead.
                if (trainingGroundModel.IsBuilding)
                {
                    this._dataCenter.MapView.GetMapItemView(trainingGroundModel.ItemId).SetSelected();
                    CameraManager.Instance.SetLookPoint(this._dataCenter.MapView.GetMapItemPosition(trainingGroundModel.ItemId));
                }
                else
                {
                    this._guiManager.ShowDialog<UpgradeDialog>(true, false, null, null).Init(trainingGroundModel);
                }
            }
            else
            {
                this._guiManager.ShowDialog<UpgradeDialog>(true, false, null, null).Init(this._dataCenter.MapModel.GetMapItems<TrainingGroundModel>().First<TrainingGroundModel>());
            }
        }

        public void ShowHelipadUpgrade()
        {
            // Uses the first command post on the map; First throws when there is none.
            CommandPostModel commandPostModel = this._dataCenter.MapModel.GetMapItems<CommandPostModel>().First<CommandPostModel>();
            if (commandPostModel.IsBuilding)
            {
                this._dataCenter.MapView.GetMapItemView(commandPostModel.ItemId).SetSelected();
                CameraManager.Instance.SetLookPoint(this._dataCenter.MapView.GetMapItemPosition(commandPostModel.ItemId));
            }
            else
            {
                this._guiManager.ShowDialog<UpgradeDialog>(true, false, null, null).Init(commandPostModel);
            }
        }

        public void ShowUnitsUpgrade()
        {
            AcademyModel academyModel = this._dataCenter.MapModel.GetMapItems<AcademyModel>().First<AcademyModel>();
            if (academyModel.IsBuilding)
            {
                this._dataCenter.MapView.GetMapItemView(academyModel.ItemId).SetSelected();
                CameraManager.Instance.SetLookPoint(this._dataCenter.MapView.GetMapItemPosition(academyModel.ItemId));
            }
            else
            {
                this._guiManager.ShowDialog<ResearchDialog>(true, false, null, null).Init(0);
            }
        }

        public void ShowTrainingGroundMarket()
        {
            // Each market action shows the player market screen, then Init picks the market type
            // and the entry key.
            ScreenPlayerMarket screenPlayerMarket = this._guiManager.ShowScreen<ScreenPlayerMarket>(true, null, null);
            screenPlayerMarket.Init(MarketType.Support, "trainingGround");
        }

        public void ShowGoldChestMarket()
        {
            ScreenPlayerMarket screenPlayerMarket = this._guiManager.ShowScreen<ScreenPlayerMarket>(true, null, null);
            screenPlayerMarket.Init(MarketType.Premium, "goldChest");
        }

        public void ShowMedalBagGroundMarket()
        {
            ScreenPlayerMarket screenPlayerMarket = this._guiManager.ShowScreen<ScreenPlayerMarket>(true, null, null);
            screenPlayerMarket.Init(MarketType.Premium, "medalChest");
        }

        public void ShowDockUpgrade()
        {
            DockModel dockModel = this._dataCenter.MapModel.GetMapItems<DockModel>().First<DockModel>();
            if (dockModel.IsBuilding)
            {
                this._dataCenter.MapView.GetMapItemView(dockModel.ItemId).SetSelected();
                CameraManager.Instance.SetLookPoint(this._dataCenter.MapView.GetMapItemPosition(dockModel.ItemId));
            }
            else
            {
                this._guiManager.ShowDialog<UpgradeDialog>(true, false, null, null).Init(dockModel);
            }
        }

        public void ShowStorageUpgrade()
        {
            // Unlike ShowDockUpgrade, this opens no dialog and ignores IsBuilding: it selects the
            // first dock and centres the camera on it.
            DockModel dockModel = this._dataCenter.MapModel.GetMapItems<DockModel>().First<DockModel>();
            this._dataCenter.MapView.GetMapItemView(dockModel.ItemId).SetSelected();
            CameraManager.Instance.SetLookPoint(this._dataCenter.MapView.GetMapItemPosition(dockModel.ItemId));
        }
    }
}
