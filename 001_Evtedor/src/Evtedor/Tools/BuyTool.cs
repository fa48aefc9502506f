/*
 * Drives placing a newly bought map item. The static Create<T> spawns the tool near the screen
 * centre at the nearest free spot, and the user drags it with Accept and Cancel buttons, Accept
 * being enabled only at a valid position. Accepting routes payment through MapItemLocation. Its
 * callback reaches Accept, which buys the item, sends a purchase statistic, destroys the tool and
 * may reopen a fresh tool for the same definition. Subclasses override Accept to change what a
 * purchase does.
 */
using UnityEngine;
using System.Collections.Generic;
using Evtedor.Views.Behaviours;
using Evtedor.Views;
using Evtedor.Models;
using UnityEngine.Events;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Extension;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;
using Evtedor.Tools;
using Evtedor.Utils;
using Elravan.SharedLogic;
using Evtedor.Views.Common;
using Evtedor.SharedLogic;
using Evtedor.Common;
using Evtedor.Statistic.Events;
using Evtedor.Statistic;
using Evtedor.Gui;

namespace Evtedor.Tools
{
    public class BuyTool : MapItemBase
    {
        /// <summary>
        /// Key into the map item definitions; it is reused for the purchase, the statistic and any
        /// follow-up tool.
        /// </summary>
        protected string _defId;
        protected ISharedLogic _logic;
        protected IGuiManager _guiManager;
        private IDefenseModel _defenseModel;
        private Evtedor.Views.Common.LocationMode _mode;
        private LocationMapItemMenuManager _menuManager;
        protected MapItemLocation _mapItemLocation;

        public BuyTool()
        {

        }

        /// <summary>
        /// Adds the menu manager component on first access and returns the same instance after
        /// that.
        /// </summary>
        protected override MapItemMenuManager MenuManager
        {
            get
            {
                // Unity's overloaded == is true once the component has been destroyed, so no
                // component is added to a dead object.
                if (this == null)
                {
                    return null;
                }
                if (_menuManager == null)
                {
                    _menuManager = gameObject.AddComponent<LocationMapItemMenuManager>();
                    return _menuManager;
                }
                return _menuManager;
            }
        }

        /// <summary>
        /// Left empty; the menu manager is created lazily by the MenuManager property instead.
        /// </summary>
        protected override void CreateMenuManager()
        {

        }

        /// <summary>
        /// The tool always spawns, even without a free rectangle: the position is then whatever
        /// TryGetNearestFreeRect returned, and the tool starts out invalid.
        /// </summary>
        public static void Create<T>(string defId, IDataCenter dataCenter, ISharedLogic logic, IGuiManager guiManager) where T : BuyTool
        {
            GameObject buildPrefab = Resources.Load<GameObject>("Common/MapItemBase");
            MapItemDef def = dataCenter.Defs.mapItems[defId];
            // When the screen-centre ray hits no ground, GetValueOrDefault gives the zero vector,
            // so the search for a free spot starts at the map origin.
            Vector2 pos = CameraManager.Instance.GetGroundCollision(new Vector2(Screen.width / 2f, Screen.height / 2f))
                .GetValueOrDefault().Vector3ToVector2();
            Vector2 freePos;
            bool isValidPos = dataCenter.MapModel.TryGetNearestFreeRect(pos, def.size, out freePos);
            GameObject tool = GameObject.Instantiate(buildPrefab);
            tool.transform.position = freePos.Vector2ToVector3();
            CameraManager.Instance.SetLookPoint(tool.transform.position);
            T buytool = tool.AddComponent<T>();
            buytool.Init(defId, def, isValidPos, dataCenter, logic, guiManager);
        }

        /// <summary>
        /// Order matters: Init(def) must run before _def is read below, and the previous selection
        /// is cleared before this tool becomes the selected one.
        /// </summary>
        private void Init(string defId, MapItemDef def, bool isPosValid, IDataCenter dataCenter, ISharedLogic logic, IGuiManager guiManager)
        {
            SetDataCenter(dataCenter);
            SetValidPos(isPosValid);
            Init(def);
            _logic = logic;
            _defId = defId;
            _guiManager = guiManager;
            _defenseModel = def.GetDefenseModel();
            _mapItemLocation = MapItemLocation.Create(GameStateManager.GameState, _logic, _dataCenter);
            Preload();
            // Loads the prefab of the first level's "idle" state as the preview.
            CreateObject(_def.levels[0].states["idle"].prefabId);
            MapItemBase.ClearSelection();
            EventProvider.Selected = this;
            
        }

