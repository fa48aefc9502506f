/*
 * Drives the map view of an airport item by turning its model's contract and state changes into a
 * tooltip, a time progress bar, an animated extra object and floating resource effects, and by
 * playing reward collection. Init subscribes to the model's contract-count and collect events.
 * OnObjectLoaded wires the resource effects controller and subscribes to state changes, and
 * OnDestroy removes that subscription. A state change only sets a flag, and the departure or
 * arrival animation runs when the extra object is next loaded. CheckCollectable decides whether a
 * tap collects or opens the contracts screen, and the Collect coroutine snapshots resources,
 * collects them, then plays one effect per resource from the before-and-after difference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Elravan.Common;
using Elravan.Locale;
using Elravan.Log;

using Evtedor;
using Evtedor.Battle.Visualization;
using Evtedor.Common;
using Evtedor.Fx;

using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;

using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Views {
   public class AirportView : MapItemView<AirportModel> {
        public ResourceEffectsController ResourceEffectsController { get; private set; }

        private ITickEvent _resourceEffectTick;
        /// <summary>
        /// Set by OnModelStateChanged and reset by OnExtraObjectLoaded, so the animation plays only
        /// after a state change.
        /// </summary>
        private bool _needAnimatePlane = false;

        /// <summary>
        /// Pause in seconds between consecutive resource grab effects in Collect.
        /// </summary>
        const float _grabResourceDelay = 0.5f;

        public override void Init(IMapItemModel model, ITickScheduler tickScheduler, IDataCenter dataCenter, IGuiManager guiManager, bool swappable, Assets.Scripts.Evtedor.Views.IDamageStateProxy damageProxy) {
            base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);

            // The contract count decides whether the idle tooltip is shown.
            _model.ContractsCountChange += c => {
                UpdateTooltip();
            };

            // Collection runs as a coroutine because it waits for the model's collect callback and
            // spaces out the effects.
            _model.CollectReward += () => { 
                StartCoroutine(Collect()); 
            };
        }

        protected override void OnMapObjectInited() {
	        base.OnMapObjectInited();
	        UpdateTooltip();
        }

        protected override void OnObjectLoaded(GameObject obj) {
            base.OnObjectLoaded(obj);

            // May be null, and every later use of this property checks for that.
            ResourceEffectsController = GetComponentInChildren<ResourceEffectsController>();

            if(ResourceEffectsController != null)
                ResourceEffectsController.SetFxController(_dataCenter.MapView.GetEffectsController());

            // Shows overhead resource effects for a finished contract or pending overhead
            // resources as soon as the object exists.
            CheckCollectable();

            Model.StateChanged += OnModelStateChanged;
        }

        protected override void OnExtraObjectLoaded(GameObject obj) {
            base.OnExtraObjectLoaded(obj);

            // While a contract is processing, the extra object starts hidden, and a Departure
            // animation switches it back on.
            bool isProcessing = Model.State.stateId == "processing";
            if (isProcessing)
                _extraObject.SetActive(false);

            if (_needAnimatePlane) {

                // Entering processing plays Departure, and any other new state plays Arrival.
                ShowPlaneFlight( isProcessing ? AnimationType.Departure : AnimationType.Arrival);
            }

            // Cleared even when no animation ran, so a later load without a state change does not
            // animate.
            _needAnimatePlane = false;
        }

        public override void OnDestroy() {
            _model.StateChanged -= OnModelStateChanged;

            base.OnDestroy();
        }

        protected override void UpdateTimeProgressBar() {
            base.UpdateTimeProgressBar();
            ContractModel contractModel = _model.getProcessingContractModel();
            if (contractModel == null) return;

            // Duration is passed as a long and elapsed time as an int, both truncated from the
            // contract's values.
            long duration = (long)contractModel.Duration;
            int elapsedTime = (int) contractModel.ElapsedTime;

            _menuManager.AddTimeProgressBar(duration, elapsedTime, "airplane", true);
        }

        /// <summary>
        /// Only marks that an animation is due; it plays when OnExtraObjectLoaded next runs.
        /// </summary>
        void OnModelStateChanged(int itemId) {
			_needAnimatePlane = true;
            UpdateTooltip();
        }

        private void ShowPlaneFlight(AnimationType animType) {
            _extraObject.SetActive(true);
            
            // Departure hides the object again when its animation ends.
            if (animType == AnimationType.Departure) {
                _extraObject.GetComponent<SimpleAnimatedView>().OnAnimationEndCallback += () => {
                    _extraObject.SetActive(false);
                };
            } else if (animType == AnimationType.Arrival) {
                // Arrival clears the overhead resource icons first, and CheckCollectable recreates
                // them from the model once the animation has finished.
                DestroyOverheadResourcesEffects();

                _extraObject.GetComponent<SimpleAnimatedView>().OnAnimationEndCallback += () => {
                    CheckCollectable();
                };
            }

            // The end callbacks are attached before playing, so they are in place when the
            // animation ends.
            _extraObject.GetComponent<SimpleAnimatedView>().PlayAnimation(animType,false);
        }

        private void DestroyOverheadResourcesEffects() {
            if (ResourceEffectsController == null)
                return;

            ContractModel contractModel = _model.getFinishedContractModel();
            DispatchingDictionary<string, int, int?> overheadResources = _model.GetOverheadResources();

            // Runs only when there is both a finished contract and overhead resources, and removes
            // the Resource effects for the overhead keys.
            if (contractModel != null && overheadResources != null)
                ResourceEffectsController.DestroyEffect(EffectType.Resource, overheadResources.Keys.ToArray());
        }

        /// <summary>
        /// Returns true when a tap should collect instead of opening the contracts screen, and also
        /// recreates the overhead Resource effects for the rewards. A finished contract takes
        /// priority over overhead resources. The result is true if at least one listed type's
        /// storage is not full, or if an optional reward carries hero boost consumables or a hero
        /// part. Example: with two reward types and only the first storage full, filledCount is 1
        /// &lt; 2, so true; with both full it is false; an empty list gives 0 &lt; 0, false.
        /// </summary>
        public bool CheckCollectable() {
            bool outResult = false;
            ContractModel contractModel = _model.getFinishedContractModel();
            DispatchingDictionary<string, int, int?> overheadResources = _model.GetOverheadResources();

            if(contractModel != null || overheadResources != null) {
                var contractResources = new List<string>();
                
                bool consumablesAmountOverflow = false;

                if (contractModel != null) {
                   DestroyOverheadResourcesEffects();
                   
                    // The base reward counts only when its amount is positive, while optional
                    // resource rewards count whatever their amount.
                    if (contractModel.BaseReward.resource.amount > 0)
                        contractResources.Add(contractModel.BaseReward.resource.type);

                    // Optional rewards with hero boost consumables or a hero part set the flag
                    // that makes the result true regardless of storage state.
                    foreach (ContractRewardResult item in contractModel.OptionalReward) {
                        if (item.resource != null)
                            contractResources.Add(item.resource.type);
                        else if (item.heroBoostConsumables != null || item.heroPart != null)
                            consumablesAmountOverflow = true;
                    }
                }
                else if(overheadResources != null) {
                    foreach(KeyValuePair<string, int> overheadResource in overheadResources) {
                        // Only positive amounts are listed, and each type only once.
                        if (!contractResources.Contains(overheadResource.Key) && overheadResource.Value > 0) {
							contractResources.Add(overheadResource.Key);
						}
                    }
				}

                int filledCount = 0;
                foreach (string resourceType in contractResources) {
                    bool isFilled = _model.IsStorageFilled(resourceType);
                    if (isFilled) {
                        filledCount++;
                    }
                }

                outResult = filledCount < contractResources.Count || consumablesAmountOverflow;

				// Effects are created even when the result is false, so rewards with full storage
				// still show overhead.
				if (ResourceEffectsController != null)
                    ResourceEffectsController.CreateEffect(EffectType.Resource, contractResources);
            }
            return outResult;
        }

        /// <summary>
        /// Collects the finished contract, or otherwise the overhead resources, then plays one
        /// effect per positive resource reward, 0.5 seconds apart. Before collecting, it records
        /// each reward type's player amount and whether its storage is full. The amount shown is
        /// the new player amount minus that snapshot, for example 100 before and 150 after gives
        /// 50. Storage-full flags are taken before collecting, so the alert reflects the storage
        /// the reward met.
        /// </summary>
        IEnumerator Collect() {
            Dictionary<string, bool> isFull = new Dictionary<string, bool>();

            DispatchingDictionary<string, int, int?> overheadResources = _model.GetOverheadResources();
            Dictionary<string, int> oldResoucesMap = new Dictionary<string, int>();

            ContractModel contractModel = _model.getFinishedContractModel();
            if (contractModel != null) {
                ContractRewardResult_resource baseRewardResource = contractModel.BaseReward.resource;
                ContractRewardResult[] optionalResource = contractModel.OptionalReward;
                
                isFull[baseRewardResource.type] = _model.IsStorageFilled(baseRewardResource.type);
                // The indexer is used because an optional reward may have the same type as the
                // base reward or as another optional reward.
                oldResoucesMap[baseRewardResource.type] = _dataCenter.PlayerModel.GetResource(baseRewardResource.type);

                foreach (ContractRewardResult optionalReward in optionalResource) {
                    if (optionalReward.resource != null) {
                        oldResoucesMap[optionalReward.resource.type] = _dataCenter.PlayerModel.GetResource(optionalReward.resource.type);
                        isFull[optionalReward.resource.type] = _model.IsStorageFilled(optionalReward.resource.type);
                    }
                }

                CollectContractRewardResult collectResult = null;
                // Collect reports through a callback, and the loop below yields one frame at a
                // time until that callback has run.
                contractModel.Collect(r => collectResult = r);

                while (collectResult == null)
                    yield return null;

                // Zero-amount rewards get no effect and no delay.
                if (baseRewardResource.amount > 0) {
                       CheckPlayGrabResource(isFull[baseRewardResource.type], 
                            baseRewardResource.type,
                            _dataCenter.PlayerModel.GetResource(baseRewardResource.type) - oldResoucesMap[baseRewardResource.type]);
                       yield return new WaitForSeconds(_grabResourceDelay);
                }
            
                foreach (ContractRewardResult result in optionalResource) {
                    if (result.resource != null && result.resource.amount > 0) {
                        CheckPlayGrabResource(isFull[result.resource.type], 
                            result.resource.type,
                            _dataCenter.PlayerModel.GetResource(result.resource.type) - oldResoucesMap[result.resource.type]);

                        yield return new WaitForSeconds(_grabResourceDelay);
                    }
                }
            
                // A hero part reward is shown first, and the boost consumables reward is shown
                // from that dialog's callback.
                if (collectResult.heroPart != null) {
                    _model.ShowHeroPartRewardCollected(collectResult.heroPart,
                        _guiManager, () => {
                            TryShowBoostConsumablesRewardCollected(collectResult);
                        });
                } else {
                    TryShowBoostConsumablesRewardCollected(collectResult);
                }
            } else if (overheadResources != null) {
                // Copied before collecting, so the loop afterwards still sees the amounts that
                // were collected whatever CollectOverheadResources does to the model's dictionary.
                var clientOverheadResources = new Dictionary<string, int>(overheadResources);

                foreach(var resource in clientOverheadResources) {
                    // Add cannot hit a duplicate here because the keys come from a single
                    // dictionary.
                    oldResoucesMap.Add(resource.Key, _dataCenter.PlayerModel.GetResource(resource.Key));
                    isFull[resource.Key] = _model.IsStorageFilled(resource.Key);
                }

                _model.CollectOverheadResources();

                foreach (var resource in clientOverheadResources) {
                    if (resource.Value > 0) {
                        CheckPlayGrabResource(isFull[resource.Key],
                            resource.Key,
                            _dataCenter.PlayerModel.GetResource(resource.Key) - oldResoucesMap[resource.Key]);
                        yield return new WaitForSeconds(_grabResourceDelay);
                    }
                }
            }
		    // Recreates the overhead effects for whatever the model still holds after collecting.
		    CheckCollectable();
        }

        void TryShowBoostConsumablesRewardCollected(CollectContractRewardResult result) {
            if (result.consumables != null) {
                _model.ShowBoostConsumablesRewardCollected(result, _guiManager);
            }
        }

        /// <summary>
        /// If the storage was full before collecting, this highlights that storage and shows an
        /// alert instead of the grab effect. The alert says the storage is filled when a storage of
        /// that def exists on the map, and unbuilt otherwise. It is skipped when the storage def
        /// has no name.
        /// </summary>
        void CheckPlayGrabResource(bool storageFull, string resourceType, int value) {
            if (storageFull) {
                var storage = _dataCenter.MapModel.GetStorageDefByResource(resourceType);

                string defName = storage.Value != null ? storage.Value.name : null;
                string alertKey = _dataCenter.MapModel.IsDefExist(storage.Key) ? "resource_storage_filled" : "resource_storage_unbuilt";

                _dataCenter.MapView.SetHighlightOfAllItemsWithCertainDef<ResourceStorageView>(storage.Key, 3);

                if (!string.IsNullOrEmpty(alertKey) && !string.IsNullOrEmpty(defName))
                    _guiManager.ShowAlert(Elravan.Locale.Locale.TryGet(alertKey, Elravan.Locale.Locale.TryGet(defName)));
            } else {
                // While the contracts screen is open, only the overhead icon is removed and no
                // grab animation plays.
                bool destroyOnly = _guiManager.TryGet<ScreenContracts>() != null;
  
                PlayGrabResourceEffects(resourceType, value, destroyOnly);
             }
        }

        /// <summary>
        /// Removes the overhead Resource effect for this type. Unless destroyOnly is set, it then
        /// starts the world grab effect and a GUI grab effect that receives the amount once its
        /// object exists.
        /// </summary>
        void PlayGrabResourceEffects(string resourceType, int amount, bool destroyOnly) {
            if (ResourceEffectsController == null)
                return;

            var resourcesTypes = new List<string>();
            resourcesTypes.Add(resourceType);
            ResourceEffectsController.DestroyEffect(EffectType.Resource, resourcesTypes);

            if (!destroyOnly) {
                ResourceEffectsController.CreateEffect(EffectType.GrabResource, resourcesTypes);
                ResourceEffectsController.CreateEffect(EffectType.GrabResourceGui, resourcesTypes, go => ResourceEffectsController.PlayGrabResourceGuiEffect(go, resourceType, amount));
            }
        }

        /// <summary>
        /// Taps are ignored while the UI is locked. Collectability is tested, and effects
        /// refreshed, before the collect coroutine starts. If something was collectable the tap
        /// ends there; otherwise the item is selected and the contracts screen opens for this
        /// airport. The coroutine starts in both cases and collects nothing when there is no
        /// finished contract or overhead resources.
        /// </summary>
        public override void SwitchState(bool clear = false) {
            if (UiLockController.Locked)
                return;

            bool isCollectable = this.CheckCollectable();

            StartCoroutine(Collect());

            if (isCollectable)
                return;
            
            this.InvokeObjectSelected();
            ScreenContracts contracts = _guiManager.ShowScreen<ScreenContracts>(true);
            contracts.Init(this.Model as AirportModel);
        }

        /// <summary>
        /// The tooltip is hidden when a tutorial stage is set, when the airport is not idle, or
        /// when it is selected; otherwise airport_send shows only if contracts are available.
        /// </summary>
        void UpdateTooltip() {
            if (_menuManager == null)
                return;

	        bool canSkipPlanesTooltips = !(_dataCenter.Data.self.tutorialStage == null);
	        if (canSkipPlanesTooltips || _model.State.stateId != "idle" || IsThisSelected) {
		        SetTooltip(null);
		        return;
	        }

            bool showTooltip = _model.State.stateId == "idle" && _model.HasAvailableContracts;
            SetTooltip(showTooltip ? "airport_send" : null);
        }

        /// <summary>
        /// Null or empty hides the tooltip, and any other value is looked up as a locale key.
        /// </summary>
        void SetTooltip(string tooltip) {
	        if (!string.IsNullOrEmpty(tooltip)) {
		        _menuManager.ShowTooltip(Elravan.Locale.Locale.TryGet(tooltip));
	        } else {
		        _menuManager.HideTooltip();
	        }
        }
    }
}
