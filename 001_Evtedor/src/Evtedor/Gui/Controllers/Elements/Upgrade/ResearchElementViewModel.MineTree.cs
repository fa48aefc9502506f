/*
 * Supplies the mine-specific data for a research entry, in the same way as the action variant. The
 * definition is the map-item def for DefId cast to MineDef, the level comes from
 * ResearchModel.GetMineLevel, and updates arrive through ResearchModel.MineChanged. Unlike
 * actions, mines take their unlock Restriction from their own def.
 */
using System;
using UnityEngine;
using lanvetor.evtedor.gameData;
using Evtedor.Utils.GuiEffect;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using Evtedor.Models;
using System.Linq;
using Elravan.SharedLogic;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui.Controllers.Elements.Upgrade
{
	public class MineResearchElementViewModel : ResearchElementViewModel
	{
		public MineResearchElementViewModel(IViewModelFactory factory) : base(factory)
		{
		}

		protected override event Action<string, ResearchItem> ElementChanged
		{
			add { ResearchModel.MineChanged += value; }
			remove { ResearchModel.MineChanged -= value; }
		}

		private MineDef MineDef
		{
			// The as-cast gives null when the map item for DefId is not a MineDef.
			get { return Use<IDataCenter>().Defs.mapItems[DefId] as MineDef; }
		}

		private MineLevelDef MineLevelDef
		{
			// Indexed by the owned level, so its upgrade block describes the step to the next
			// level; IsUpgradable, GetUpgradeRestriction and GetUpgradeCost all read it.
			get { return MineDef.levels[ResearchLevel] as MineLevelDef; }
		}

		protected override object ElementDef
		{
			get { return MineDef; }
		}

		protected override int ResearchLevel
		{
			get { return ResearchModel.GetMineLevel(DefId); }
		}

		protected override RestrictionsDef Restriction
		{
			get { return MineDef.restriction; }
		}

		protected override bool IsUpgradable
		{
			get { return MineLevelDef.upgrade != null; }
		}

		protected override bool IsUpgrading
		{
			get { return ResearchModel.GetUpgradingMine() == DefId; }
		}

		protected override String GetElementIcon()
		{
			return MineDef.icon;
		}

		protected override RestrictionsDef GetUpgradeRestriction()
		{
			return MineLevelDef.upgrade.restriction;
		}

		protected override PlayerResources GetUpgradeCost()
		{
			return PlayerResources.Create(MineLevelDef.upgrade.cost);
		}

		protected override PlayerResources GetDiscountedUpgradeCost()
		{
			// The discounted cost comes from the shared-logic query for this mine at its current
			// level, while GetUpgradeCost reads the undiscounted cost from the def.
			var info = Use<ISharedLogic>().Queries.GetMineUpgradeCost(DefId, ResearchLevel);
			return PlayerResources.Create(info.cost);
		}

		protected override bool CheckSale(ResearchSaleCachedData researchSaleData)
		{
			// An entry counts as on sale when its DefId appears in the cached sale's mine list.
			return researchSaleData.mines.Contains(DefId);
		}
	}
}
