/*
 * Shows one unit choice in a recruitment list and starts training when it is pressed. Three entry
 * points fill it for different recruiting contexts: a training ground, an NPC chain squad and a
 * clan war squad. Each computes a cost and a unit count and calls InitCommon to store the shared
 * state and build the icon. It may then call SetDisabled with a localized reason, or tint the
 * price when money is short. Train later reads the stored restriction message and cost: a disabled
 * item plays an animation, and otherwise the cost goes to ResourceSpendTool.Process with
 * StartTraining and ShopEntered as callbacks.
 */
using System;
using UnityEngine;
using Evtedor.Tutorial;
using UnityEngine.UI;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Tools;
using Evtedor.Utils.GuiEffect;
using Evtedor.Utils;
using Evtedor.Services.ModelServices;
using Elravan.Locale;
using Evtedor.Services.ViewServices;
using Evtedor.Gui.Controllers.Elements.Upgrade;
using Evtedor.Extension;
using Elravan.Log;
using lanvetor;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers
{
	public class UnitSelectItem : MonoBehaviour
	{
		/// <summary>
		/// The price tint used when the player cannot afford the cost.
		/// </summary>
		public static readonly Color NoMoneyColor = Converter.HexToColor(0xff9d93);

		[SerializeField]
		SpecialButton	_mainButton				= null;
		[SerializeField]
		GameObject		_unitSpaceBlock			= null;
		[SerializeField]
		Text			_unitSpace				= null;
		[SerializeField]
		GameObject		_priceAndTimeBlock	= null;
		[SerializeField]
		Text			_restriction			= null;
		[SerializeField]
		Text			_price					= null;
		[SerializeField]
		Text			_trainTime			= null;
		[SerializeField]
		RectTransform	_timeBlock			= null;
		[SerializeField]
		GameObject		_unitIconPrefab		= null;
		[SerializeField]
		RectTransform	_unitIconContainer	= null;

		string				_unitDefId;
		IDataCenter			_dataCenter;
		PlayerResources		_cost;
		IGuiManager			_guiManager;
		/// <summary>
		/// A non-null value means the item is disabled; Train checks it.
		/// </summary>
		string				_restrictionMsg;

		public event Action<string, bool>	TrainingStarted;
		public event Action<string>			InfoClicked;
		public event Action					ShopEntered;

		UnitIcon			_unitIcon;

		public void InitSquad (ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter, TrainingGroundModel trainingGround, string unitDefId)
		{
			var unitDef = logic.Defs.units[unitDefId];
			// Counts how many units fit: capacity divided by the space per unit, minus the units
			// already present when the ground holds this same type. For example, capacity 20 with
			// space 3 gives 6, and with 4 of this unit already there the count is 2.
			var count = trainingGround.CalculateCapacity() / unitDef.requiredSpace;
			if (trainingGround.UnitDefId == unitDefId)
			{
				count	-= trainingGround.CalculateUnitCount();
			}
			var provider = new UnitDefInfoProvider(unitDefId, 0, logic);
			InitCommon(guiManager, dataCenter, unitDefId, trainingGround.CalculateUnitRecruitCost(unitDefId, false), count, provider);

			// Reads _dataCenter, which InitCommon has just set.
			var unitLevel			= _dataCenter.ResearchModel.GetUnitLevel(unitDefId);
			// Total time is the per-unit train duration at the player's level multiplied by the
			// count, computed as a long; a count of zero or less shows "0".
			var trainTime			= count * (long)unitDef.levels[unitLevel].trainDuration;
			_trainTime.text			= trainTime > 0 ? Converter.MsToFormatedString(trainTime, false, false, false) : "0";

			RestrictionFlags unsatisfied;
			var isRestrictionSatisfied = CheckUnitDefRestriction(unitDef, out unsatisfied);
			// Reasons are checked in order: no room, then this unit already training, and last
			// only a price tint for lack of money. When the restriction fails, any headquarters
			// message has already been set by CheckUnitDefRestriction.
			if (isRestrictionSatisfied)
			{
				// A count of zero or less means the ground is either full of this unit or lacks
				// room for a different type.
				if (count <= 0)
				{
					if (trainingGround.UnitDefId == unitDefId)
					{
						SetDisabled(Locale.TryGet("training_ground_already_full"));
					}
					else
					{
						SetDisabled(Locale.TryGet("training_ground_not_enough_room"));
					}
				}
				else if (trainingGround.State.stateId == "training" && trainingGround.UnitDefId == unitDefId)
				{
					SetDisabled(Locale.TryGet("training_ground_is_filling"));
				}
				else if (!_dataCenter.PlayerModel.IsResourcesEnough(_cost))
				{
					_price.color = NoMoneyColor;
				}
			}
		}

		bool CheckUnitDefRestriction (lanvetor.evtedor.defData.UnitDef unitDef, out RestrictionFlags unsatisfied)
		{
			var isRestrictionSatisfied = _dataCenter.RestrictionManager.IsRestrictionSatisfied(unitDef.restriction, out unsatisfied);
			int hqLvl;
			// Only a failing building-level restriction that involves the headquarters produces a
			// message; for example, hqLvl 4 asks for level 5. Other failures return false without
			// disabling the item.
			if (!isRestrictionSatisfied && (unsatisfied & RestrictionFlags.BuildingsLevel) == RestrictionFlags.BuildingsLevel && unitDef.restriction.HasHeadquartersRestriction(out hqLvl))
			{
				SetDisabled(Locale.TryGet("need_to_upgrade_headquarters", hqLvl + 1));
			}
			return isRestrictionSatisfied;
		}

		public void InitNpcChain (ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter, string unitDefId, int squadId, bool availableForEvent)
		{
			// NPC chain items show no training time block.
			if (_timeBlock != null)
			{
				_timeBlock.gameObject.SetActive(false);
			}
			var unitDef = logic.Defs.units[unitDefId];
			var provider = new UnitDefInfoProvider(unitDefId, 0, logic);
			var cacheInfo = logic.Queries.GetUnitsHireCostAndCount(unitDefId, squadId);
			InitCommon(guiManager, dataCenter, unitDefId, PlayerResources.Create(cacheInfo.cost), cacheInfo.count, provider);

			RestrictionFlags unsatisfied;
			// Being unavailable for the event takes precedence over every other check.
			if (!availableForEvent)
			{
				SetDisabled(Locale.TryGet("npcchain_units_dialog_unavailable_units"));
			}
			else if (CheckUnitDefRestriction(unitDef, out unsatisfied))
			{
				var eventId = dataCenter.NpcChainsModel.LastOpenedNpcChainEventId;
				// With no opened chain event, the item stays enabled and the price keeps its
				// colour.
				if (eventId == null)
				{
					return;
				}
				var chainEvent = logic.Data.self.npcChains[eventId];
				// A squad slot in the chain event that already holds this unit type counts as
				// full.
				if (chainEvent.squads != null && chainEvent.squads.ContainsKey(squadId) && chainEvent.squads[squadId].units != null && chainEvent.squads[squadId].units.defId == unitDefId)
				{
					SetDisabled(Locale.TryGet("training_ground_already_full"));
				}
				else if (cacheInfo.count < 1)
				{
					SetDisabled(Locale.TryGet("training_ground_not_enough_room"));
				}
				else
				{
					var cost = PlayerResources.Create(cacheInfo.cost);
					if (!_dataCenter.PlayerModel.IsResourcesEnough(cost))
					{
						_price.color = NoMoneyColor;
					}
				}
			}
		}

		public void InitClanWar (ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter, int squadId, int attackIndex, string unitDefId)
		{
			ClanWarSquad squad = null;
			DispatchingDictionary<int, ClanWarSquad, ClanWarSquad> dispatchingClanWarSquads;
			if (logic.Data.self.clanWarSquads != null && logic.Data.self.clanWarSquads.TryGetValue(attackIndex, out dispatchingClanWarSquads))
				dispatchingClanWarSquads.TryGetValue(squadId, out squad);

			var unitDef = logic.Defs.units[unitDefId];
			var cacheInfo = logic.Queries.CalculateClanWarUnitRecruit(attackIndex, squadId, unitDefId);
			var provider = new UnitDefInfoProvider(unitDefId, 0, logic);
			InitCommon(guiManager, dataCenter, unitDefId, PlayerResources.Create(cacheInfo.cost), cacheInfo.count, provider);

			RestrictionFlags unsatisfied;
			var isRestrictionSatisfied = _dataCenter.RestrictionManager.IsRestrictionSatisfied(unitDef.restriction, out unsatisfied);
			if (isRestrictionSatisfied)
			{
				// True when the squad exists and has a units entry whose count is zero; in that
				// case a count of zero or less does not disable the item.
				bool hasAnyUnitsToAttack = squad != null && squad.units != null && squad.units.count == 0;
				if (cacheInfo.count <= 0 && !hasAnyUnitsToAttack)
				{
					if (squad != null && squad.units != null && squad.units.defId == unitDefId)
					{
						SetDisabled(Locale.TryGet("training_ground_already_full"));
					}
					else
					{
						SetDisabled(Locale.TryGet("training_ground_not_enough_room"));
					}
				}
				else if (!_dataCenter.PlayerModel.IsResourcesEnough(_cost))
				{
					_price.color = NoMoneyColor;
				}
			}
			else
			{
				// Produces the same headquarters message as CheckUnitDefRestriction, written
				// inline here.
				int hqLvl;
				if ((unsatisfied & RestrictionFlags.BuildingsLevel) == RestrictionFlags.BuildingsLevel && unitDef.restriction.HasHeadquartersRestriction(out hqLvl))
				{
					SetDisabled(Locale.TryGet("need_to_upgrade_headquarters", hqLvl + 1));
				}
			}
		}

		private void InitCommon(IGuiManager guiManager, IDataCenter dataCenter, string unitDefId, PlayerResources cost, int count, UnitDefInfoProvider infoProvider)
		{
			_guiManager = guiManager;
			_dataCenter = dataCenter;
			_unitDefId = unitDefId;
			_mainButton.TutorialName = "UnitSelect-" + unitDefId;
			_cost = cost;
			var bucks = _cost.GetResource("bucks");
			// Negative bucks are shown as 0.
			_price.text = (bucks < 0 ? 0 : bucks).ToString();
			_unitSpace.text = count.ToString();
			// Each call instantiates another icon under the container; clicking the icon calls
			// Info.
			_unitIcon = _unitIconPrefab.InstantiateInParent<UnitIcon>(_unitIconContainer, false);
			_unitIcon.Init(infoProvider.Icon, infoProvider.IsMutatedAbilities, Info);
		}

		void SetDisabled(string message)
		{
			_restrictionMsg = message;
			_restriction.gameObject.SetActive(true);
			_restriction.text = _restrictionMsg;
			_priceAndTimeBlock.SetActive(false);
			_unitSpaceBlock.SetActive(false);
			// Needs _unitIcon, so SetDisabled works only after InitCommon, which every caller runs
			// first.
			_unitIcon.Desaturate();
		}

		public void Train()
		{
			// A stored restriction message blocks training, and the animation plays on the
			// restriction text instead.
			if (_restrictionMsg != null)
			{
				var an = _restriction.GetComponent<Animator>();
				if (an != null)
				{
					an.Play("Exclaim");
				}
				else
				{
					Tracer.LogWarning("Animator should be defined to play animation", TagType.UI);
				}

				return;
			}

			// The cost, the player's resources, the cost lookup and both callbacks are handed to
			// ResourceSpendTool; StartTraining receives whether the resources were enough.
			ResourceSpendTool.Process(_cost, _guiManager, _dataCenter.PlayerModel.GetResourcesCost, _dataCenter.PlayerModel.Resources, StartTraining, ShopEntered);
		}

		void StartTraining(bool enough, bool builders)
		{
			if (TrainingStarted != null)
				TrainingStarted(_unitDefId, enough);
		}

		void Info()
		{
			if (InfoClicked != null)
			{
				InfoClicked(_unitDefId);
			}
		}

		void OnDestroy()
		{
			// Clearing the subscribers on destroy drops this item's references to its listeners.
			TrainingStarted = null;
			InfoClicked = null;
			ShopEntered = null;
		}
	}
}
