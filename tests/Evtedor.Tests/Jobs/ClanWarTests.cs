using System.Text.Json;
using Player;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>
	/// The clan war, from the home base: the player's clan (Wolves) searches an enemy and finds the clan of another
	/// player (Hawks, over the server's routes), the war's stages pass by the clanWar definitions, attacks are refused
	/// when the rules refuse them. The tests run in the order written: each goes on from the war the one before left.
	/// </summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.InOrderWritten", "Evtedor.Tests")]
	public class ClanWarTests : IClassFixture<ClanWarTests.Session>
	{
		/// <summary>The start, and the leader of the enemy clan.</summary>
		public class Session : GameSession
		{
			public OtherPlayer Hawk;
		}

		private readonly Session _game;

		public ClanWarTests(Session game)
		{
			_game = game;
		}

		/// <summary>The player's clan on the server.</summary>
		private JsonElement Clan
		{
			get { return JsonDocument.Parse(_game.Server.ClanJson("clan1")).RootElement; }
		}

		private static bool Shows(string text)
		{
			return Ui.Describe().Contains(text);
		}

		[Fact]
		public void MatchmakingFindsTheWarAgainstAnotherClan()
		{
			Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenClanButton"));
			Assert.StartsWith("clicked", Ui.Click("ClanDialog(Clone)/_tabsManager/Alliance/_button"));
			PlayerLoop.RunFrames(5);
			Ui.Type("_editClanPrefab(Clone)/_nameField/_field", "Wolves");
			Assert.StartsWith("called", _game.Send("_editClanPrefab(Clone)", "OnUpdateClicked"));
			Assert.True(PlayerLoop.RunUntil(() => Shows("ClanInfoDialog(Clone)/_title \"WOLVES\""), 300));
			_game.Send("ClanInfoDialog(Clone)", "Close");
			_game.Hawk = new OtherPlayer(_game.Server.BaseUrl);
			Assert.Contains("\"name\":\"Hawks\"", _game.Hawk.Execute("createClan", "[\"Hawks\",\"\",false,0,0,0,false]"));
			Assert.Contains("findingEnemy", _game.Hawk.Execute("startClanMatchmaking"));

			Assert.StartsWith("called", _game.Send("ScreenMain(Clone)", "OnClanWarPressed"));
			Assert.NotNull(Ui.Find("SimpleDialog(Clone)"));
			Assert.StartsWith("called", _game.Send("SimpleDialog(Clone)", "OnYes"));
			Assert.True(PlayerLoop.RunUntil(() => Clan.TryGetProperty("war", out _), 600));
			Assert.Equal("clan2", Clan.GetProperty("war").GetProperty("enemyClanId").GetString());
			Assert.True(PlayerLoop.RunUntil(() => Shows("ScreenMain(Clone)/_clanWar/_countdown/_text"), 300));
		}
	}
}
