/*
 * Shows the airport's contract slots as a list of contract items with a shared tooltip and an
 * available-contracts counter. Init builds one item per slot from the airport model and wires item
 * events back to this screen. It also subscribes to the model's contract count change, which tears
 * the list down and runs Init again. Toggling an item shows or hides the tooltip, and scrolling
 * repositions it. Closing clears the items and restores the regular GUI, and disposing drops the
 * model subscription and refreshes the main screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/ScreenContracts")]
    public class ScreenContracts : GuiController, IScrollLockable, ITogglesLockable
    {
        [SerializeField]
        private Text _contractsCount;
        [SerializeField]
        private Button _closeButton;
        [SerializeField]
        private Button _infoButton;
        [SerializeField]
        private GameObject _contractItemPrefab;
        [SerializeField]
        private RectTransform _contractsContainer;
        [SerializeField]
        protected ScrollRect _scrollRect;
        [SerializeField]
        private ContractItemTooltip _contractTooltip;

        private List<ContractItem> _contracts = new List<ContractItem>();
        private AirportModel _airportModel;
        private bool _togglesLocked;

        /// <summary>
        /// Prefers the model's count of contract models. Only when that count is zero does it fall
        /// back to counting items active in the hierarchy.
        /// </summary>
        public int getShownContractsCount() {
	        Int32 shownCount = _airportModel.getModelsWithContractCount();
	        if (shownCount == 0) {
		        shownCount = _contracts.FindAll(x => x.gameObject.activeInHierarchy).Count;
	        }
	        return shownCount;
        }

        /// <summary>
        /// ClearContent runs first, so a repeated Init replaces the items instead of adding a
        /// second set.
        /// </summary>
        public void Init(AirportModel airportModel)
        {
            ClearContent();
		    _guiManager.TryGet<ScreenMain>((mainScreen) => {
			    mainScreen.UpdateView();
		    });
            _airportModel = airportModel;
            _airportModel.ContractsCountChange += OnContractsCountChanged;
            InitializeContracts();
            OnContractDataUpdated();

            _guiManager.TryGet<ScreenMain>(screen => screen.HideInfoPanelsButtons());
        }

        /// <summary>
        /// Unsubscribes before calling Init, because Init subscribes again. Without this step the
        /// handler would be attached twice, and each change would rebuild the list once per copy.
        /// </summary>
        private void OnContractsCountChanged(int count)
        {
            _airportModel.ContractsCountChange -= OnContractsCountChanged;
            Init(_airportModel);
        }

        public void LockScroll(bool value)
        {
            _scrollRect.enabled = !value;
        }

        /// <summary>
        /// The tooltip follows its owning item while the list scrolls; with no owner there is
        /// nothing to move.
        /// </summary>
        public void OnScroll(Vector2 scrollPos)
        {
            if (_contractTooltip.Owner != null)
                _contractTooltip.UpdatePosition();
        }

        private void ClearContent()
        {
            foreach (ContractItem item in _contracts)
            {
                Destroy(item.gameObject);
            }
            _contracts.Clear();
        }

        private void InitializeContracts()
        {
			// One item is built per contract slot in the player data, and item i is bound to the
			// airport model's contract model at index i.
			int slotsCount = _logic.Data.self.airport.contractSlots.Count;
            for (Int32 i = 0; i < slotsCount; i++)
            {
                GameObject contractObject = _contractItemPrefab.InstantiateInParent(_contractsContainer);
                contractObject.SetActive(true);
                ContractItem item = contractObject.GetComponent<ContractItem>();
                item.Init(_airportModel, _airportModel.getContractModel(i),_logic, _guiManager, _dataCenter);
                item.Toggled += OnElementToggled;
                item.ContractDataUpdated += OnContractDataUpdated;
                item.CloseDialog += Close;
                _contracts.Add(item);
            }
			checkSlotVisibility();
        }
		
		/// <summary>
		/// When no contracts are available and none are shown, the first item is updated with
		/// false. First throws if there are no slots.
		/// </summary>
		private void checkSlotVisibility() {
			if (_logic.Queries.GetAvailableContracts() == 0 && getShownContractsCount() == 0) {		
				_contracts.First().UpdateContractData(false);
			}
		}

        private void OnContractDataUpdated()
        {
            // Turning every toggle off deselects items after a data change. The counter shows the
            // daily maximum minus the completed count; for example, 5 and 2 give 3.
            _contractsContainer.GetComponent<ToggleGroup>().SetAllTogglesOff();
            _contractsCount.text = Locale.TryGet("available_contracts",(_logic.Defs.commonVariables.maxDailyContractsCount - _logic.Data.self.airport.completedContractsCount).ToString());
        }

        public void LockToggles(bool value)
        {
            _togglesLocked = value;
        }

        /// <summary>
        /// Nothing happens while toggles are locked. Otherwise, switching off hides the tooltip,
        /// and switching on shows it only for contracts in the Empty or Ready state.
        /// </summary>
        private void OnElementToggled(ContractItem elem, Boolean on)
        {
            if (_togglesLocked) return;

            if (!on)
                _contractTooltip.Hide();
            else if (elem.Contract.State == "Empty" || elem.Contract.State == "Ready")
                _contractTooltip.Show(elem);
        }

        /// <summary>
        /// Items are destroyed before the regular GUI is shown again, and the screen is moved to
        /// last sibling before the base close runs.
        /// </summary>
        public override void Close()
        {
            ClearContent();
            GuiManagerTools.ShowGui(_guiManager, _dataCenter, _logic.Clan);
            transform.SetAsLastSibling();
            base.Close();
        }

        public override bool InOwnCanvas()
        {
            return true;
        }

        public override bool OnAndroidBackButton()
        {
            Close();
            return true;
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            _airportModel.ContractsCountChange -= OnContractsCountChanged;
            _guiManager.TryGet<ScreenMain>((mainScreen) => {
                mainScreen.UpdateView();
            });
        }
    }
}
