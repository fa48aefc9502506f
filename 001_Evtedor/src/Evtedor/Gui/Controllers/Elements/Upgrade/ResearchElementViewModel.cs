/*
 * Base view model for one research item on an upgrade screen. Subclasses supply the item's def,
 * level, restrictions, costs and sale match, and this class turns them into bindable properties:
 * level, icon, costs, discount and the reason the item is disabled. Setting DefId recomputes the
 * mutator state and raises change for all properties. Between OnContainerSet and OnDispose it
 * listens to research sale changes and to the subclass's ElementChanged event, and raises only the
 * properties each event can affect. Most properties are computed on every read, not cached.
 */
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Elravan.Log;
using Evtedor.Extension;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers.Elements.Upgrade
{
	public abstract class ResearchElementViewModel : ViewModelBase
	{
		enum BuildingType
		{
			Headquarters,
			Academy,
		}

		string _defId;
		/// <summary>
		/// Holds the icon of the last active mutator that has one, or null; UpdateMutatedState
		/// rebuilds it.
		/// </summary>
		string _mutatedElementIcon;

		/// <summary>
		/// Иконка элемента
		/// </summary>
		public string IconSpriteName =>
			_mutatedElementIcon ?? GetElementIcon();

		/// <summary>
		/// Уровень заклинания
		/// </summary>
		public int Level => ResearchLevel + 1;

		/// <summary>
		/// Id элемента из defdata
		/// </summary>
		public string DefId
		{
			get { return _defId; }
			// An unchanged id returns early, so binding the same id again raises no notifications.
			set
			{
				if (_defId == value)
				{
					return;
				}

				_defId = value;
				UpdateMutatedState();
				AllPropertiesChanged();
			}
		}

		/// <summary>
		/// Есть ли полезные мутации у юнита
		/// </summary>
		public bool IsAbilitiesMutated { get; private set; }

		public string DeactivationReasonText => GetDeactivationReasonText();

		/// <summary>
		/// An item counts as disabled whenever GetDeactivationReasonText yields any text.
		/// </summary>
		public bool IsDisabled => DeactivationReasonText != null;

		public PlayerResources UpgradeCost => IsUpgradable ? GetUpgradeCost() : null;

		public bool IsResourcesEnough => PlayerModel.IsResourcesEnough(UpgradeCost);

		public PlayerResources DiscountedUpgradeCost
		{
			get
			{
				if (!IsUpgradable)
				{
					return null;
				}

				// With no matching sale this falls back to the normal cost, so an upgradable item
				// always has a value to show here.
				return IsDiscounted ? GetDiscountedUpgradeCost() : UpgradeCost;
			}
		}

		public bool IsDiscountedResourcesEnough => PlayerModel.IsResourcesEnough(DiscountedUpgradeCost);

		public bool IsDiscounted
		{
			get
			{
				SaleData activeSale = SalesModel.GetActiveResearchSale();
				if (activeSale != null && CheckSale(activeSale.type.research))
				{
					// A matching sale marked instantOnly does not count as a discount here, and a
					// missing flag reads as false; DiscountPercent still reports the percent for
					// any matching sale.
					return !activeSale.type.research.instantOnly.GetValueOrDefault();
				}

				return false;
			}
		}

		public int DiscountPercent
		{
			get
			{
				SaleData activeSale = SalesModel.GetActiveResearchSale();
				if (activeSale != null && CheckSale(activeSale.type.research))
				{
					return activeSale.type.research.discount;
				}

				return 0;
			}
		}

		/// <summary>
		/// Bindings refresh only after a DefId is set, because nearly every property looks up defs
		/// by that id.
		/// </summary>
		public override bool CanRefreshBindings => _defId != null;

		/// <summary>
		/// Each subclass routes this to the model event for its kind of item; OnContainerSet and
		/// OnDispose add and remove OnElementChanged through it.
		/// </summary>
		protected abstract event System.Action<string, ResearchItem> ElementChanged;
		protected abstract object ElementDef { get; }
		protected abstract int ResearchLevel { get; }
		protected abstract RestrictionsDef Restriction { get; }
		protected abstract bool IsUpgradable { get; }
		protected abstract bool IsUpgrading { get; }

		protected abstract string GetElementIcon();
		protected abstract RestrictionsDef GetUpgradeRestriction();
		protected abstract PlayerResources GetUpgradeCost();
		protected abstract PlayerResources GetDiscountedUpgradeCost();
		protected abstract bool CheckSale(ResearchSaleCachedData researchSaleData);

		protected RestrictionManager RestrictionManager => Use<IDataCenter>().RestrictionManager;

		protected ResearchModel ResearchModel => Use<IDataCenter>().ResearchModel;

		protected PlayerModel PlayerModel => Use<IDataCenter>().PlayerModel;

		protected SalesModel SalesModel => Use<IDataCenter>().SalesModel;

		protected RestrictionsDef UpgradeRestriction => IsUpgradable ? GetUpgradeRestriction() : null;

		public ResearchElementViewModel(IViewModelFactory factory) : base(factory)
		{ }

		private void OnResearchSaleChanged()
		{
			// Only the discount-related properties depend on the active sale, so only these are
			// raised.
			PropertyChanged(() => DiscountedUpgradeCost);
			PropertyChanged(() => IsDiscountedResourcesEnough);
			PropertyChanged(() => IsDiscounted);
			PropertyChanged(() => DiscountPercent);
		}

		private void OnElementChanged(string defId, ResearchItem researchItem)
		{
			// The event fires for every item of this kind, so an element whose DefId does not
			// match ignores it.
			if (defId != DefId)
			{
				return;
			}

			UpdateMutatedState();

			PropertyChanged(() => IconSpriteName);
			PropertyChanged(() => Level);
			PropertyChanged(() => IsDisabled);
			PropertyChanged(() => DeactivationReasonText);
			PropertyChanged(() => UpgradeCost);
			PropertyChanged(() => DiscountedUpgradeCost);
			PropertyChanged(() => IsDiscountedResourcesEnough);
		}

		/// <summary>
		/// Walks the active mutators in order: a later mutator's icon overrides an earlier one, and
		/// any mutator with ability effects sets IsAbilitiesMutated.
		/// </summary>
		private void UpdateMutatedState()
		{
			_mutatedElementIcon = null;
			IsAbilitiesMutated = false;
			foreach (var mutatorDef in GetMutators())
			{
				if (mutatorDef.icon != null)
				{
					_mutatedElementIcon = mutatorDef.icon;
				}
				if (mutatorDef.abilityEffects != null)
				{
					IsAbilitiesMutated = true;
				}
			}
		}

		private IEnumerable<UnitMutatorDef> GetMutators()
		{
			var logic = Use<ISharedLogic>();
			// Mutators are queried at the current shared-logic time, so the result changes as
			// mutators start and end.
			var time = logic.TimeProvider.GetTime();
			return logic.Queries
				.GetActiveUnitMutator(time, DefId)
				.Select(mutatorId => logic.Defs.unitMutators[mutatorId]);
		}

		/// <summary>
		/// Returns an empty map when the restriction is satisfied or when its failures do not
		/// include the building-level flag; otherwise it records the Academy and Headquarters
		/// levels the def asks for.
		/// </summary>
		IDictionary<BuildingType, int> GetBuildingRestrictedLevels(RestrictionsDef def)
		{
			var levels = new Dictionary<BuildingType, int>();

			RestrictionFlags failedRestrictions;
			if (RestrictionManager.IsRestrictionSatisfied(def, out failedRestrictions))
			{
				return levels;
			}

			if ((failedRestrictions & RestrictionFlags.BuildingsLevel) != RestrictionFlags.BuildingsLevel)
			{
				return levels;
			}

			int level;
			if (def.HasAcademyRestriction(out level))
			{
				levels.Add(BuildingType.Academy, level);
			}
			if (def.HasHeadquartersRestriction(out level))
			{
				levels.Add(BuildingType.Headquarters, level);
			}

			return levels;
		}

		/// <summary>
		/// Checks in priority order: an upgrade in progress, then top level reached, then the
		/// item's own Headquarters restriction, then the upgrade's Academy and Headquarters
		/// restrictions. A null result means enabled. The shown number is the recorded level plus
		/// one, so a recorded 4 appears as 5.
		/// </summary>
		protected virtual string GetDeactivationReasonText()
		{
			if (IsUpgrading)
			{
				return Locale.TryGet("research_unit_upgrading");
			}

			if (!IsUpgradable)
			{
				return Locale.TryGet("research_top_level");
			}

			// Restriction is the item's own restriction; only its Headquarters part is reported at
			// this step.
			var missingLevel = GetBuildingRestrictedLevels(Restriction);
			if (missingLevel.ContainsKey(BuildingType.Headquarters))
			{
				return Locale.TryGet("need_to_upgrade_headquarters", missingLevel[BuildingType.Headquarters] + 1);
			}

			// UpgradeRestriction is non-null here, because the non-upgradable case already
			// returned above.
			missingLevel = GetBuildingRestrictedLevels(UpgradeRestriction);
			if (missingLevel.ContainsKey(BuildingType.Academy))
			{
				return Locale.TryGet("need_to_upgrade_academy", missingLevel[BuildingType.Academy] + 1);
			}

			if (missingLevel.ContainsKey(BuildingType.Headquarters))
			{
				return Locale.TryGet("need_to_upgrade_headquarters", missingLevel[BuildingType.Headquarters] + 1);
			}

			return null;
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			// Removes both handlers added in OnContainerSet.
			SalesModel.ResearchSaleChanged -= OnResearchSaleChanged;
			ElementChanged -= OnElementChanged;
		}

		public InfoDialogEntry CreateDialogEntry()
		{
			return InfoDialogEntry.Create(ElementDef, DefId, ResearchLevel, -1, Use<ISharedLogic>(), Use<IDataCenter>().PerkManager);
		}

		public override void OnContainerSet()
		{
			base.OnContainerSet();
			// Subscriptions start only once the container is set, because SalesModel and
			// ResearchModel are resolved through Use.
			SalesModel.ResearchSaleChanged += OnResearchSaleChanged;
			ElementChanged += OnElementChanged;
		}
	}
}
