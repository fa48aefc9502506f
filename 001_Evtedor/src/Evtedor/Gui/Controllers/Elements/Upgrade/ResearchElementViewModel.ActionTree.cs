/*
 * Supplies the action-specific data for a research entry. Definitions come from the action table
 * indexed by DefId, the current level from the research model, and change notifications from
 * ResearchModel.ActionChanged. ActionLevelDef indexes the level list by ResearchLevel, so it reads
 * the level currently owned, and the upgrade block of that level describes the next step. Actions
 * have no unlock restriction of their own; instead, GetDeactivationReasonText explains when the
 * command post has not yet reached the level that grants the action.
 */
using System;
using UnityEngine;
using lanvetor.evtedor.gameData;
using Evtedor.Utils.GuiEffect;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using Evtedor.Models;
using System.Linq;
using lanvetor.evtedor.client.queries;
using Elravan.SharedLogic;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui.Controllers.Elements.Upgrade
{
	public class ActionResearchElementViewModel : ResearchElementViewModel
	{
		public ActionResearchElementViewModel(IViewModelFactory factory) : base(factory)
		{
		}

		/// <summary>
		/// Adding or removing a handler here goes straight to the research model's action
		/// notifications.
		/// </summary>
		protected override event Action<string, ResearchItem> ElementChanged
		{
			add { ResearchModel.ActionChanged += value; }
			remove { ResearchModel.ActionChanged -= value; }
		}

		private ActionDef ActionDef
		{
			get { return Use<IDataCenter>().Defs.actions[DefId]; }
		}

		private ActionLevelDef ActionLevelDef
		{
			get { return ActionDef.levels[ResearchLevel]; }
		}

		protected override object ElementDef
		{
			get { return ActionDef; }
		}

		protected override int ResearchLevel
		{
			get { return ResearchModel.GetActionLevel(DefId); }
		}

		protected override RestrictionsDef Restriction
		{
			get { return null; }
		}

		protected override bool IsUpgradable
		{
			// An action can be upgraded only while the def for its current level has an upgrade
			// block.
			get { return ActionLevelDef.upgrade != null; }
		}

		protected override bool IsUpgrading
		{
			get { return ResearchModel.GetUpgradingAction() == DefId; }
		}

		protected override String GetDeactivationReasonText()
		{
			// Takes the command post at index 0 of the map's command posts.
			var cpModel = Use<IDataCenter>().MapModel.GetMapItems<CommandPostModel>()[0];
			var levels = cpModel.MapItemDef.levels;
			// Finds the first command post level whose ability is this action. If that level index
			// is above the post's current Level, the message names the one-based level: for
			// example, index 2 with post level 1 asks for level 3. Otherwise, or if no level
			// grants the action, the base text is used.
			for (var i = 0; i < levels.Length; i++)
			{
				var cpLvlDef = (CommandPostLevelDef) levels[i];
				if (cpLvlDef.ability != DefId)
				{
					continue;
				}

				if (i > cpModel.Level)
				{
					return Elravan.Locale.Locale.TryGet("need_to_upgrade_helipad", i + 1);
				}
				break;
			}
			return base.GetDeactivationReasonText();
		}

		protected override String GetElementIcon()
		{
			return ActionDef.icon;
		}

		protected override RestrictionsDef GetUpgradeRestriction()
		{
			return ActionLevelDef.upgrade.restriction;
		}

		protected override PlayerResources GetUpgradeCost()
		{
			return PlayerResources.Create(ActionLevelDef.upgrade.cost);
		}

		protected override PlayerResources GetDiscountedUpgradeCost()
		{
			// The discounted price comes from the shared-logic query for this action at its
			// current level, while GetUpgradeCost reads the undiscounted cost directly from the
			// def.
			var info = Use<ISharedLogic>().Queries.GetActionUpgradeCost(DefId, ResearchLevel);
			return PlayerResources.Create(info.cost);
		}

		protected override bool CheckSale(ResearchSaleCachedData researchSaleData)
		{
			return researchSaleData.actions.Contains(DefId);
		}
	}
}
