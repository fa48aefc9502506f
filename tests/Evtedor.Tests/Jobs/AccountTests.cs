using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>
	/// Sign-in and account links over two devices, the social platforms, statistics and crash reports.
	/// Each job starts on a device of its own (a blank persistent data path, the same server), so the
	/// jobs do not depend on one another.
	/// </summary>
	[Collection("start")]
	public class AccountTests : IClassFixture<GameSession>, IDisposable
	{
		private readonly GameSession _game;

		public AccountTests(GameSession game)
		{
			_game = game;
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("EVTEDOR_FB_USER_ID", null);
			Environment.SetEnvironmentVariable("EVTEDOR_GPGS_USER_ID", null);
			Environment.SetEnvironmentVariable("EVTEDOR_FB_FRIENDS", null);
			Environment.SetEnvironmentVariable("EVTEDOR_FB_USER_NAME", null);
		}

		[Fact]
		public void TheFriendsTabListsTheFacebookFriendsWhoPlay()
		{
			const string row = "TopDialog(Clone)/_ratingBlock/_scroller/content/_playerFramePrefab(Clone)";
			Environment.SetEnvironmentVariable("EVTEDOR_FB_USER_ID", "fb-bob");
			NewDevice();
			SignInWithFacebook();
			Environment.SetEnvironmentVariable("EVTEDOR_FB_USER_ID", "fb-ann");
			Environment.SetEnvironmentVariable("EVTEDOR_FB_USER_NAME", "Ann");
			Environment.SetEnvironmentVariable("EVTEDOR_FB_FRIENDS", "fb-bob,fb-nobody");
			NewDevice();
			SignInWithFacebook();
			_game.Send("OptionsDialog(Clone)", "OnClose");
			_game.Send("ScreenLocal(Clone)", "OpenTopButton");
			Assert.StartsWith("clicked", Ui.Click("TopDialog(Clone)/_tabsManager/Friends/_button"));
			PlayerLoop.RunFrames(10);

			// Ann's own row and her friend Bob's, who plays (his info from the server); the friend who does not play is left out.
			var shown = Ui.Describe();
			Assert.Contains("TopDialog(Clone)/_label \"top_friends_label\"", shown);
			Assert.Contains(row + "/_nameText \"Ann\"", shown);
			Assert.Contains(row + "/_placeText \"2\"", shown);
			Assert.DoesNotContain(row + "/_placeText \"3\"", shown);
		}

		[Fact]
		public void ASecondDeviceSignedInWithTheLinkedFacebookUserReloadsWithThatAccount()
		{
			Environment.SetEnvironmentVariable("EVTEDOR_FB_USER_ID", "fb-relink");
			var first = NewDevice();
			Assert.Contains("_facebookStatusText \"progress_linked\"", SignInWithFacebook());
			Assert.Equal("fb-relink", _game.Server.LinksOf(first)["FB"]);

			var second = NewDevice();
			Assert.Contains("ChooseProgressDialog(Clone)/_selectButtonText \"choose_progress_continue_with_facebook\"", SignInWithFacebook());
			_game.Send("ChooseProgressDialog(Clone)", "Select");
			Assert.Contains("SimpleDialog(Clone)/_commonBlock/_label \"choose_progress_select_other_warning\"", Ui.Describe());
			_game.Send("SimpleDialog(Clone)", "OnYes");

			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 3000));
			PlayerLoop.RunFrames(30);
			Assert.NotEqual(first, second);
			Assert.Equal(first, UserId(OpenOptions()));
			Assert.Contains("_facebookStatusText \"progress_linked\"", Ui.Describe());
		}

		[Fact]
		public void TheSecondDeviceKeepingItsOwnAccountLeavesTheLinkWithTheFirst()
		{
			Environment.SetEnvironmentVariable("EVTEDOR_FB_USER_ID", "fb-keep");
			var first = NewDevice();
			SignInWithFacebook();
			var second = NewDevice();
			SignInWithFacebook();

			_game.Send("ChooseProgressDialog(Clone)", "Switch");
			Assert.Contains("ChooseProgressDialog(Clone)/_selectButtonText \"choose_progress_continue_with_device\"", Ui.Describe());
			_game.Send("ChooseProgressDialog(Clone)", "Select");
			Assert.Contains("SimpleDialog(Clone)/_commonBlock/_label \"choose_progress_select_current_warning\"", Ui.Describe());
			_game.Send("SimpleDialog(Clone)", "OnYes");

			var shown = Ui.Describe();
			Assert.DoesNotContain("ChooseProgressDialog", shown);
			Assert.Equal(second, UserId(shown));
			Assert.Contains("_facebookStatusText \"progress_not_linked\"", shown);
			Assert.Equal("fb-keep", _game.Server.LinksOf(first)["FB"]);
			Assert.False(_game.Server.LinksOf(second).ContainsKey("FB"));
		}

		[Fact]
		public void AnInviteFromTheRatingsIsCancelledAndNothingIsKept()
		{
			Environment.SetEnvironmentVariable("EVTEDOR_FB_USER_ID", "fb-invite");
			NewDevice();
			SignInWithFacebook();
			_game.Send("ScreenLocal(Clone)", "OpenTopButton");
			Assert.StartsWith("clicked", Ui.Click("TopDialog(Clone)/_tabsManager/Friends/_button"));

			Assert.StartsWith("clicked", Ui.Click("TopDialog(Clone)/_inviteButtonNoFriends/_button"));
			PlayerLoop.RunFrames(10);

			var shown = Ui.Describe();
			Assert.Contains("TopDialog(Clone)/_inviteButtonNoFriends/_button", shown);
			Assert.DoesNotContain("invite_friends_failed", shown);
			Assert.False(PlayerPrefs.HasKey("invitedFriends"));
		}

		[Fact]
		public void GooglePlayGamesSignInLinksTheAccountWithAServerAuthCode()
		{
			Environment.SetEnvironmentVariable("EVTEDOR_GPGS_USER_ID", "gp-ann");
			var user = NewDevice();
			OpenOptions();
			_game.Send("OptionsDialog(Clone)", "OnSocialButton");
			PlayerLoop.RunFrames(30);

			Assert.Contains("OptionsDialog(Clone)/_socialStatusText \"progress_linked\"", Ui.Describe());
			Assert.Equal("gp-ann", _game.Server.LinksOf(user)["GP"]);
		}

		[Fact]
		public void AchievementProgressGoesToGooglePlayWhileSignedIn()
		{
			Environment.SetEnvironmentVariable("EVTEDOR_GPGS_USER_ID", "gp-ach");
			NewDevice();
			OpenOptions();
			_game.Send("OptionsDialog(Clone)", "OnSocialButton");
			PlayerLoop.RunFrames(30);
			_game.Send("OptionsDialog(Clone)", "OnClose");

			var said = new System.Collections.Generic.List<string>();
			Application.LogCallback listen = (message, stack, type) => said.Add(message);
			Application.logMessageReceived += listen;
			try
			{
				_game.Send("ScreenLocal(Clone)/_freeDailyPanel/_chestItemPrefab(Clone)", "OnClick");
				PlayerLoop.RunFrames(60);
			}
			finally
			{
				Application.logMessageReceived -= listen;
			}
			Assert.Contains(said, line => line.Contains("[Play Games Plugin] ReportProgress, id=ACHIEVEMENT_ID_BREAK_MY_BANK_I, progress=") && !line.Contains("not signed in"));
		}

		[Fact]
		public void StatisticsEventsReachDeltaDnaAndTheInternalStatisticsRoute()
		{
			var kept = _game.Server.Stats.Count;
			NewDevice();
			// A building bought in the shop, then the global map.
			_game.Send("ScreenLocal(Clone)", "OpenShopButton");
			Ui.Click("ScreenPlayerMarket(Clone)/_tabsManager/Economy/_button");
			_game.Send("ScreenPlayerMarket(Clone)/_marketElementsContent/_scrollRect/content/_itemPrefab(Clone)", "OnClick");
			Assert.StartsWith("clicked", Ui.Click("MapItemBase(Clone)"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("clicked", Ui.Click("Button_Accept/_button"));
			PlayerLoop.RunFrames(10);
			_game.Send("ScreenLocal(Clone)", "GotoFight");

			var stats = _game.Server.Stats.Skip(kept).ToList();
			foreach (var name in new[] { "videoOfferAvailible", "buildingPurchase", "locationChange" })
				Assert.Contains(stats, e => e.Contains("\"eventName\":\"" + name + "\""));
			var recorded = DeltaDNA.DDNA.Instance.Recorded.Select(e => e.Name).ToList();
			foreach (var name in new[] { "sessionFirstInit", "userRegistered", "videoOfferAvailible", "buildingPurchase", "locationChange" })
				Assert.Contains(name, recorded);
		}

		[Fact]
		public void ACrashIsLoggedAndItsLogSentAtTheNextStart()
		{
			// A tester's device set to crash before the game starts.
			var device = Directory.CreateTempSubdirectory("evtedor-crash-").FullName;
			File.WriteAllText(Path.Combine(device, "config.json"), "{\"forceCrash\": \"BeforeInit\"}");
			var crashed = RunPlayer(device, "frames 20", "click TermsDialog(Clone)/_termsToggleObject", "click TermsDialog(Clone)/_privacyToggleObject",
				"click TermsDialog(Clone)/_cookiesToggleObject", "click TermsDialog(Clone)/_proceedButton", "frames 100", "quit");
			Assert.NotEqual(0, crashed.ExitCode);

			var config = Path.Combine(device, "config.json");
			File.WriteAllText(config, File.ReadAllText(config).Replace("\"forceCrash\":\"BeforeInit\",", ""));
			var next = RunPlayer(device, "frames 120", "quit");
			Assert.Equal(0, next.ExitCode);
			Assert.Contains("Previous session crashed:\nSystem.InvalidOperationException: Forced crash", next.Log);
			Assert.Contains("[GameServer] error log kept", next.Log);
		}

		/// <summary>A start on a blank device, up to the home base; the user id it shows.</summary>
		private string NewDevice()
		{
			GameSession.StartAndAcceptTerms(_game.Server.BaseUrl);
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 3000));
			PlayerLoop.RunFrames(30);
			var user = UserId(OpenOptions());
			_game.Send("OptionsDialog(Clone)", "OnClose");
			return user;
		}

		private string OpenOptions()
		{
			_game.Send("ScreenLocal(Clone)", "OpenOptionsButton");
			return Ui.Describe();
		}

		/// <summary>The Facebook button of the options; what shows once the sign-in is through.</summary>
		private string SignInWithFacebook()
		{
			OpenOptions();
			Assert.StartsWith("clicked", Ui.Click("OptionsDialog(Clone)/_facebookButton/_button"));
			PlayerLoop.RunFrames(30);
			return Ui.Describe();
		}

		private static string UserId(string shown)
		{
			return Regex.Match(shown, "_userIdText \"(\\d+)\"").Groups[1].Value;
		}

		/// <summary>The Player on the device, given the commands; its exit code and its log.</summary>
		private static (int ExitCode, string Log) RunPlayer(string device, params string[] commands)
		{
			var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
			};
			start.Environment["UNITY_PERSISTENT_DATA_PATH"] = device;
			using (var player = Process.Start(start))
			{
				var log = player.StandardError.ReadToEndAsync();
				var output = player.StandardOutput.ReadToEndAsync();
				foreach (var command in commands)
					player.StandardInput.WriteLine(command);
				player.StandardInput.Close();
				Assert.True(player.WaitForExit(120000));
				return (player.ExitCode, log.Result + output.Result);
			}
		}
	}
}
