/*
 * Defines WrittenOrder, which runs a class's tests in declaration order. It also drives the new
 * player's options, support requests, reminders, achievements, mission end, tutorial stages, deep
 * link and language changes. The tests share one GameSession and depend on that order: the name
 * stage needs the second start, the global map stage continues from it, and the deep link and the
 * languages restart the app again. Platform and Play Games calls show up only as log lines, so
 * those tests listen to the Unity log for the length of the action. StartAgain and ChooseLanguage
 * reload the client and wait through WaitForTheHomeBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Host;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Evtedor.Tests
{
	/// <summary>Runs the tests of a class in the order they are written: the later ones start the app again.</summary>
	public class WrittenOrder : ITestCaseOrderer
	{
		public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
		{
			// Sorts by each method's metadata token, so the cases run in the order their methods
			// are declared in the class.
			return testCases.OrderBy(t => t.TestMethod.Method.ToRuntimeMethod().MetadataToken);
		}
	}

	/// <summary>
	/// Options and language, support, local reminders, the tutorial and deep links, from the home base.
	/// The first ones run in the new player's first session; the tutorial comes at its second start
	/// (the name, then the global map's stage), and the deep link and the languages each start the app once more.
	/// </summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.WrittenOrder", "Evtedor.Tests")]
	public class OptionsTutorialTests : IClassFixture<GameSession>
	{
		private readonly GameSession _game;

		public OptionsTutorialTests(GameSession game)
		{
			_game = game;
		}

		[Fact]
		public void SoundAndMusicSwitchesAreKeptForTheNextOpening()
		{
			_game.Send("ScreenLocal(Clone)", "OpenOptionsButton");
			Assert.StartsWith("clicked", Ui.Click("OptionsDialog(Clone)/_soundToggle"));
			// Clicking flips the toggle, and its change handler is then called directly.
			_game.Send("OptionsDialog(Clone)", "OnSoundChange");
			Assert.StartsWith("clicked", Ui.Click("OptionsDialog(Clone)/_musicToggle"));
			_game.Send("OptionsDialog(Clone)", "OnMusicChange");
			_game.Send("OptionsDialog(Clone)", "OnClose");
			_game.Send("ScreenLocal(Clone)", "OpenOptionsButton");
			var shown = Ui.Describe();
			Assert.Contains("StaticCanvas/OptionsDialog(Clone)/_soundToggle [toggle off]", shown);
			Assert.Contains("StaticCanvas/OptionsDialog(Clone)/_musicToggle [toggle off]", shown);
			// The setting is kept in PlayerPrefs under muteStatuses.
			Assert.NotEqual("", PlayerPrefs.GetString("muteStatuses"));
			_game.Send("OptionsDialog(Clone)", "OnClose");
		}

		[Fact]
		public void ASupportRequestFromTheOptionsIsKeptAsATicket()
		{
			OpenSupportRequest();
			// The second option, #2, is stored in the ticket's custom field as "other".
			Assert.StartsWith("clicked", Ui.Click("SupportRequestDialog(Clone)/_optionPrefab(Clone)#2"));
			Ui.Type("SupportRequestDialog(Clone)/_message", "The shop does not open");
			Assert.StartsWith("clicked", Ui.Click("SupportRequestDialog(Clone)/_send"));
			// The dialog closes once the request is sent.
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("SupportRequestDialog(Clone)") == null, 300));
			var ticket = _game.Server.TicketsJson();
			Assert.Contains("\"body\":\"The shop does not open\"", ticket);
			Assert.Contains("\"custom_fields[360001]\":\"other\"", ticket);
			_game.Send("OptionsDialog(Clone)", "OnClose");
		}

		[Fact]
		public void AnEmptySupportMessageIsNotSent()
		{
			// The tickets before the attempt, to compare with those after it.
			var tickets = _game.Server.TicketsJson();
			OpenSupportRequest();
			Assert.StartsWith("clicked", Ui.Click("SupportRequestDialog(Clone)/_send"));
			PlayerLoop.RunFrames(10);
			Assert.Contains("StaticCanvas/SupportRequestDialog(Clone)/_errorText \"support_empty_message\"", Ui.Describe());
			// No ticket was added.
			Assert.Equal(tickets, _game.Server.TicketsJson());
			Assert.StartsWith("clicked", Ui.Click("SupportRequestDialog(Clone)/_close"));
			_game.Send("OptionsDialog(Clone)", "OnClose");
		}

		[Fact]
		public void TheAppInTheBackgroundHasItsRemindersPlannedOnTheDevice()
		{
			var calls = new List<string>();
			Application.LogCallback listen = (condition, stack, type) =>
			{
				// Only platform bridge calls carry the [AndroidJava] prefix, and only those are
				// collected.
				if (condition.StartsWith("[AndroidJava]")) calls.Add(condition);
			};
			Application.logMessageReceived += listen;
			try
			{
				// The app goes into the background and comes back.
				PlayerLoop.Broadcast("OnApplicationPause", true);
				PlayerLoop.RunFrames(5);
				PlayerLoop.Broadcast("OnApplicationPause", false);
				PlayerLoop.RunFrames(5);
			}
			finally
			{
				Application.logMessageReceived -= listen;
			}
			// Single: the reminder is scheduled exactly once.
			var reminder = calls.Single(c => c.Contains("ScheduleNotification(\"RequareUserActivity1\""));
			Assert.StartsWith("[AndroidJava] com.elravan.LocalNotifications.LocalNotification.ScheduleNotification(\"RequareUserActivity1\", \"notification_requare_user_activity\", \"notification_title\"", reminder);
			// Its fifth argument, index 4 after splitting on ", ", is a delay in milliseconds.
			var delay = long.Parse(reminder.Split(", ")[4]);
			// 86 400 000 ms is 24 hours and 86 000 000 ms is about 23.9 hours, so the reminder
			// fires close to one day later.
			Assert.InRange(delay, 86_000_000L, 86_400_000L);
			// On coming back, the last call cancels all alarms.
			Assert.Equal("[AndroidJava] com.elravan.LocalNotifications.LocalNotification.CancelAllAlarms()", calls.Last());
		}

		[Fact]
		public void TheGooglePlayAchievementsShowFromTheOptionsOnceSignedIn()
		{
			var shown = new List<string>();
			Application.LogCallback listen = (condition, stack, type) =>
			{
				if (condition.StartsWith("[Play Games] achievements")) shown.Add(condition);
			};
			Application.logMessageReceived += listen;
			// The environment variable gives the Play Games sign-in the user gp-options; it is
			// cleared in finally.
			Environment.SetEnvironmentVariable("EVTEDOR_GPGS_USER_ID", "gp-options");
			try
			{
				_game.Send("ScreenLocal(Clone)", "OpenOptionsButton");
				_game.Send("OptionsDialog(Clone)", "OnSocialButton");
				// The first press signs in, after which the button reads already_connected_label.
				Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("_socialButton \"already_connected_label\""), 300));
				// A second press, once signed in, shows the achievements.
				_game.Send("OptionsDialog(Clone)", "OnSocialButton");
				PlayerLoop.RunFrames(5);
			}
			finally
			{
				Environment.SetEnvironmentVariable("EVTEDOR_GPGS_USER_ID", null);
				Application.logMessageReceived -= listen;
			}
			// Exactly one achievements line appears, for gp-options, with none reported.
			Assert.Equal("[Play Games] achievements of gp-options: none reported", Assert.Single(shown));
			_game.Send("OptionsDialog(Clone)", "OnClose");
		}

		[Fact]
		public void TheEndDialogOfADoneMissionHasItsNpcSpeakTillTapped()
		{
			const string mission = "ScreenMain(Clone)/_taskList/_missions/_container/_elementPrefab(Clone)";
			_game.Send("ScreenMain(Clone)", "OnTasksButtonClick");
			_game.Send(mission, "ToggleHandler", "true");
			_game.Send(mission, "ToggleHandler", "false");
			_game.Send("ScreenLocal(Clone)/_freeDailyPanel/_chestItemPrefab(Clone)", "OnClick");
			// Waits until the mission's reward count is gone.
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find(mission + "/_reward/_resourceRewardCount") == null, 300));
			// Two clicks dismiss the reward effect of the chest.
			_game.Send("UiEffectModal(Clone)", "OnClick");
			_game.Send("UiEffectModal(Clone)", "OnClick");
			_game.Send(mission, "TakeReward");
			// Taking the reward makes the NPC speak the mission's end speech.
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("_speechBubblePrefab(Clone)/_text \"first_mission_end_speech\""), 300));
			Assert.StartsWith("called", _game.Send("NpcDialog-Several", "OnClick"));
			PlayerLoop.RunFrames(5);
			// The NPC dialog stays until tapped, and one tap removes it.
			Assert.Null(Ui.Find("NpcDialog-Several"));
		}

		[Fact]
		public void TheSecondStartShowsTheNameTutorialThatTheNameEnds()
		{
			// At the second start the name tutorial appears, and a tap moves it on to the name
			// dialog.
			StartAgain();
			Assert.Contains("TutorialDialog(Clone)/_shortMessageText \"tutorial_enter_name_hello\"", Ui.Describe());
			Ui.Tap();
			PlayerLoop.RunFrames(10);
			Assert.Contains("StaticCanvas/NameDialog(Clone)/_nameField [input] \"\"", Ui.Describe());
			Ui.Type("NameDialog(Clone)/_nameField", "Rex");
			// OnChanged and then OnDoneClicked are sent after typing, so the dialog takes the
			// name.
			_game.Send("NameDialog(Clone)", "OnChanged");
			_game.Send("NameDialog(Clone)", "OnDoneClicked");
			var shown = Ui.Describe();
			Assert.Contains("StaticCanvas/ScreenMain(Clone)/_nameText \"Rex\"", shown);
			Assert.DoesNotContain("NameDialog(Clone)", shown);
			// The server records the stage enterName0 as done and the name Rex.
			Assert.True(PlayerLoop.RunUntil(() => _game.Server.StateJson().Contains("\"tutorialStagesDone\":{\"enterName0\":true}"), 900));
			Assert.Contains("\"name\":\"Rex\"", _game.Server.StateJson());
		}

		[Fact]
		public void TheNextStageHasTheNpcShowTheGlobalMapButtonAndEndsWhenTheCellIsOpened()
		{
			// Continues from the previous test's start: the NPC introduces the global map button.
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("_speechBubblePrefab(Clone)/_text \"tutorial_open_global_map_hello\""), 300));
			var button = Ui.Find("ScreenLocal(Clone)/GlobalMapButton").GetComponent<Evtedor.Tutorial.SpecialButton>();
			// During the stage the button is interactable, glows and is pointed at by an arrow,
			// while the task counter is hidden.
			Assert.True(button.IsInteractable());
			Assert.Equal("TutorialButtonGlow", button.image.material.name);
			Assert.NotNull(Ui.Find("TopCanvas/TutorialArrow(Clone)"));
			Assert.DoesNotContain("_taskList/_counter/_couterText", Ui.Describe());
			Assert.StartsWith("clicked", Ui.Click("ScreenLocal(Clone)/GlobalMapButton"));
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains("_speechBubblePrefab(Clone)/_text \"tutorial_open_global_map_cell\""), 300));
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/Cells/1x0"));
			_game.Send("_cellPopupPrefab(Clone)", "OnClicked");
			// Opening cell 1x0 completes openGlobalMap0 on the server; afterwards the counter
			// shows again and the tutorial's texts are gone.
			Assert.True(PlayerLoop.RunUntil(() => _game.Server.StateJson().Contains("\"openGlobalMap0\":true"), 900));
			var shown = Ui.Describe();
			Assert.Contains("StaticCanvas/ScreenMain(Clone)/_taskList/_counter/_couterText", shown);
			Assert.DoesNotContain("tutorial_open_global_map", shown);
		}

		[Fact]
		public void AFacebookAppLinkOpensTheMessageOfItsCampaign()
		{
			// The app link is set only around StartAgain and cleared in finally, so only that
			// start reads it.
			Environment.SetEnvironmentVariable("EVTEDOR_FB_APP_LINK", "https://evtedor.example/open?dlcampaign=welcome");
			try
			{
				StartAgain();
			}
			finally
			{
				Environment.SetEnvironmentVariable("EVTEDOR_FB_APP_LINK", null);
			}
			// The campaign's message opens in the inbox.
			Assert.Contains("StaticCanvas/InboxWindow(Clone)/_bodyContainer/InboxMessageView(Clone)/InboxTopView(Clone)/_bodyText \"\\nYour base is waiting for you.\"", Ui.Describe());
			// The server counts one opening of the campaign welcome.
			Assert.True(PlayerLoop.RunUntil(() => _game.Server.StateJson().Contains("\"deepLinkCampaignCount\":{\"welcome\":1}"), 900));
			// The client keeps the link for the process; the starts of later tests are not opened from it.
			LinkedSession.ForgetLinks();
		}

		[Fact]
		public void ArabicChosenInTheOptionsComesBackWithItsStringsRightToLeft()
		{
			// Chooses the second language item, and the app reloads.
			ChooseLanguage(2);
			_game.Send("ScreenLocal(Clone)", "OpenOptionsButton");
			var shown = Ui.Describe();
			// Compares the exact strings the labels hold after the right-to-left handling.
			Assert.Contains("StaticCanvas/OptionsDialog(Clone)/_facebookStatusText \"ﻂﺒﺗﺮﻣ ﺮﻴﻏ\"", shown);
			Assert.Contains("StaticCanvas/OptionsDialog(Clone)/_curLanguageText \"ﺔﻴﺑﺮﻌﻟﺍ\"", shown);
		}

		[Fact]
		public void ALanguageWithoutItsStringsFileFallsBackToTheEnglishOnes()
		{
			// The third item, Deutsch, has no strings file of its own.
			ChooseLanguage(3);
			_game.Send("ScreenLocal(Clone)", "OpenOptionsButton");
			Assert.Contains("StaticCanvas/OptionsDialog(Clone)/_curLanguageText \"Deutsch\"", Ui.Describe());
			_game.Send("OptionsDialog(Clone)", "OnLanguageButton");
			_game.Send("_languageItemPrefab(Clone)#1", "OnLanguageButton");
			// Picking the first item asks for confirmation, and the dialog's Cancel comes in
			// English.
			Assert.Contains("StaticCanvas/SimpleDialog(Clone)/_commonBlock/_noButton [button] \"Cancel\"", Ui.Describe());
			// Declined, the language stays as it was.
			_game.Send("SimpleDialog(Clone)", "OnNo");
		}

		private void OpenSupportRequest()
		{
			_game.Send("ScreenLocal(Clone)", "OpenOptionsButton");
			// SendLogs opens the support request dialog; the wait is for its options to be built.
			_game.Send("OptionsDialog(Clone)", "SendLogs");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("SupportRequestDialog(Clone)/_optionPrefab(Clone)") != null, 300));
		}

		/// <summary>The language item (n-th of the list) chosen in the options and the reload confirmed.</summary>
		private void ChooseLanguage(int item)
		{
			_game.Send("ScreenLocal(Clone)", "OpenOptionsButton");
			_game.Send("OptionsDialog(Clone)", "OnLanguageButton");
			// The item is addressed by index with #, since the list's clones share one name.
			_game.Send("_languageItemPrefab(Clone)#" + item, "OnLanguageButton");
			// Confirming reloads the app in the chosen language.
			_game.Send("SimpleDialog(Clone)", "OnYes");
			WaitForTheHomeBase();
		}

		/// <summary>The app closed and opened again on the same device: the client's own reload.</summary>
		private static void StartAgain()
		{
			// The reason text is passed to the client's reload.
			GameStateManager.ReloadApp("the app was closed and opened again");
			WaitForTheHomeBase();
		}

		private static void WaitForTheHomeBase()
		{
			// Waiting to leave Location first keeps the wait for Location from passing on the
			// state from before the reload starts.
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState != GameState.Location, 300));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 3000));
			// Thirty frames let the home base settle before the next step.
			PlayerLoop.RunFrames(30);
		}
	}
}
