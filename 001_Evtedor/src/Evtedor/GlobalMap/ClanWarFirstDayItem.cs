/*
 * First-day district item on the clan war map. Init gets the service container from the GUI
 * manager and subscribes to panel expansion events. It then creates the district view through the
 * menu manager and fills it as done or pending, from the district state and the defs. Selection
 * works as it does for clan ships, and expanding the panel deselects the item. OnDestroy releases
 * the event subscription, disposes the menu manager and removes the drag handler.
 */
using Elravan.Common;
using Evtedor.Common;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Input;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ModelServices.Events;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.Services.ViewServices;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public class ClanWarFirstDayItem : EventProvider, IContainerDependent, IEventSubscriber
    {
        [SerializeField]
        private ClanWarFirstDayItemMenuManager _menuManager;

        private WarFirstDayBaseElement _view;

        public WarFirstDayBaseElement View
        {
            get { return _view; }
        }

        private IServiceContainer _container;

        public void Init(int districtId, ClanWarFirstPeriodDistrict districtData, int levelIndex, DefData defs,
            IDataCenter dataCenter, IGuiManager guimanager)
        {
            // _container is only assigned through SetContainer and is read on the next line, so
            // this call must come first.
            guimanager.ShareContainer(this);
            _container.Use<IEventDispatcher>().Subscribe<ClanWarPanalExpanding>(this, OnExpandPanel);
            

            _menuManager.Init(null, DynamicCanvas.Instance, transform);

            var diffValues = WarFirstDayBaseElement.ParseDifficulty(districtData.difficulty);

            var view = _menuManager.CreateView(districtId, dataCenter, guimanager);
            view.ProxyCallbacks(GetEventTriggerEntries());

            if (districtData.state.done != null) {
                view.InitDone(diffValues);
            } else {
                // A pending district shows the base count for this level and difficulty, the wins
                // so far and the level of the NPC base on the current map.
                int basesCount = defs.clanWarFirstPeriodBases.levels[levelIndex].difficulties[districtData.difficulty].numBases;
                int curBase = districtData.state.pending.winCount;
                string mapId = districtData.state.pending.currentMap.mapId;
                int maxLevel = defs.npcBases[mapId].level;
                view.InitPending(diffValues, basesCount, curBase,maxLevel);
            }
            _view = view;
        }

        private void OnExpandPanel(ClanWarPanalExpanding clanWarPanalExpanding) {
            // Only a selected item reacts, and SwitchState toggles it off.
            if (IsThisSelected) {
                SwitchState(false);
            }
        }

        /// <summary>
        /// SetInteractable, Hilight and Unhilight need Init to have run, because _view is assigned
        /// only there.
        /// </summary>
        public void SetInteractable(bool value)
        {
            _view.SetInteractable(value);
        }

        public void Hilight() {
            _view.Hilight();
        }

        public void Unhilight() {
            _view.Unhilight();
        }

        public override void SwitchState(bool clear = false)
        {
            if (Selected != null && Selected != this) {
                Selected.SwitchState();
            }
            base.SwitchState(clear);

            _menuManager.ShowMenu(IsThisSelected);
            if (IsThisSelected) {
                EventSystemManager.SetClickedObject(gameObject);
                CameraManager.Instance.ActiveGameCamera.DragStarted += OnDragStarted;
            }
            else {
                CameraManager.Instance.ActiveGameCamera.DragStarted -= OnDragStarted;
            }
        }

        public override void OnDestroy() {
            _container.Use<IEventDispatcher>().Release(this);
            _menuManager.Dispose();

            CameraManager.Instance.ActiveGameCamera.DragStarted -= OnDragStarted;

            base.OnDestroy();
        }

        private void OnDragStarted() {
            _menuManager.ShowMenu(false);
        }

        public void SetContainer(IServiceContainer container) {
            _container = container;
        }

        public virtual void OnContainerSet() {
        }

        /// <summary>
        /// Passes this item's container on to another dependent.
        /// </summary>
        public void ShareContainer(IContainerDependent to) {
            to.SetContainer(_container);
        }
    }
}
