/*
 * Places a clan war first-period district marker on the clan global map and wires up its popup.
 * CreateView stores the district id, sets up the popup through PopupInitializer, registers the
 * Preview and Start Battle buttons, and instantiates the item view in the persistent canvas
 * container. On each update the view is repositioned and rescaled to follow the map point. The
 * popup shows the pending district's location name, reward, buttons and timer, or a finished text
 * when the district has no pending state. Dispose detaches and destroys the item view.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Configuration;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.GlobalMap;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.Views.Behaviours {
    public class ClanWarFirstDayItemMenuManager : GlobalMapItemMenuManager {
        [SerializeField]
        private GameObject _itemViewPrefab;
        private WarFirstDayBaseElement _itemView;
        private int _districtId;

        /// <summary>
        /// Positions are computed with the clan global map camera.
        /// </summary>
        protected override Evtedor.Common.CameraType CameraType {
            get { return Evtedor.Common.CameraType.ClanGlobalMap; }
        }

        /// <summary>
        /// Both button callbacks read _districtId at click time, so it is stored before anything
        /// else.
        /// </summary>
        public WarFirstDayBaseElement CreateView(int districtId, IDataCenter _dataCenter, IGuiManager guiManager) {
            _districtId = districtId;
            Setup(new PopupInitializer(districtId, _dataCenter, guiManager));
            InitButtons(new Dictionary<CanvasButtonType, UnityAction>() {{CanvasButtonType.PreviewBase, Preview}, { CanvasButtonType.StartBattle, StartBattle} });
            _itemView = _itemViewPrefab.InstantiateInParent<WarFirstDayBaseElement>(_dynamicCanvas.ClanGlobalPersistentContainer);

            return _itemView;
        }

        void StartBattle() {
            GameStateManager.StartClanWarFirstPeriodBattle(_districtId);
        }

        void Preview() {
            GameStateManager.ClanWarFirstPeriodMapPreview(_districtId);
        }

        protected override void UpdateView() {
            float scaleRatio = GetUIScaleRatio();

            // Maps the world follow point to canvas space on every update and applies the UI scale
            // ratio, so the marker tracks the camera.
            _itemView.RectTransform().anchoredPosition = CameraManager.Instance.GetCanvasPosition(_camera, FollowPoint);
            _itemView.RectTransform().localScale = Vector3.one * scaleRatio;
            base.UpdateView();
        }

        public override void Dispose() {
            base.Dispose();
            if (_itemView != null) {
                // Detached before Destroy because Unity destroys the object only at the end of the
                // frame.
                _itemView.transform.SetParent(null);
                UnityEngine.Object.Destroy(_itemView.gameObject);
                _itemView = null;
            }
        }

        private class PopupInitializer : IPopupInitializer {
            private readonly int _districtId;
            private readonly IDataCenter _dataCenter;
            private readonly IGuiManager _guiManager;
            /// <summary>
            /// Always ready, so the popup can be created at once.
            /// </summary>
            public bool IsReadyToBeCreated {
                get { return true; }
            }

            public string PrefabId {
                get { return "Gui/GlobalMap/GlobalItemPopup"; }
            }

            public PopupInitializer(int districtId, IDataCenter dataCenter, IGuiManager guiManager) {
                _districtId = districtId;
                _dataCenter = dataCenter;
                this._guiManager = guiManager;
            }

            public void Init(GameObject popupObject, Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor, Dictionary<CanvasButtonType, UnityAction> entries, double timer = 0) {
                GlobalItemPopup popup = popupObject.GetComponent<GlobalItemPopup>();
                // refresh popup position and anchors
                popup.Init(followPoint, topAnchor, bottomAnchor);
                // A null pending state means the district has no pending battle, and the popup
                // then shows only the done text.
                ClanWarFirstPeriodDistrictState_pending pendingState = _dataCenter.Data.self.clanWarFirstPeriod.districts[_districtId].state.pending;
                if(pendingState != null) {
                    // The location name comes from the NPC base def of the pending map.
                    string locationName = Elravan.Locale.Locale.TryGet(_dataCenter.Defs.npcBases[pendingState.currentMap.mapId].name);
                    popup.Init(locationName, pendingState.battleReward, _guiManager, entries, timer, false);
                } else {
                    popup.InitText(Elravan.Locale.Locale.TryGet("clan_war_first_period_district_done"), _guiManager);
                }
            }
        }
    }
}
