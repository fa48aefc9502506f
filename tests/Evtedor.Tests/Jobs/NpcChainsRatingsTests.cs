using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using Player;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>
	/// NPC chains, tournaments and the players' tops. The first player runs the chain the definitions hold (its
	/// news, its map, its squad waiting for a hero and units, its start, top and rewards); a second player, on a second device, finds
	/// the first among its tournament's and the tops' players and in its chain's top, then ends its chain.
	/// In the order written: the second player's tops need the first player's chain and tournament.
	/// </summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.InOrderWritten", "Evtedor.Tests")]
	public class NpcChainsRatingsTests : IClassFixture<GameSession>
	{
		private const string SquadButton = "ScreenBattle(Clone)/_squadsContainer/_squadButtonPrefab(Clone)";

		private readonly GameSession _game;

		public NpcChainsRatingsTests(GameSession game)
		{
			_game = game;
		}

		/// <summary>The chain of the news on the main screen, from its inbox message to its map, where its squad is given a
		/// hero (one from the premium market's hero chest) and units, and its start button starts it.</summary>
		private void StartTheChain()
		{
			GetAHero();
			_game.Send("ScreenMain(Clone)", "NpcChainEventClicked");
			Assert.StartsWith("clicked", Ui.Click("InboxNpcChainView(Clone)/_timerButton"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("called", _game.Send("_itemPrefab(Clone)/_availableHandler", "ClickNormal"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ScreenNpcChain(Clone)/_squadsContainer/_addButtonPrefab(Clone)") != null, 300));
			FillTheSquad();
			_game.Send("ScreenNpcChain(Clone)", "OnStartEventClicked");
			_game.Send("SimpleDialog(Clone)", "OnYes");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ScreenNpcChain(Clone)/_playersScoreCounterValue") != null, 300));
		}

		/// <summary>A hero from a hero chest bought in the premium market, which the hero screen leads to while the player has none.</summary>
		private void GetAHero()
		{
			const string Chests = "ScreenPlayerMarket(Clone)/_premiumMarketContent/_scrollRect/content/_itemPrefab(Clone)#";
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenHeroButton"));
			Assert.StartsWith("called", _game.Send("ScreenHeroSelect(Clone)", "NoItemsGotoClick"));
			var n = 1;
			while (!Ui.Find(Chests + n).GetComponentsInChildren<UnityEngine.UI.Text>().Any(t => t.text == "HERO_CHEST_NAME")) n++;
			Assert.StartsWith("called", _game.Send(Chests + n, "OnClick"));
			Assert.StartsWith("called", _game.Send("ChestInfoDialog(Clone)", "BuyOne"));
			_game.Send("SimpleDialog(Clone)", "OnOk");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("UiEffectModal(Clone)") != null, 300));
			_game.Send("UiEffectModal(Clone)", "Close");
			_game.Send("ChestInfoDialog(Clone)", "Close");
			_game.Send("ScreenPlayerMarket(Clone)", "Close");
			PlayerLoop.RunFrames(10);
		}

		/// <summary>The chain screen's squad button opens its units dialog: the squad's hero chosen in the hero screen,
		/// its units in the unit select dialog (the first unit, as many as the squad holds); the start button then shows.</summary>
		private void FillTheSquad()
		{
			const string Squad = "NpcChainUnitsDialog(Clone)/_squadsContainer/_squadPrefab(Clone)";
			Assert.StartsWith("clicked", Ui.Click("ScreenNpcChain(Clone)/_squadsContainer/_addButtonPrefab(Clone)"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("called", _game.Send(Squad + "/_addHeroButton", "HeroChangeClick"));
			Assert.StartsWith("called", _game.Send("ScreenHeroSelect(Clone)/_heroesContent/_scrollRect/content/gustavo", "OnClick"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains(Squad + "/_heroCard/_skillDescText \"gustavo_skill_desc\""), 300));
			Assert.StartsWith("called", _game.Send(Squad + "/_addUnitButton", "UnitChangeClick"));
			Assert.StartsWith("called", _game.Send("UnitSelectDialog(Clone)/_grid/_itemPrefab(Clone)#1", "Train"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains(Squad + "/_unitCountText \"10\""), 300));
			_game.Send("NpcChainUnitsDialog(Clone)", "Close");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ScreenNpcChain(Clone)/_npcButtonsController/_hireAndStart/_startButton") != null, 300));
		}

		/// <summary>The player's wood, in its storage and its dock.</summary>
		private int Wood(string userId)
		{
			var self = Self(userId);
			var dock = self.TryGetProperty("dockResources", out var docked) && docked.TryGetProperty("wood", out var w) ? w.GetInt32() : 0;
			return self.GetProperty("player").GetProperty("resources").GetProperty("wood").GetInt32() + dock;
		}

		private JsonElement Self(string userId = null)
		{
			return JsonDocument.Parse(_game.Server.StateJson(userId)).RootElement.GetProperty("self");
		}

		[Fact]
		public void TheChainsNewsLeadsToItsMapWhereItsSquadWaitsForAHeroAndUnits()
		{
			Assert.Contains("StaticCanvas/ScreenMain(Clone)/_npcChainItem/_countdownLabel/_text", Ui.Describe());
			GetAHero();
			_game.Send("ScreenMain(Clone)", "NpcChainEventClicked");
			Assert.Contains("InboxNpcChainView(Clone)/InboxTopView(Clone)/_title \"BANDITS RAID THE COAST\"", Ui.Describe());
			Ui.Click("InboxNpcChainView(Clone)/_timerButton");
			PlayerLoop.RunFrames(10);
			Assert.Contains("NpcChainSelectScreen(Clone)/_npcChainSelectScreenContent/_scrollRect/content/_itemPrefab(Clone)/_title \"BANDITS\"", Ui.Describe());
			// The engine may call the resume hook with no pause before it: the chain's countdown keeps its time.
			System.Func<int> secondsLeft = () => Ui.Find("_itemPrefab(Clone)/_durationTimer/_valueText").GetComponent<UnityEngine.UI.Text>().text
				.Split(':').Aggregate(0, (seconds, part) => seconds * 60 + int.Parse(part));
			var left = secondsLeft();
			PlayerLoop.Broadcast("OnApplicationPause", false);
			PlayerLoop.RunFrames(5);
			Assert.InRange(left - secondsLeft(), 0, 5);

			_game.Send("_itemPrefab(Clone)/_availableHandler", "ClickNormal");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.NpcChainGlobalMap, 300));
			PlayerLoop.RunFrames(10);
			var map = Ui.Describe();
			Assert.Contains("NpcChainGlobalMap/MillitaryBaseGlobalMap(Clone)/_enemyPlacement/_container/Cell (0, 0)/(Clone) [tap]", map);
			Assert.Contains("NpcChainGlobalMap/MillitaryBaseGlobalMap(Clone)/_enemyPlacement/_container/Cell (1, 0)/(Clone) [tap]", map);
			Assert.Contains("ScreenNpcChain(Clone)/_eventNameLabel \"Bandits\"", map);
			// The chain's squad (the player's squad) has no hero nor units yet: no start button, but the hire button and the hint.
			Assert.Contains("ScreenNpcChain(Clone)/_hintsController/_hint \"npcchain_screen_squads_not_ready_hint\"", map);
			Assert.Contains("ScreenNpcChain(Clone)/_npcButtonsController/_hireAndStart/_hireButton [button]", map);
			Assert.DoesNotContain("_hireAndStart/_startButton", map);
			Assert.Equal(0, Self().GetProperty("npcChains").GetProperty("bandits").GetProperty("state").GetInt32());
		}

		[Fact]
		public void TheChainsSecondBaseWaitsTillTheFirstIsWon()
		{
			Assert.StartsWith("clicked", Ui.Click("Cell (1, 0)/(Clone)"));
			PlayerLoop.RunFrames(10);
			Assert.Contains("NpcChainGlobalItemPopup/_cantAttackText \"npcchain_cell_popup_not_available\"", Ui.Describe());
		}

		[Fact]
		public void TheChainStartsOnceItsSquadHasAHeroAndUnitsWithItsTopAndRewards()
		{
			FillTheSquad();
			_game.Send("ScreenNpcChain(Clone)", "OnStartEventClicked");
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnYes"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("ScreenNpcChain(Clone)/_playersScoreCounterValue") != null, 300));
			// The server runs the chain (startNpcChainTournament) against the players who run it: none yet.
			var chain = Self().GetProperty("npcChains").GetProperty("bandits");
			Assert.Equal(1, chain.GetProperty("state").GetInt32());
			Assert.Equal(0, chain.GetProperty("opponents").GetArrayLength());

			_game.Send("ScreenNpcChain(Clone)", "OnOpenTopDialogClicked");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("NpcChainTopPointsDialog(Clone)/_scroller/content/_elementPrefab(Clone)/_placeValue") != null, 300));
			Assert.Contains("NpcChainTopPointsDialog(Clone)/_scroller/content/_elementPrefab(Clone)/_progressValue \"0/2\"", Ui.Describe());
			_game.Send("NpcChainTopPointsDialog(Clone)", "Close");

			_game.Send("ScreenNpcChain(Clone)", "OnRewardsInfoClicked");
			Ui.Click("NpcChainRewardDialog(Clone)/_tabsManager/TopRewardsTab/_button");
			PlayerLoop.RunFrames(10);
			Assert.Contains("NpcChainRewardDialog(Clone)/_topRewardsContent/_itemsContainer/_itemPrefab(Clone)/_resourcesContainer/_resourceRewardElementPrefab(Clone)/_value \"20\"", Ui.Describe());
			_game.Send("NpcChainRewardDialog(Clone)", "Close");
		}

		[Fact]
		public void AChainBaseWonGivesItsPointsAndTheMilestonesReward()
		{
			Assert.StartsWith("clicked", Ui.Click("Cell (0, 0)/(Clone)"));
			PlayerLoop.RunFrames(10);
			Assert.Contains("NpcChainGlobalItemPopup/_rewardValue \"10\"", Ui.Describe());
			_game.Send("NpcChainGlobalItemPopup", "OnAttackClicked");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Fight && Ui.Find(SquadButton) != null, 900));
			Assert.StartsWith("clicked", Ui.Click(SquadButton));
			Assert.StartsWith("clicked", Ui.Click("Battle/Home(Clone)", new Vector3(6, 0, 2)));
			for (var i = 0; i < 2; i++)
			{
				_game.Send("ScreenBattle(Clone)/_speedUpButton", "OnSpeedupPointerDown");
				_game.Send("ScreenBattle(Clone)/_speedUpButton", "OnSpeedupPointerUp");
			}
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("BattleEndDialog(Clone)/_titleText") != null, 3000));
			// The base's points, the first streak win and the points milestone's reward (300 wood).
			var shown = Ui.Describe();
			Assert.Contains("BattleEndDialog(Clone)/_titleText \"battle_end_title_win\"", shown);
			Assert.Contains("_battleEndDialogNpcChainCenterRewardElement(Clone)/_pointsValue \"10\"", shown);
			Assert.Contains("_battleEndDialogNpcChainRightPopupRewardElementPref(Clone)/_milestoneItem/_resourcesContainer/_resourceRewardElementPrefab(Clone)/_value \"300\"", shown);
			// The server replayed the battle: the cell completed, the points, the streak.
			var chain = Self().GetProperty("npcChains").GetProperty("bandits");
			Assert.Equal("0", chain.GetProperty("completedCells")[0].GetString());
			Assert.Equal(1, chain.GetProperty("streakCount").GetInt32());
			Assert.Equal(10, Self().GetProperty("npcChainScores").GetProperty("bandits").GetProperty("points").GetInt32());

			_game.Send("BattleEndDialog(Clone)", "OnCloseButtonClick");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.NpcChainGlobalMap && Ui.Find("ScreenNpcChain(Clone)/_playersScoreCounterValue") != null, 600));
			Assert.Contains("ScreenNpcChain(Clone)/_playersScoreCounterValue \"10\"", Ui.Describe());
		}

		[Fact]
		public void ASecondPlayersTournamentPutsItAmongThePlayersOfItsLeague()
		{
			GameSession.StartAndAcceptTerms(_game.Server.BaseUrl);
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 3000));
			PlayerLoop.RunFrames(30);

			// The tops open on the tournament: the league, the rewards of staying and of going up, both players.
			_game.Send("ScreenLocal(Clone)", "OpenTopButton");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("_ratingElementPrefab(Clone)/_placeText \"2\""), 300));
			var shown = Ui.Describe();
			Assert.Contains("TopDialog(Clone)/_tournament/_rating/_title \"TOURNAMENT_LEAGUE_BRONZE\"", shown);
			Assert.Contains("TopDialog(Clone)/_tournament/_rating/_curLeagueItem/_goldRewardText \"5\"", shown);
			Assert.Contains("TopDialog(Clone)/_tournament/_rating/_nextLeagueItem/_goldRewardText \"10\"", shown);
			Assert.Contains("_ratingElementPrefab(Clone)/_placeText \"1\"", shown);
			// The server's tournamentStart answered the players of its league: the first player (the client uses the
			// service, then the server with the client's next batch).
			Assert.True(PlayerLoop.RunUntil(() => Self("2").GetProperty("tournament").TryGetProperty("current", out _), 900));
			var opponents = Self("2").GetProperty("tournament").GetProperty("current").GetProperty("opponents");
			Assert.Equal("1", opponents[0].GetString());
		}

		[Fact]
		public void TheTopsListThePlayersTheServerHolds()
		{
			Ui.Click("TopDialog(Clone)/_tabsManager/Top/_button");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("_ratingBlock/_scroller/content/_playerFramePrefab(Clone)/_placeText \"2\""), 300));
			Assert.Contains("TopDialog(Clone)/_label \"top_world_label\"", Ui.Describe());
			_game.Send("TopDialog(Clone)", "OnTopSwitch", "true");
			Assert.Contains("_ratingBlock/_scroller/content/_playerFramePrefab(Clone)/_placeText \"2\"", Ui.Describe());
			Ui.Click("TopDialog(Clone)/_tabsManager/Clans/_button");
			PlayerLoop.RunFrames(30);
			Assert.Contains("TopDialog(Clone)/_label \"top_clans_label\"", Ui.Describe());
			Assert.DoesNotContain("ReloadAppDialog", Ui.Describe());
			_game.Send("TopDialog(Clone)", "Close");

			_game.Send("ScreenMain(Clone)", "OnRatingClicked");
			Assert.Contains("ScreenMain(Clone)/_ratingTooltip", Ui.Describe());
		}

		[Fact]
		public void TheSecondPlayersChainHasTheFirstInItsTopAndItsEndGivesTheRewardOfItsPlace()
		{
			StartTheChain();
			var wood = Wood("2");
			Assert.Equal("1", Self("2").GetProperty("npcChains").GetProperty("bandits").GetProperty("opponents")[0].GetString());
			_game.Send("ScreenNpcChain(Clone)", "OnOpenTopDialogClicked");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("_elementPrefab(Clone)/_placeValue \"2\""), 300));
			_game.Send("NpcChainTopPointsDialog(Clone)", "Close");

			// The day is over: the tester's state tools load the player's state with its chain's end passed.
			Assert.StartsWith("saved the state of ", Editor.States("save running"));
			var path = Path.Combine(Application.persistentDataPath, "StatesDev");
			var saved = File.ReadAllText(Path.Combine(path, "running.json"));
			File.WriteAllText(Path.Combine(path, "ended.json"), Regex.Replace(saved, "(\"npcChains\": \\{\\s*\"bandits\": \\{.*?\"endTime\": )\\d+", "${1}1000", RegexOptions.Singleline));
			Assert.EndsWith("the game starts again", Editor.States("load ended"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("NpcChainEndDialog(Clone)/_placeInTopValue") != null, 3000));
			var shown = Ui.Describe();
			// Second, behind the first player's won base: the second place's reward (300 wood, to the dock).
			Assert.Contains("NpcChainEndDialog(Clone)/_placeInTopValue \"2\"", shown);
			Assert.Contains("NpcChainEndDialog(Clone)/_milestoneItem/_resourcesContainer/_resourceRewardElementPrefab(Clone)/_value \"300\"", shown);
			_game.Send("NpcChainEndDialog(Clone)", "OnTakeRewardClicked");
			Assert.True(PlayerLoop.RunUntil(() => Wood("2") == wood + 300, 600));
		}

		[Fact]
		public void TheTopsRowsShowTheLevelOfThePlayersExperience()
		{
			// The tester's state tools give the player 100 experience: its next level, on the main screen and in its top row.
			Assert.StartsWith("saved the state of ", Editor.States("save novice"));
			var path = Path.Combine(Application.persistentDataPath, "StatesDev");
			var saved = File.ReadAllText(Path.Combine(path, "novice.json"));
			File.WriteAllText(Path.Combine(path, "experienced.json"), Regex.Replace(saved, "(\"player\": \\{.*?\"exp\": )\\d+", "${1}100", RegexOptions.Singleline));
			Assert.EndsWith("the game starts again", Editor.States("load experienced"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("ScreenMain(Clone)/_levelLabel \"3\""), 3000));
			PlayerLoop.RunFrames(30);

			_game.Send("ScreenLocal(Clone)", "OpenTopButton");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("_ratingElementPrefab(Clone)/_placeText \"2\""), 300));
			Assert.Contains("_tournament/_rating/_elementsContainer/_ratingElementPrefab(Clone)/_levelText \"Lvl 3\"", Ui.Describe());
		}
	}
}
