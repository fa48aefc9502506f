/*
 * Checks the airport's contract screen against the server's state. It covers a contract that is
 * started, runs its time and has its reward claimed, and a second contract that the player cannot
 * pay. The tests share one GameSession and run by name, A_ before B_, so B sees the product that
 * A's payment left. TapAirport opens the screen, and Self reads the server's state afresh on each
 * call.
 */
using System.Text.Json;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>Contracts at the airport: taken, run for their time, their reward claimed; one the player cannot pay.</summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.ByNameOrderer", "Evtedor.Tests")]
	public class ContractsTests : IClassFixture<GameSession>
	{
		/// <summary>
		/// Path of the first contract item; the description lists each item's children under it.
		/// </summary>
		private const string Item = "ScreenContracts(Clone)/_contractsContainer/_contractItemPrefab(Clone)";
		private readonly GameSession _game;

		public ContractsTests(GameSession game)
		{
			_game = game;
		}

		private JsonElement Self()
		{
			return JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("self");
		}

		private void TapAirport()
		{
			Assert.StartsWith("clicked", Ui.Click("Location/airport-6"));
			// Ten frames let the screen open before it is read.
			PlayerLoop.RunFrames(10);
		}

		[Fact]
		public void A_ContractTakenAtTheAirportRunsItsTimeAndItsRewardIsClaimed()
		{
			TapAirport();
			Assert.Contains(Item + "/_costObject/_value \"20\"", Ui.Describe());
			Assert.StartsWith("called", _game.Send(Item, "OnStartClicked"));
			Assert.Null(Ui.Find("ScreenContracts(Clone)"));
			// Starting takes the cost of 20 at once: the screen closes and the product reads 30.
			Assert.Contains("ScreenMain(Clone)/_product/_valueText \"30\"", Ui.Describe());
			// Tapped before its time, the airport lists the contract running, with no reward to collect.
			TapAirport();
			var shown = Ui.Describe();
			Assert.Contains(Item + "/_stateText \"Processing\"", shown);
			Assert.DoesNotContain("_collectRewardButton", shown);
			_game.Send("ScreenContracts(Clone)", "Close");
			// The progress bar over the airport goes away when the contract's time is over.
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("MapItemUI_airport-6/_progressBarPrefab(Clone)") == null, 300));
			TapAirport();
			// Tapped after its time, the airport shows the reward as a medal card within a limit
			// of 150.
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("FolderMedal(Clone)/_containers0/BoostHeroCard(Clone)/_name \"MEDAL_NAME\""), 150));
			Assert.DoesNotContain("ScreenMain(Clone)/_wood/_valueText \"1 500\"", Ui.Describe());
			// Two clicks dismiss the reward effect.
			_game.Send("UiEffectModal(Clone)", "OnClick");
			_game.Send("UiEffectModal(Clone)", "OnClick");
			// Once the reward is claimed, the server marks slot 0 Empty and the wood is above 1
			// 500.
			Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("airport").GetProperty("contractSlots").GetProperty("0").GetProperty("state").GetProperty("stateId").GetString() == "Empty", 600));
			Assert.True(Self().GetProperty("player").GetProperty("resources").GetProperty("wood").GetInt32() > 1500);
		}

		[Fact]
		public void B_ContractThePlayerCannotPayShowsTheShortfall()
		{
			TapAirport();
			Assert.Contains(Item + "/_nameText \"long\"", Ui.Describe());
			_game.Send(Item, "OnStartClicked");
			var shown = Ui.Describe();
			Assert.Contains("SimpleDialog(Clone)/_title \"REAL_USAGE_DIALOG_LABEL\"", shown);
			// The dialog lists 170 for the resource the player lacks. The item stays Ready and the
			// product stays at 30, so nothing was paid.
			Assert.Contains("SimpleDialog(Clone)/_resourcesBlock/_resourcesContainer/_rectTransform/_elementPrefab(Clone)/_valueText \"170\"", shown);
			Assert.Contains(Item + "/_stateText \"Ready\"", shown);
			Assert.Contains("ScreenMain(Clone)/_product/_valueText \"30\"", shown);
		}
	}
}
