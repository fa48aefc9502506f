/*
 * Adapts the research view model to units. Each abstract member reads the unit def for DefId, the
 * unit's current research level from ResearchModel, or that level's upgrade entry, and element
 * change events come from ResearchModel.UnitChanged.
 */
using System.Linq;
using Evtedor.Extension;
using Evtedor.Models;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui.Controllers.Elements.Upgrade
{
	public class UnitResearchElementViewModel : ResearchElementViewModel
	{
		protected override event System.Action<string, ResearchItem> ElementChanged
		{
			add { ResearchModel.UnitChanged += value; }
			remove { ResearchModel.UnitChanged -= value; }
		}

		UnitDef UnitDef => Use<IDataCenter>().Defs.units[DefId];
		/// <summary>
		/// Indexed by the current research level, so level 0 reads the first entry of levels.
		/// </summary>
		UnitLevelDef UnitLevelDef => UnitDef.levels[ResearchLevel];

		protected override object ElementDef => UnitDef;
		protected override int ResearchLevel => ResearchModel.GetUnitLevel(DefId);
		protected override RestrictionsDef Restriction => UnitDef.restriction;
		/// <summary>
		/// A level with no upgrade entry is the top level; the base class then skips the getters
		/// below that dereference upgrade.
		/// </summary>
		protected override bool IsUpgradable => UnitLevelDef.upgrade != null;
		protected override bool IsUpgrading => ResearchModel.GetUpgradingUnit() == DefId;

		public UnitResearchElementViewModel(IViewModelFactory factory) : base(factory)
		{ }

		protected override string GetElementIcon()
		{
			return UnitDef.icon;
		}

		protected override RestrictionsDef GetUpgradeRestriction()
		{
			return UnitLevelDef.upgrade.restriction;
		}

		protected override PlayerResources GetUpgradeCost()
		{
			return PlayerResources.Create(UnitLevelDef.upgrade.cost);
		}

		protected override PlayerResources GetDiscountedUpgradeCost()
		{
			// The discounted cost comes from a shared-logic query for this unit and level, not
			// from the def.
			return PlayerResources.Create(Use<ISharedLogic>().Queries.GetUnitUpgradeCost(DefId, ResearchLevel).cost);
		}

		protected override bool CheckSale(ResearchSaleCachedData researchSaleData)
		{
			// The sale applies only when its cached unit list contains this unit's DefId.
			return researchSaleData.units.Contains(DefId);
		}
	}
}
