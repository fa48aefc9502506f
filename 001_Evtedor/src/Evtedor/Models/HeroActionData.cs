/*
 * Carries the settings for one hero action: where it applies, which hero it replaces, the
 * selection screen texts, which sections to show, and optional filtering, ordering and per-hero
 * action type choice.
 */
namespace Evtedor.Models
{
	using Evtedor.Gui;
	using Evtedor.Gui.Data;
	using Evtedor.Gui.Data.Heroes;
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class HeroActionData
	{
		/// <summary>
		/// By default every section shows except hero definitions.
		/// </summary>
		public HeroActionData()
		{
			ShowHeroes = true;
			ShowHeroBoostConsumables = true;
			ShowChests = true;
			ShowAddHero = true;
			ShowHeroDefs = false;
		}
		
		public HeroActionType Type { get; set; }
		public int? MapItemId { get; set; }
		public int? SquadId { get; set; }
		public string NpcChainSlotId { get; set; }
		public string MapId { get; set; }
		public string CellId { get; set; }
		public int? ReplacingHeroId { get; set; }

		public string HeroSelectTitle { get; set; }
		public string HeroSelectText { get; set; }

		public bool ShowHeroes { get; set; }
		public bool ShowHeroBoostConsumables { get; set; }
		public bool ShowChests { get; set; }
		public bool ShowAddHero { get; set; }
		public bool ShowHeroDefs { get; set; }
		
		public Func<ScreenHeroSelectData, bool> HeroFilter { get; set; }
		public IComparer<ScreenHeroSelectData> HeroComparer { get; set; }
		
		public Func<HeroData, HeroActionType> HeroActionTypeSelector { get; set; }

		public override string ToString()
		{
			// Only the action type identifies an instance in logs.
			return "HeroActionData." + Type;
		}
	}
}
