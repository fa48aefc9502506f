/*
 * Shows a training ground building on the map, with its squad's hero and its unit figures. Once
 * the map object is ready, it places a TrainingGroundHeroView on the object's "HeroPlace" child
 * and starts UpdateUnits, which reruns on every UnitsChanged. UpdateUnits either adjusts the count
 * on the existing UnitPlacement or queues two loads, the unit prefab and then the placement
 * prefab. When the queue finishes, the placement is built with the model's counts at that moment.
 * A "strengthen squad" tooltip is refreshed on tutorial changes, on state and selection changes,
 * and on unit updates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Elravan.Common;
using Elravan.Common.Resources;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Data.Locations;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using Evtedor.Models;
using Evtedor.Fx;
using Evtedor.Extension;
using Evtedor.Utils;
using Assets.Scripts.Evtedor.Views;

namespace Evtedor.Views
{
	public class TrainingGroundView : MapItemView<TrainingGroundModel>
	{
        private const string HeroViewPrefabName = "Common/TrainingGroundHeroContainer";

        /// <summary>
        /// Loads the unit prefab and the placement prefab in the order they are added.
        /// OnUnitLoadingComplete relies on both task callbacks having set _unitPrefab and
        /// _placement before the queue's Complete fires.
        /// </summary>
        private readonly TaskQueue<AssetLoadingTask> _unitLoadingQueue = new TaskQueue<AssetLoadingTask>(2, TaskQueueMode.Sequently);
		
		/// <summary>
		/// Unit defId and mutation flag of the units last shown; UpdateUnits compares them to
		/// decide whether the figures must be rebuilt.
		/// </summary>
		private string _currentUnitDefId;
		private bool _mutated;
		private UnityEngine.Object _unitPrefab;
		private UnitPlacement _placement;
		private TrainingGroundHeroView _heroView;

		public bool HasHero {
			get { return _model.Hero != null; }
		}

		public Transform HeroPlace {
			get { return _heroView.transform; }
		}

		public int BuildingId {
			get { return _model.ItemId; }
		}

		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttons)
		{
			base.AddMenuButtons(buttons);

			// Buying units is offered only in the "idle" and "training" states.
			if (_model.State.stateId == "idle" || _model.State.stateId == "training")
			{
				buttons.Add(CanvasButtonType.BuyUnits, OnBuyUnits);
			}
		}

		public override void Init(IMapItemModel model, ITickScheduler tickScheduler, IDataCenter dataCenter, IGuiManager guiManager, bool swappable, IDamageStateProxy damageProxy)
		{
			base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);
			
			_dataCenter.Data.self.tutorialStageChanged += OnTutorStateChanged;
			_unitLoadingQueue.Complete += OnUnitLoadingComplete;
		}

		private void OnTutorStateChanged(string stageName)
		{
			UpdateHireTooltip();
		}

		protected override void InitModelState()
		{
			// Shows the units menu before the base state setup runs, then refreshes the tooltip
			// for the new state.
			_guiManager.TryGet<ScreenLocal>(screen =>
			                                {
				screen.TrySetUnitsMenuVisible(true);
			});

			base.InitModelState();

			UpdateHireTooltip();
		}

		protected override void OnMapObjectInstantiated()
		{
			// A new map object replaces the old one, so the old hero view is destroyed here, and
			// OnMapObjectInited builds a new one on the new object's HeroPlace.
			if (_heroView != null)
			{
                Destroy(_heroView.gameObject);
				_heroView = null;
			}
		}

		protected override void OnMapObjectInited()
		{
			base.OnMapObjectInited();

			if (_mapObject != null)
			{
				if (_heroView == null)
				{
                    // A map object without a "HeroPlace" child gets no hero view, and HeroPlace
                    // must not be read in that case.
                    var heroPlaceTransform = _mapObject.transform.FindChild("HeroPlace");
                    if (heroPlaceTransform != null)
                    {
                        var heroViewAssetProvider = ResourceStorage.Instance.Get<GameObject>(HeroViewPrefabName);
                        _heroView = heroViewAssetProvider.Asset.InstantiateInParent<TrainingGroundHeroView>(heroPlaceTransform, false);
                        _heroView.Init(_model.ItemId, this, GetComponent<CommonMapItemSettings>(), _dataCenter, _guiManager);
                        _heroView.InitViewWrapper();
                    }                    
				}

				UpdateUnits(force: true);
				// Removing the handler before adding it keeps a single subscription when the map
				// object is initialized more than once.
				_model.UnitsChanged -= OnUnitsChanged;
				_model.UnitsChanged += OnUnitsChanged;
			}
		}

		private void ClearCurrentUnits()
		{
			if (_placement != null)
			{
				Destroy(_placement.gameObject);
				_placement = null;
			}
		}

		private void StopLoadingUnits()
		{
			_unitLoadingQueue.StopImmediately();
			_unitLoadingQueue.Clear();
		}

		private void OnUnitsChanged()
		{
			if (_model.State.stateId == "training")
			{
				UpdateTimeProgressBar();
			}

			UpdateSpeedUpCost();

			UpdateUnits(force: false);
		}

		private void UpdateUnits(bool force)
		{
			UpdateHireTooltip();
			
			if (_heroView != null)
			{
				// Hands the squad's hero to the hero view. Its setter returns early when the hero
				// is unchanged.
				_heroView.HeroId = _model.HeroId;
			}

            var unitDefInfo = _model.GetNewUnitDefInfoProvider();
			// The existing figures are kept when the unit defId is unchanged and the mutation flag
			// either has no provider or matches the last one.
			var skip = _model.UnitDefId == _currentUnitDefId && (unitDefInfo == null || unitDefInfo.IsMutated == _mutated);
			if (force || !skip)
			{
				// Cancel current unit count changes
				StopLoadingUnits();
				ClearCurrentUnits();
			}

			if (_model.UnitDefId == null)
			{
				_currentUnitDefId = null;
				return;
			}

			_currentUnitDefId = _model.UnitDefId;
			_mutated = unitDefInfo.IsMutated;

			// When the figures are kept and a load is still running, nothing is done: the queue's
			// completion reads the current counts itself.
			if (!force && skip)
			{
				if (_unitLoadingQueue.IsRunning)
				{
					return;
				}

				_placement.SetUnitCount(_model.CalculateUnitCount(), _model.CalculateUnitCapacity());
			}
			else
			{
				// The unit prefab task is queued first, because the placement is initialized with
				// _unitPrefab when the whole queue completes.
				var unitAssetProvider = ResourceStorage.Instance.Get<UnityEngine.Object>(unitDefInfo.PrefabId);
				var unitTask = new AssetLoadingTask(unitAssetProvider);
				unitTask.Complete += (task) => { _unitPrefab = task.Asset; };
				_unitLoadingQueue.Add(unitTask);

				var placementAssetProvider = ResourceStorage.Instance.Get<UnityEngine.Object>(unitDefInfo.PlacementPrefabId);
				var placementTask = new AssetLoadingTask(placementAssetProvider);
				placementTask.Complete += OnUnitPlacementLoaded;
				_unitLoadingQueue.Add(placementTask);

				_unitLoadingQueue.Start();
			}
		}

		private void OnUnitPlacementLoaded(AssetLoadingTask task)
		{
            // The placement is parented under the map object at local zero, so it moves and is
            // destroyed together with the building model.
            _placement = (UnityEngine.Object.Instantiate(task.Asset) as GameObject).GetComponent<UnitPlacement>();
            _placement.transform.parent = _mapObject.transform;
			_placement.transform.localPosition = Vector3.zero;
		}

		private void OnUnitLoadingComplete(AssetLoadingTask task)
		{
			_placement.Init((GameObject)_unitPrefab, _model.CalculateUnitCount(), _model.CalculateUnitCapacity());
		}

		private void OnBuyUnits()
		{
			var trainingDialog = _guiManager.ShowDialog<TrainingDialog>();
			trainingDialog.Init(_model.ItemId);
		}

		public override void OnDestroy()
		{
			// Unsubscribes and stops pending loads before the base teardown, so no late callback
			// reaches this view after it is destroyed.
			_model.UnitsChanged -= OnUnitsChanged;
			_unitLoadingQueue.Complete -= OnUnitLoadingComplete;
			_dataCenter.Data.self.tutorialStageChanged -= OnTutorStateChanged;

			StopLoadingUnits();

			base.OnDestroy();
		}

		public override void SwitchState(bool clear = false)
		{
			base.SwitchState(clear);

			_guiManager.TryGet<ScreenLocal>(screen =>
			{
				screen.TrySetUnitsMenuVisible(IsThisSelected);
			});

			UpdateHireTooltip();
		}

		private void UpdateHireTooltip()
		{
			// Somewhere was called before init menu manager. 
			if (_menuManager == null)
			{
				return;
			}

			var tutorialStage = _dataCenter.Data.self.tutorialStage;
			var showStrenghenTooltip = tutorialStage != null;
			// The tooltip is hidden during any tutorial stage, outside the "idle" state, and while
			// the building is selected.
			if (showStrenghenTooltip || _model.State.stateId != "idle" || IsThisSelected)
			{
				_menuManager.HideTooltip();
			}
			else
			{
				var showMessage = false;

				// Otherwise it is shown when the squad has no unit type yet, or when
				// EmptyUnitFreeSpace reports room for more units.
				if (_model.UnitDefId == null)
				{
					showMessage = true;
				}
				else
				{
					var maxCapacity = _model.EmptyUnitFreeSpace();
					showMessage = maxCapacity > 0;
				}

				if (showMessage)
				{
					_menuManager.ShowTooltip(Locale.TryGet("squad_strengthen_button"));
				}
				else
				{
					_menuManager.HideTooltip();
				}
			}
		}
	}
}
