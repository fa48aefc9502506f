/*
 * Selection-screen entry for a hero with its model, an own-hero model, an action and display
 * flags; only DisableReason is settable from outside.
 */
namespace Evtedor.Gui.Data.Heroes
{
	using System;


	using Evtedor;
	using Evtedor.Models;
	
	public class HeroData : ScreenHeroSelectData
	{
		public HeroData(HeroModel hero, HeroModel ownHero, HeroActionData action, bool showInfoButton, string defId = "")
		{
			// A null hero gives HeroId -1, so the id is readable without a null check.
			HeroId = hero != null ? hero.Id : -1;
			DefId = defId;
			Hero = hero;
			OwnHero = ownHero;
			Action = action;
			ShowInfoButton = showInfoButton;
		}

		public int HeroId { get; private set; }
		public HeroModel Hero { get; private set; }
		public HeroModel OwnHero { get; private set; }
		public HeroActionData Action { get; private set; }
		public string DefId { get; private set; }
		public bool ShowInfoButton { get; private set; }
		public string DisableReason { get; set; }
	}
}
