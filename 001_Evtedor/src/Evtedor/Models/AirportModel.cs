/*
 * Specializes the map item model for the airport. It keeps one ContractModel per contract slot in
 * the user's airport data, answers lookups over those contracts, and relays changes in the
 * completed contract count. The constructor subscribes to slot changes and then feeds every
 * existing slot through the same handler, so the list is built and refreshed along one path.
 * Contract states are compared as the strings "Empty", "Replacing", "Processing" and "Finished".
 * Showing rewards is handed to AddHeroPartsManager or OpenChestManager, using the GUI manager the
 * caller passes in.
 */
using System;
using System.Collections.Generic;

using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor;
using Evtedor.SharedLogic;
using Elravan.Common;
using Evtedor.Fx.Chest;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;

namespace Evtedor.Models
{
    public class AirportModel : MapItemModel<AirportDef, AirportLevelDef>
    {
        #region Delegates
        /// <summary>
        /// These are public delegate fields, not events, so any holder can assign or invoke them;
        /// Dispose clears only ContractsCountChange.
        /// </summary>
        public Action<int> ContractsCountChange;
        public Action CollectReward;
        #endregion

        #region Variables
        /// <summary>
        /// Models are ordered by when each slot was first seen, and replacing a slot keeps its
        /// position.
        /// </summary>
        private List<ContractModel> _contractModels = new List<ContractModel>();
        #endregion

        #region Constructor/Dispose

        public AirportModel(MapItem item, AirportDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter) : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
            DispatchingDictionary<int, ContractSlotData, ContractSlotData> contractSlotDic = sharedLogic.Data.self.airport.contractSlots;

            sharedLogic.Data.self.airport.contractSlots.ItemChanged += OnContractSlotItemChanged;
            sharedLogic.Data.self.airport.completedContractsCountChanged += OnContractsCountChanged;

            // Existing slots go through the same handler as later changes, so each slot ends up
            // with one model.
            foreach (KeyValuePair<int, ContractSlotData> countractSlotItem in contractSlotDic)
            {
                OnContractSlotItemChanged(countractSlotItem.Key, countractSlotItem.Value);
            }                        
        }
        
        #endregion

        #region Template Methods

        private void OnContractSlotItemChanged(int slotId, ContractSlotData slotData)
        {
            // A changed slot replaces its existing model; a new slot appends one.
            ContractModel contractModel = new ContractModel(this._sharedLogic, this._tickScheduler, slotId);
            // Matching by SlotId keeps repeated notifications for a slot from adding duplicates.
            int index = _contractModels.FindIndex(x => x.SlotId == slotId);
            if (index >= 0)
            {
                // The old model is disposed before it is dropped from the list.
                _contractModels[index].Dispose();
                _contractModels[index] = contractModel;
            }
            else
            {
                _contractModels.Add(contractModel);
            }
        }

        public ContractModel getContractModel(int slotId)
        {
            // Returns null when no model has that slot id.
            return _contractModels.Find(x => x.SlotId == slotId);
        }

        public ContractModel getProcessingContractModel()
        {
            // Returns the first match in list order, or null if no contract is processing.
            return _contractModels.Find(x => x.State != null && x.State == "Processing");
        }

        public ContractModel getFinishedContractModel()
        {
            return _contractModels.Find(x => x.State != null && x.State == "Finished");
        }

        public DispatchingDictionary<string, int, int?> GetOverheadResources()
        {
            return _sharedLogic.Data.self.airport.overheadResources;
        }
        
        public int getModelsWithContractCount()
        {
            // Counts every model whose state is not "Empty", including models with a null state.
            return _contractModels.FindAll(x => x.State != "Empty").Count;
        }

        public ContractModel getNoContractModel()
        {
            // && binds tighter than ||, so this matches a non-null "Empty" state or any
            // "Replacing" state.
            return _contractModels.Find(x => x.State != null && x.State == "Empty" || x.State == "Replacing");
        }

        public bool IsStorageFilled(string resourceType)
        {
            // Delegates to the shared query with an amount of 1.
            return _sharedLogic.Queries.IsStorageFilledFor(resourceType, 1);
        }

        public void CollectOverheadResources()
        {
            // The command is sent with no callback.
            _sharedLogic.Commands.CollectAirportOverheadResources(null);
        }

        public void InvokeCollectRewardEventForFinishedContract()
        {
            // CollectReward fires at most once per call, and only when some contract is
            // "Finished".
            if (CollectReward == null)
            {
                return;
            }
            
            foreach(ContractModel item in _contractModels)
            {
                if(item.State == "Finished")
                {
                    CollectReward();
                    return;
                }
            }
        }

        public void ShowHeroPartRewardCollected(AddHeroPartsClientResult result, IGuiManager guiManager, Action callback)
        {
            AddHeroPartsManager addHeroPartsManager = new AddHeroPartsManager(_sharedLogic, guiManager, _dataCenter);
            // The callback is attached before Init, so it is in place even if Init raises Complete
            // right away.
            addHeroPartsManager.Complete += callback;
            addHeroPartsManager.Init(result);
        }

        public void ShowBoostConsumablesRewardCollected(CollectContractRewardResult result, IGuiManager guiManager)
        {            
            OpenChestManager openChestManger = new OpenChestManager(this._sharedLogic, guiManager, this._dataCenter);
            openChestManger.ShowChestResult(result.consumables);            
        }

        #endregion

        #region Properties

        public bool HasAvailableContracts
        {
            get
            {
                // True while the completed count stays below
                // commonVariables.maxDailyContractsCount: 2 of 3 gives true, and 3 of 3 gives
                // false.
                return _sharedLogic.Data.self.airport.completedContractsCount < _sharedLogic.Defs.commonVariables.maxDailyContractsCount;
            }
        }
        #endregion

        #region Event handlers

        private void OnContractsCountChanged(int count)
        {
            if(ContractsCountChange != null)
            {
                ContractsCountChange(count);
            }
        }

        public override void Dispose()
        {
            if (_contractModels != null)
            {
                foreach (ContractModel contractModel in _contractModels)
                {
                    contractModel.Dispose();
                }
                _contractModels.Clear();
                // After Dispose the list is null, so the lookup methods above must not be called.
                _contractModels = null;
            }

            ContractsCountChange = null;            
            // Unsubscribing stops slot changes from reaching a disposed model.
            _sharedLogic.Data.self.airport.contractSlots.ItemChanged -= OnContractSlotItemChanged;
            _sharedLogic.Data.self.airport.completedContractsCountChanged -= OnContractsCountChanged;

            // The base cleanup runs last, after this class's own subscriptions are removed.
            base.Dispose();
        }
        #endregion
    }
}