        protected override void OnMapObjectInited()
        {
            base.OnMapObjectInited();
            ValidPosChanged();
            // The tool starts Prohibited when it is mid-move or at an invalid spot, and Normal
            // otherwise.
            SetLocationMode((_mode == Evtedor.Views.Common.LocationMode.Moving || !IsValidPos) ? Evtedor.Views.Common.LocationMode.Prohibited : Evtedor.Views.Common.LocationMode.Normal);
            CreateEffect(Fx.EffectType.Move, OnMoveEffectCreated);
            // A damage zone is shown only for definitions that have a defense model.
            if (_defenseModel != null)
            {
                CreateEffect(Fx.EffectType.DamageZone, OnRangeEffectCreated);
            }
        }

        /// <summary>
        /// Stores the mode so that it can be applied again once the move effect has loaded.
        /// </summary>
        protected override void SetLocationMode(Evtedor.Views.Common.LocationMode mode)
        {
            if (this == null)
            {
                return;
            }
            _mode = mode;
            base.SetLocationMode(mode);
        }

        /// <summary>
        /// Applies the stored mode again now that the move effect exists.
        /// </summary>
        void OnMoveEffectCreated(GameObject go)
        {
            base.OnMoveEffectCreated(go);
            SetLocationMode(_mode);
        }

        private void OnRangeEffectCreated(GameObject effect)
        {
            effect.GetComponent<Fx.CircleRange>().SetRange(_defenseModel.MinRange, _defenseModel.MaxRange);
        }

        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
            buttons[CanvasButtonType.Cancel] = OnCanceled;
            buttons[CanvasButtonType.Accept] = OnAccepted;
        }

        /// <summary>
        /// Only mine definitions use a researched level to pick their build cost; every other
        /// definition uses level 0. The purchase callback passes !enough as spendReal, so a
        /// shortfall of resources turns into spending the real currency.
        /// </summary>
        public void OnAccepted()
        {
            MineDef mine = _def as MineDef;
            int mineLevel = mine != null ? _dataCenter.ResearchModel.GetMineLevel(_defId) : 0;
            _mapItemLocation.ProcessPurchasing(_def.GetBuildCost(mineLevel), _def.buildDuration.HasValue, _guiManager, (enough, hasBuilders) => Accept(!enough, transform.position.Vector3ToVector2()), _def.materialBuildCost);
        }

        public void OnCanceled()
        {
            Close();
        }

        /// <summary>
        /// Unity's Destroy takes effect at the end of the frame, so the mode reset after it still
        /// runs on this object.
        /// </summary>
        protected void Close()
        {
            Destroy(gameObject);
            SetLocationMode(Evtedor.Views.Common.LocationMode.Normal);
        }

