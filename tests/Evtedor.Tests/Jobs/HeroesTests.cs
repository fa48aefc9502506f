using System;
using System.Linq;
using System.Text.Json;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>
	/// Heroes, from one start, each job building on the one before: heroes, medals and ability cards bought in the
	/// premium market, the roster and a hero's info, boost (a sacrificed hero), fuse, expertise, ability cards,
	/// the workshop's craft, a fuse refused for want of its material, a rare hero and its rare skill, a hero
	/// placed on the base, a consumable sold. Each job leaves no dialog open.
	/// </summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.ByNameOrderer", "Evtedor.Tests")]
	public class HeroesTests : IClassFixture<GameSession>
	{
		private const string Market = "ScreenPlayerMarket(Clone)/_premiumMarketContent/_scrollRect/content/_itemPrefab(Clone)";
		private const string Roster = "ScreenHeroSelect(Clone)/_heroesContent/_scrollRect/content/";
		private const string Sacrifices = "/_scrollRect/content/_sacrificeHeroPrefab(Clone)";

		private readonly GameSession _game;

		public HeroesTests(GameSession game)
		{
			_game = game;
		}

		[Fact]
		public void A_TheRosterListsTheHeroesOfAChestAndShowsOne()
		{
			// A forced inbox message may show at the start (the client replays the links an earlier start of the
			// process was opened from): closed, as the user would, so the tutorial stages that wait for no open
			// window (the fuse's) can run.
			CloseDialogs();
			Call("ScreenLocal(Clone)", "OpenHeroButton");
			Assert.Contains("StaticCanvas/ScreenHeroSelect(Clone)/_heroesContent/_scrollRect/content/_itemPrefab(Clone)/_emptyBlockText \"add_hero\"", Ui.Describe());
			// No heroes yet: the way to them is the premium market's chests.
			Call("ScreenHeroSelect(Clone)", "NoItemsGotoClick");
			Buy("HERO_CHEST_NAME", "BuyPack", 3);
			Buy("MEDAL_CHEST_NAME", "BuyOne", 1);
			Buy("ABILITY_CHEST_NAME", "BuyPack", 3);
			Call("ScreenPlayerMarket(Clone)", "Close");

			Call("ScreenLocal(Clone)", "OpenHeroButton");
			var shown = Ui.Describe();
			Assert.Equal(3, Count(shown, Roster + "gustavo/_heroInfo/_skillDescText \"gustavo_skill_desc\""));
			Assert.Contains("StaticCanvas/ScreenHeroSelect(Clone)/_heroesCounter/_couterText", shown);
			Call(Roster + "gustavo", "ShowInfo");
			shown = Ui.Describe();
			Assert.Contains("StaticCanvas/InfoHeroDialog(Clone)/_title \"GUSTAVO_NAME\"", shown);
			Assert.Contains("StaticCanvas/InfoHeroDialog(Clone)/_skillDescription \"gustavo_skill_desc\"", shown);
			Assert.Contains("InfoHeroDialog(Clone)/_grid/_statsItemPrefab(Clone)/_value \"200\"", shown);
			Call("InfoHeroDialog(Clone)", "Close");
			Call("ScreenHeroSelect(Clone)", "Close");
			Assert.Equal(3, OnServerHeroes().Length);
		}

		[Fact]
		public void B_ABoostWithASacrificedHeroRaisesTheHerosLevel()
		{
			// Heroes are boosted at the mercenary center: the boost button leads to the shop to build one.
			Call("ScreenLocal(Clone)", "OpenHeroButton");
			Call("ScreenHeroSelect(Clone)", "OnBoostAndFuseClicked");
			Assert.Contains("StaticCanvas/SimpleDialog(Clone)/_commonBlock/_label \"boost_hero_dialog_required_merc_center\"", Ui.Describe());
			Call("SimpleDialog(Clone)", "OnYes");
			Call(Nth("ScreenPlayerMarket(Clone)/_marketElementsContent/_scrollRect/content/_itemPrefab(Clone)", "MERCENARY_CENTER_NAME"), "OnClick");
			Tap("MapItemBase(Clone)");
			Tap("Button_Accept/_button");
			Assert.Contains("MapItemUI_mercenaryCenter-7/Layout/_labelsPrefab(Clone)/CaptionLabel \"mercenary_center_name\"", Ui.Describe());

			Tap("Button_BoostHero/_button");
			Call("BoostHeroDialog(Clone)", "OnChangeHeroClicked");
			Call(Roster + "gustavo", "OnClick");
			Assert.Contains("BoostHeroDialog(Clone)/_boostContent/_currentLevelText \"Level 1\"", Ui.Describe());
			// Three medals, then the two other heroes: the first of the heroes is sacrificed.
			Call("BoostHeroDialog(Clone)/_boostContent" + Sacrifices + "#6", "OnSelectClick");
			Call("BoostHeroDialog(Clone)/_boostContent", "Boost");
			Assert.Contains("StaticCanvas/SimpleDialog(Clone)/_commonBlock/_label \"boost_hero_dialog_warning_heroes_selected\"", Ui.Describe());
			Call("SimpleDialog(Clone)", "OnYes");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("_heroCardPrefab(Clone)/_heroInfo/_levelText \"2\""), 300));
			Assert.Contains("BoostHeroDialog(Clone)/_heroCardContainer/_heroCardPrefab(Clone)/_heroInfo/_healthText \"220\"", Ui.Describe());
			Assert.True(OnServer(() => OnServerHeroes().Length == 2 && OnServerHeroes().Any(h => h.GetProperty("level").GetInt32() == 1)));
		}

		[Fact]
		public void C_AFuseRaisesTheHerosStarsAndStats()
		{
			// The hero at its highest level: the fuse tab shows its cost and what it raises.
			Tap("BoostHeroDialog(Clone)/_tabsManager/Fuse/_button");
			var shown = Ui.Describe();
			Assert.Contains("BoostHeroDialog(Clone)/_fuseContent/_healthRise/Next \"330\"", shown);
			Assert.Contains("BoostHeroDialog(Clone)/_fuseContent/_fuseItemsContainer/_fuseItemPrefab(Clone)/_levelText \"1/1\"", shown);
			Call("BoostHeroDialog(Clone)/_fuseContent", "FuseHero");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("UiEffectModal(Clone)") != null, 300));
			Call("UiEffectModal(Clone)", "Close");
			Assert.Contains("BoostHeroDialog(Clone)/_heroCardContainer/_heroCardPrefab(Clone)/_heroInfo/_healthText \"330\"", Ui.Describe());
			// The tutorial's fuse is free: the bucks stay as they were (40).
			Assert.Contains("ScreenMain(Clone)/_bucks/_valueText \"40\"", Ui.Describe());
			Call("BoostHeroDialog(Clone)", "Close");
			// The fuse's tutorial stage (which gave the material) ends with its fuse (its command override): a later fuse gets none.
			Assert.True(OnServer(() => OnServerHeroes().Any(h => h.GetProperty("fusionCounter").GetInt32() == 1)
				&& Self().GetProperty("tutorialStagesDone").TryGetProperty("heroFuse0", out _)));
		}

		[Fact]
		public void D_AnExpertiseCardSpentRaisesTheHerosExpertise()
		{
			Call("ScreenLocal(Clone)", "OpenHeroButton");
			Call(Roster + "gustavo", "ShowInfo");
			Assert.Contains("InfoHeroDialog(Clone)/_expertiseController/_levelText \"Expertise level 2\"", Ui.Describe());
			var points = Fused().GetProperty("expertisePoints").GetInt32();
			Tap("InfoHeroDialog(Clone)/_expertiseController/_spendCardTooltip");
			Assert.Contains("TopCanvas/HelpTooltip(Clone)/_prefab(Clone)/_cardsNumber \"2\"", Ui.Describe());
			Call("HelpTooltip(Clone)/_prefab(Clone)", "OnButtonClicked");
			Assert.Contains("TopCanvas/HelpTooltip(Clone)/_prefab(Clone)/_cardsNumber \"1\"", Ui.Describe());
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("InfoHeroDialog(Clone)/_expertiseController/_levelText \"Expertise level 3\""), 100));
			Assert.True(OnServer(() => Fused().GetProperty("expertisePoints").GetInt32() == points + 1));
			Tap("InfoHeroDialog(Clone)/_expertiseController/_spendCardTooltip");
			Call("InfoHeroDialog(Clone)", "Close");
			Call("ScreenHeroSelect(Clone)", "Close");
		}

		[Fact]
		public void E_AnAbilityCardIsPutInTheHerosSlot()
		{
			Call("ScreenLocal(Clone)", "OpenHeroButton");
			Call(Roster + "gustavo", "ShowInfo");
			// The slot the hero's expertise opened: insert an ability there.
			Tap("InfoHeroDialog(Clone)/_abilitiesController/Slot0/_slotPrefab(Clone)");
			Tap("HelpTooltip(Clone)/_prefab(Clone)/_greenButtonPrefab(Clone)/_button");
			Assert.Contains("HeroAbilitySelectionDialog(Clone)/_scroller/content/sharp_blade-0/_quantityValue \"9\"", Ui.Describe());
			Tap("HeroAbilitySelectionDialog(Clone)/_scroller/content/sharp_blade-0");
			Tap("HelpTooltip(Clone)/_prefab(Clone)/_greenButtonPrefab(Clone)/_button");
			Assert.Contains("HeroAbilitySelectionDialog(Clone)/_slotsController/Slot0/_slotPrefab(Clone)/_levelValue \"I\"", Ui.Describe());
			Call("HeroAbilitySelectionDialog(Clone)", "ApplyChanges");
			Assert.Contains("StaticCanvas/ScreenMessage(Clone)/_warning \"hero_abilities_changes_saved\"", Ui.Describe());
			Assert.True(OnServer(() => Fused().GetProperty("abilitySlots").GetProperty("0").GetProperty("state").GetString() == "Filled"));
			CloseDialogs();
			Call("ScreenHeroSelect(Clone)", "Close");
		}

		[Fact]
		public void F_TheWorkshopUpgradesFourAbilityCardsIntoOneOfTheNextLevel()
		{
			Tap("Location/workshop-5");
			Tap("Button_Craft/_button");
			Tap("WorkshopDialog(Clone)/_abilitiesTab/_button");
			Call("WorkshopDialog(Clone)", "SwitchToUpgradeAbilities");
			const string LevelUp = "WorkshopDialog(Clone)/_abilitiesContent/_contentAbilitiesLevelUp";
			Tap(LevelUp + "/_scroller/content/sharp_blade-0");
			Call("HelpTooltip(Clone)/_prefab(Clone)", "ActionButtonClicked");
			var shown = Ui.Describe();
			Assert.Equal(4, Count(shown, LevelUp + "/_abilitySlotsController/_slotsContainer/_slotPrefab(Clone)/_levelValue \"I\""));
			Assert.Contains(LevelUp + "/_resultContainer/_elementPrefab(Clone)/_levelValue \"II\"", shown);
			Call(LevelUp, "OnActionButtonClick");
			Call("SimpleDialog(Clone)", "OnYes");
			Assert.True(OnServer(() => Self().GetProperty("heroAbilityCards").GetProperty("sharp_blade").TryGetProperty("1", out var cards) && cards.GetInt32() == 1));
			Call("WorkshopDialog(Clone)", "Close");
		}

		[Fact]
		public void G_TheWorkshopCraftsAFuseMaterialWhichIsSold()
		{
			Tap("Location/workshop-5");
			Tap("Button_Craft/_button");
			const string Blueprint = "WorkshopDialog(Clone)/_craftContent/_itemsContainer/_itemPrefab(Clone)";
			Assert.Contains(Blueprint + "/_durationValue \"00:05\"", Ui.Describe());
			Call(Blueprint, "CraftClick");
			// Five seconds of crafting, then the ready workshop is tapped: what it made comes out.
			Assert.True(OnServer(() => Workshop().GetProperty("state").GetProperty("stateId").GetString() == "crafting"));
			Assert.True(PlayerLoop.RunUntil(() => Workshop().GetProperty("state").GetProperty("stateId").GetString() == "ready", 600));
			PlayerLoop.RunFrames(10);
			Tap("Location/workshop-5");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("UiEffectModal(Clone)") != null, 300));
			Call("UiEffectModal(Clone)", "Close");
			Assert.Equal(1, Self().GetProperty("heroBoostConsumables").GetProperty("attack_material").GetInt32());

			// The material in the hero screen's consumables, sold.
			var bucks = Self().GetProperty("player").GetProperty("resources").GetProperty("bucks").GetInt32();
			Call("ScreenLocal(Clone)", "OpenHeroButton");
			Tap("ScreenHeroSelect(Clone)/_tabsManager/Consumable/_button");
			Call("ScreenHeroSelect(Clone)/_consumablesContent/_scrollRect/content/attack_material", "OnClicked");
			Call("SimpleDialog(Clone)", "OnNo");
			Assert.Contains("StaticCanvas/SellConsumablesDialog(Clone)/_cost \"10\"", Ui.Describe());
			Call("SellConsumablesDialog(Clone)", "OnSellClicked");
			Assert.True(OnServer(() => Self().GetProperty("player").GetProperty("resources").GetProperty("bucks").GetInt32() == bucks + 10));
			Assert.False(Self().GetProperty("heroBoostConsumables").TryGetProperty("attack_material", out _));
			CloseDialogs();
			Call("ScreenHeroSelect(Clone)", "Close");
		}

		[Fact]
		public void H_AFuseWithoutItsMaterialIsRefusedWithTheClientsMessage()
		{
			// Two more heroes; one boosted with medals to its highest level, where it may fuse.
			Call("ScreenLocal(Clone)", "OpenHeroButton");
			Call("ScreenHeroSelect(Clone)", "NoItemsGotoClick");
			Buy("HERO_CHEST_NAME", "BuyOne", 1);
			Buy("HERO_CHEST_NAME", "BuyOne", 1);
			Call("ScreenPlayerMarket(Clone)", "Close");
			Tap("Location/mercenaryCenter-7");
			Tap("Button_BoostHero/_button");
			Call("BoostHeroDialog(Clone)", "OnChangeHeroClicked");
			Call(Nth(Roster + "gustavo", "200"), "OnClick");
			Call("BoostHeroDialog(Clone)/_boostContent" + Sacrifices + "#1", "OnSelectClick");
			Call("BoostHeroDialog(Clone)/_boostContent" + Sacrifices + "#2", "OnSelectClick");
			Call("BoostHeroDialog(Clone)/_boostContent", "Boost");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("_boostContent/_notAvailableLabel \"boost_hero_dialog_boost_max_level_reached\""), 300));

			Tap("BoostHeroDialog(Clone)/_tabsManager/Fuse/_button");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("BoostHeroDialog(Clone)/_fuseContent/_fuseItemsContainer/_fuseItemPrefab(Clone)/_levelText \"0/1\""), 300), Ui.Describe());
			Assert.Contains("BoostHeroDialog(Clone)/_fuseContent/_fusePriceElement/_valueLabel \"20\"", Ui.Describe());
			Tap("BoostHeroDialog(Clone)/_fuseContent/_fuseDisabledTooltip");
			Assert.Contains("TopCanvas/HelpTooltip(Clone)/_prefab(Clone)/_header \"Not enough materials to fuse\"", Ui.Describe());
			Assert.True(OnServer(() => OnServerHeroes().Count(h => h.GetProperty("level").GetInt32() == 1 && h.GetProperty("fusionCounter").GetInt32() == 0) == 1));
			Tap("BoostHeroDialog(Clone)/_fuseContent/_fuseDisabledTooltip");
			Call("BoostHeroDialog(Clone)", "Close");
		}

		[Fact]
		public void I_ARareHeroIsBornOfItsRecipeAndGetsARareSkill()
		{
			Tap("Location/mercenaryCenter-7");
			Tap("Button_RareHero/_button");
			var shown = Ui.Describe();
			Assert.Contains("StaticCanvas/ScreenHeroSelect(Clone)/_heroesContent/_heroesLabelText \"RARE_HEROES\"", shown);
			// The rare hero's presentation, with its skill.
			Call(Roster + "valkyrie", "ShowInfo");
			shown = Ui.Describe();
			Assert.Contains("StaticCanvas/ScreenHeroPresentation(Clone)/_title \"VALKYRIE_NAME\"", shown);
			Assert.Contains("StaticCanvas/ScreenHeroPresentation(Clone)/_heroBaseTalentDescriptionValue \"valkyrie_skill_desc\"", shown);
			// Closed, the presentation gives the base's screen back.
			Call("ScreenHeroPresentation(Clone)", "Close");
			Tap("Location/mercenaryCenter-7");
			Tap("Button_RareHero/_button");
			Call(Roster + "valkyrie", "OnClick");
			// The recipe: a gustavo, which the player has.
			Call("CreateRareHeroDialog(Clone)/_receiptSacrificeController" + Sacrifices, "OnSelectClick");
			Call("CreateRareHeroDialog(Clone)", "OnCreateButtonClicked");
			Assert.Contains("StaticCanvas/SimpleDialog(Clone)/_title \"CREATE_RARE_HERO_CONFORMATION_TITLE\"", Ui.Describe());
			Call("SimpleDialog(Clone)", "OnYes");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("/_heroInfo/_skillDescText \"valkyrie_skill_desc\""), 300));
			Call("UiEffectModal(Clone)", "Close");
			Assert.True(OnServer(() => OnServerHeroes().Any(h => h.GetProperty("defId").GetString() == "valkyrie")));

			// Its boost: its thresholds are scaled by boostCoef (1.5), so a sacrifice of 20 xp fills 20 of the level's
			// 30 and costs that share of its 10 bucks.
			Tap("Location/mercenaryCenter-7");
			Tap("Button_BoostHero/_button");
			Call("BoostHeroDialog(Clone)", "OnChangeHeroClicked");
			Call(Roster + "valkyrie", "OnClick");
			Call(Nth("BoostHeroDialog(Clone)/_boostContent" + Sacrifices, "+20 xp"), "OnSelectClick");
			Assert.Contains("BoostHeroDialog(Clone)/_boostContent/_priceElement/_valueLabel \"6\"", Ui.Describe());
			Call("BoostHeroDialog(Clone)", "Close");

			// Its rare skill, for a sacrificed hero.
			Tap("Location/mercenaryCenter-7");
			Tap("Button_BoostHero/_button");
			Tap("BoostHeroDialog(Clone)/_tabsManager/RareSkill/_button");
			Call("BoostHeroDialog(Clone)", "OnChangeHeroClicked");
			Call(Roster + "valkyrie", "OnClick");
			Assert.Contains("StaticCanvas/BoostHeroDialog(Clone)/_titleText \"RARE_SKILL_TAB_TITLE\"", Ui.Describe());
			Call("BoostHeroDialog(Clone)/_rareSkillContent/_scrollRect/content/Item-2", "OnSelectClick");
			Call("BoostHeroDialog(Clone)/_rareSkillContent", "SacrificeHeroes");
			Call("SimpleDialog(Clone)", "OnYes");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("BoostHeroDialog(Clone)/_rareSkillContent/_skillDescText \"valkyrie_rare_skill_desc\""), 300));
			Call("BoostHeroDialog(Clone)/_rareSkillContent", "ApplyNewRareSkill");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("HeroCard(Clone)/_heroInfo/_rareSkillDescText \"valkyrie_rare_skill_desc\""), 300));
			Call("UiEffectModal(Clone)", "Close");
			Call("BoostHeroDialog(Clone)", "Close");
			Assert.True(OnServer(() => OnServerHeroes().Any(h => h.TryGetProperty("rareSkillId", out var skill) && skill.GetString() == "valkyrie_rare_skill")));
		}

		[Fact]
		public void J_AHeroIsPlacedOnTheBase()
		{
			Call("ScreenLocal(Clone)", "OpenHeroButton");
			Call(Roster + "valkyrie", "ShowInfo");
			Call("InfoHeroDialog(Clone)", "Place");
			// The hero's place stands at a free spot of the base, its menu offering to accept it there.
			Tap("MapItemBase(Clone)");
			Tap("Button_Accept/_button");
			var shown = Ui.Describe();
			Assert.Matches(@"Location/heroPlace-\d+ \[tap\]", shown);
			Assert.Matches(@"MapItemUI_heroPlace-\d+/Layout/_labelsPrefab\(Clone\)/CaptionLabel ""valkyrie_name""", shown);
			Assert.True(OnServer(() => Items().Any(i => i.GetProperty("defId").GetString() == "heroPlace")));
			Tap(Regex(shown, @"Location/heroPlace-\d+"));
		}

		[Fact]
		public void K_AHeroPlacedOnAClansPerkIsRemovedWhenThePlayerLeavesTheClan()
		{
			// The base's one hero place is taken (J): a second hero is refused.
			Call("ScreenLocal(Clone)", "OpenHeroButton");
			Call(Roster + "gustavo", "ShowInfo");
			Call("InfoHeroDialog(Clone)", "Place");
			Assert.Contains("StaticCanvas/SimpleDialog(Clone)/_commonBlock/_label \"not_enough_hero_place\"", Ui.Describe());
			CloseDialogs();
			// An open clan whose laboratory researched a hero place more for its members.
			var leader = new Player.OtherPlayer(_game.Server.BaseUrl);
			leader.Execute("createClan", "[\"Hawks\",\"\",true,0,0,0,false]");
			leader.Execute("donateResources", "[{\"wood\":100},false]");
			leader.Execute("researchPerkPackNextGrade", "[\"defence\",\"heroPlaces\"]");
			leader.Execute("finalizeResearchPerkGrade");
			Call("ScreenLocal(Clone)", "OpenClanButton");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("_allianceItemPrefab(Clone)") != null, 300));
			Call("_allianceItemPrefab(Clone)", "OnClicked");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("_clanRequestFormPrefab(Clone)") != null, 300));
			Call("_clanRequestFormPrefab(Clone)", "OnButtonClicked");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("ScreenMessage(Clone)/_warning \"You are a member of Hawks now.\""), 300));
			Call("ClanInfoDialog(Clone)", "Close");

			// The clan's perk makes room for the second hero.
			Call("ScreenLocal(Clone)", "OpenHeroButton");
			Call(Roster + "gustavo", "ShowInfo");
			Call("InfoHeroDialog(Clone)", "Place");
			Tap("MapItemBase(Clone)");
			Tap("Button_Accept/_button");
			Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(Ui.Describe(), @"Location/heroPlace-\d+ \[tap\]").Count);

			// Leaving the clan takes the perk: the hero over the base's places goes to the heroes' storage, and the dialog tells it.
			Call("ScreenLocal(Clone)", "OpenClanButton");
			Tap("ClanInfoDialog(Clone)/_tabsManager/Settings/_button");
			Call("_editClanPrefab(Clone)", "OnLeave");
			Call("SimpleDialog(Clone)", "OnYes");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("HeroRemovedDialog(Clone)/_heroesContainer/_heroItemPrefab(Clone)/_name") != null, 300), Ui.Describe());
			var shown = Ui.Describe();
			Assert.Equal(1, Count(shown, "HeroRemovedDialog(Clone)/_heroesContainer/_heroItemPrefab(Clone)/_level \"Level 1\""));
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(shown, @"Location/heroPlace-\d+ \[tap\]"));
			Assert.True(OnServer(() => Items().Count(i => i.GetProperty("defId").GetString() == "heroPlace") == 1 && !Self().TryGetProperty("clanId", out _)));
			Call("HeroRemovedDialog(Clone)", "Close");
		}

		/// <summary>The map items of the player's base on the server.</summary>
		private JsonElement[] Items()
		{
			using var state = JsonDocument.Parse(_game.Server.StateJson("1"));
			return state.RootElement.GetProperty("map").GetProperty("items").EnumerateObject().Select(p => p.Value.Clone()).ToArray();
		}

		private static string Regex(string text, string pattern)
		{
			return System.Text.RegularExpressions.Regex.Match(text, pattern).Value;
		}

		private JsonElement Self()
		{
			using var state = JsonDocument.Parse(_game.Server.StateJson("1"));
			return state.RootElement.GetProperty("self").Clone();
		}

		private JsonElement Workshop()
		{
			using var state = JsonDocument.Parse(_game.Server.StateJson("1"));
			return state.RootElement.GetProperty("map").GetProperty("items").GetProperty("5").Clone();
		}

		/// <summary>Closes the dialogs left open (as the back button would).</summary>
		private static void CloseDialogs()
		{
			foreach (var dialog in new[] { "HelpTooltip(Clone)", "InboxWindow(Clone)", "InfoHeroDialog(Clone)", "SellConsumablesDialog(Clone)", "SimpleDialog(Clone)" })
				if (Ui.Find(dialog) != null) Ui.Send(dialog, "Close");
			PlayerLoop.RunFrames(10);
		}

		/// <summary>The fused hero on the server.</summary>
		private JsonElement Fused()
		{
			return OnServerHeroes().First(h => h.GetProperty("fusionCounter").GetInt32() == 1);
		}

		/// <summary>The player's heroes on the server.</summary>
		private JsonElement[] OnServerHeroes()
		{
			using var state = JsonDocument.Parse(_game.Server.StateJson("1"));
			return state.RootElement.GetProperty("self").GetProperty("heroes").EnumerateObject().Select(p => p.Value.Clone()).ToArray();
		}

		/// <summary>Buys the premium market's chest of that name (one, or its pack) and closes what came out of each.</summary>
		private void Buy(string chest, string how, int chests)
		{
			Call(Nth(Market, chest), "OnClick");
			Call("ChestInfoDialog(Clone)", how);
			Call("SimpleDialog(Clone)", "OnOk");
			for (var i = 0; i < chests; i++)
			{
				Assert.True(PlayerLoop.RunUntil(() => Ui.Find("UiEffectModal(Clone)") != null, 300));
				Call("UiEffectModal(Clone)", "Close");
			}
			Call("ChestInfoDialog(Clone)", "Close");
		}

		/// <summary>The path of the list item (path#n) that shows this text.</summary>
		private static string Nth(string item, string text)
		{
			for (var n = 1; Ui.Find(item + "#" + n) != null; n++)
			{
				if (Ui.Find(item + "#" + n).GetComponentsInChildren<UnityEngine.UI.Text>().Any(t => t.text == text))
					return item + "#" + n;
			}
			throw new Exception("no " + text + " in " + item);
		}

		private static int Count(string shown, string line)
		{
			return shown.Split('\n').Count(l => l.EndsWith(line));
		}

		private void Call(string path, string method)
		{
			var answer = _game.Send(path, method);
			Assert.True(answer.StartsWith("called"), answer + "\n" + Ui.Describe());
		}

		private static void Tap(string path)
		{
			var answer = Ui.Click(path);
			Assert.True(answer.StartsWith("clicked"), answer + "\n" + Ui.Describe());
			PlayerLoop.RunFrames(10);
		}

		/// <summary>Whether the server's state comes to show it, once the client has sent its batch (every ten
		/// seconds of its time: the frames run unpaced meanwhile).</summary>
		private static bool OnServer(Func<bool> shows)
		{
			PlayerLoop.Paced = false;
			try
			{
				return PlayerLoop.RunUntil(shows, 3000);
			}
			finally
			{
				PlayerLoop.Paced = true;
			}
		}
	}
}