        /// <summary>
        /// The handler is attached only for the duration of BuyMapItem, so only items created
        /// during this purchase get their views preloaded.
        /// </summary>
        protected virtual void Accept(bool spendReal, Vector2 pos)
        {
            _dataCenter.MapModel.MapItemModelCreated += OnMapItemModelCreated;
            PlayerResources usedResources = null;
            // usedResources feeds only the statistic. If the player is short, the missing part is
            // swapped for its converted "building" price. For example, a 100-gold cost with 70
            // gold held leaves 30 gold missing, so the record holds 70 gold plus the converted
            // cost of 30 gold.
            if (!GameStateTools.IsCarrier(GameStateManager.GameState))
            {
                usedResources = PlayerResources.Create(_def.buildCost);
                PlayerResources notEnoughResources;
                if (!_dataCenter.PlayerModel.IsResourcesEnough(usedResources, out notEnoughResources))
                {
                    usedResources = usedResources - notEnoughResources
                                    + PlayerResources.Create(_logic.Queries.GetResourcesCost(notEnoughResources.GetData(),
                                        "building"));
                }
            }
            _mapItemLocation.BuyMapItem(_defId, (int)pos.x, (int)pos.y, spendReal);
            _dataCenter.MapModel.MapItemModelCreated -= OnMapItemModelCreated;

            // Counts are read after the purchase, so CurrentBuildingCount subtracts one to report
            // the count from before this item was added.
            int buildingCount = _dataCenter.MapModel.GetMapItemsCountByType(_def.type);
            int buildingLimit = _dataCenter.MapModel.GetMapItemsLimit(_def.type);
            if (!GameStateTools.IsCarrier(GameStateManager.GameState))
            {
                BuildingPurchaseEvent statEvent = StatisticSystem.CreateEvent<BuildingPurchaseEvent>();
                statEvent.BuildingName = _defId;
                statEvent.MarketType = _def.marketType;
                statEvent.SetCost(usedResources);
                // Duration is divided by 1000 and truncated, so 90500 gives 90. A missing or
                // non-positive duration reports 0.
                statEvent.BuildTime = _def.buildDuration.HasValue && _def.buildDuration.Value > 0 ? (int)(_def.buildDuration.Value / 1000) : 0;
                statEvent.CurrentBuildingCount = buildingCount - 1;
                statEvent.MaxBuildingCount = buildingLimit;
                StatisticSystem.SendEvent(statEvent);
            }

            Close();

            // Items without a build duration that are still under their type limit immediately
            // open another tool, so the user can place the next copy straight away.
            if (!_def.buildDuration.HasValue && buildingCount < buildingLimit)
            {
                Create<BuyTool>(_defId, _dataCenter, _logic, _guiManager);
            }
        }

        /// <summary>
        /// Items created in the "building" state are skipped. Only views found as MapItemBase are
        /// preloaded.
        /// </summary>
        protected void OnMapItemModelCreated(IMapItemModel mapItemModel, bool b)
        {
            if (mapItemModel.State.stateId == "building")
            {
                return;
            }

            MapItemBase mapItemView = _dataCenter.MapView.GetMapItemView(mapItemModel.ItemId) as MapItemBase;
            if (mapItemView == null)
            {
                return;
            }

            mapItemView.Preload();
        }

        /// <summary>
        /// Until the menu manager exists there is no button to update. OnMapObjectInited calls this
        /// again after the menu manager is set up.
        /// </summary>
        protected override void ValidPosChanged()
        {
            if (_menuManager != null)
            {
                _menuManager.EnableButton(CanvasButtonType.Accept, IsValidPos);
            }
        }

        /// <summary>
        /// A click on the tool that is already selected is ignored, so the menu is not toggled.
        /// </summary>
        public override void OnPointerClick(UnityEngine.EventSystems.BaseEventData eventData)
        {
            if (IsThisSelected) return;
            base.OnPointerClick(eventData);
        }

        /// <summary>
        /// Only a clearing state switch ends the placement, which it does by destroying the tool.
        /// </summary>
        public override void SwitchState(bool clear = false)
        {
            if (clear)
            {
                Close();
            }
        }

        /// <summary>
        /// Levitation stops only when the tool is dropped on a valid spot. On an invalid spot it
        /// keeps floating and shows as Prohibited.
        /// </summary>
        public override void OnPointerUp(UnityEngine.EventSystems.BaseEventData eventData)
        {
            SetLocationMode(IsValidPos ? Evtedor.Views.Common.LocationMode.Normal : Evtedor.Views.Common.LocationMode.Prohibited);
            base.OnPointerUp(eventData);

            if (IsValidPos)
            {
                StopLevitation();
            }
        }

        /// <summary>
        /// Ignores the requested flag: the menu is visible exactly while this tool is selected.
        /// </summary>
        protected override void ShowMenu(bool show)
        {
            base.ShowMenu(IsThisSelected);
        }

        override protected void OnObjectLoaded(GameObject obj)
        {
            base.OnObjectLoaded(obj);
            ShowResourceStorageCurrentResources();
        }

        /// <summary>
        /// Resets the render helper's disable factor to 0 for the loaded preview object.
        /// </summary>
        protected void ShowResourceStorageCurrentResources()
        {
            if (_renderHelper != null)
            {
                _renderHelper.SetDisableFactor(0.0f);
            }
        }
    }
}
