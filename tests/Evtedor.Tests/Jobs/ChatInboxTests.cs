/*
 * Drives the running client through its chat, inbox, personal-message and informer screens, and
 * checks both the UI description and the server's state. Each step goes through Ui, _game.Send or
 * PlayerLoop. Each wait is a PlayerLoop.RunUntil poll with a limit, asserted true so that a
 * timeout fails the test. Support messages and the second chat player are created by posting form
 * data to the server's routes through Post, which parses every answer as JSON. One GameSession is
 * shared by the class and its tests run in declared order, so each test builds on the wood, chat
 * and inbox the earlier ones left.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using Evtedor.Chat;
using Evtedor.Gui.Controllers.Chat;
using UnityEngine.Host;
using Xunit;

namespace Evtedor.Tests
{
	/// <summary>The chat (country and clan channels, the block list), the inbox and personal messages, from
	/// the home base; what the game's support sends comes through the server stand-in's support routes; then
	/// the informers' intel after a new player's won battle. They run in the order written: the new player comes last.</summary>
	[Collection("start")]
	[TestCaseOrderer("Evtedor.Tests.WrittenOrder", "Evtedor.Tests")]
	public class ChatInboxTests : IClassFixture<GameSession>
	{
		/// <summary>
		/// Name of the chat window's clone; every UI path in the chat tests starts with it.
		/// </summary>
		private const string Window = "ChatWindow(Clone)";
		/// <summary>
		/// Shared by every test of the class through the class fixture, so all of them drive the
		/// same client and server.
		/// </summary>
		private readonly GameSession _game;

		public ChatInboxTests(GameSession game)
		{
			_game = game;
		}

		/// <summary>The chat panel of the home screen, then the chat window, as its buttons open them.</summary>
		private void OpenChatWindow()
		{
			// Returns early when the window is already open, so tests can call it in any order and
			// a second call neither reopens nor fails.
			if (Ui.Find(Window) != null)
				return;
			// The home screen's chat panel is opened only when it is absent; the panel's
			// OnOpenChat then opens the window.
			if (Ui.Find("_chatPanelPrefab(Clone)") == null)
				Assert.StartsWith("called", _game.Send("ScreenLocal(Clone)", "OpenChatPanel"));
			Assert.StartsWith("called", _game.Send("_chatPanelPrefab(Clone)", "OnOpenChat"));
			// The send button's line in the description marks the window as built; if it does not
			// appear within the limit, the assertion fails.
			Assert.True(PlayerLoop.RunUntil(() => Ui.Describe().Contains(Window + "/_sendButton [button]"), 300));
		}

		private static int MessagesShown(string text)
		{
			// Counts description lines of message views whose text equals the given text exactly,
			// since the text is quoted. A result of 1 means the message is shown once and not
			// duplicated, and a longer message starting with the same words does not count.
			return Ui.Describe().Split('\n').Count(l => l.Contains("ChatMessageView(Clone)/_text \"" + text + "\""));
		}

		[Fact]
		public void AMessageSentShowsInTheCountryChannel()
		{
			OpenChatWindow();
			Ui.Type(Window + "/_sendMessageText", "Hello everyone");
			Assert.StartsWith("called", _game.Send(Window, "OnSend"));
			// Waits for exactly one matching view: the sent message comes back into the country
			// channel once.
			Assert.True(PlayerLoop.RunUntil(() => MessagesShown("Hello everyone") == 1, 300));
			Assert.Contains(Window + "/_title \"CHAT_TITLE_COUNTRY\"", Ui.Describe());
		}

		[Fact]
		public void TheClanChannelIsLockedWithoutAClanAndTheCountryChannelComesBack()
		{
			OpenChatWindow();
			// Switching to the clan tab without a clan changes the title, shows the lock panel's
			// reason and disables sending. The five frames let the tab change lay out before the
			// description is read.
			Assert.StartsWith("clicked", Ui.Click(Window + "/_tabsManager/_clanTab/_button"));
			PlayerLoop.RunFrames(5);
			var clan = Ui.Describe();
			Assert.Contains(Window + "/_title \"chat_title_clan\"", clan);
			Assert.Contains(Window + "/_lockPanel/_messageText \"chat_join_the_alliance_tooltip\"", clan);
			Assert.Contains(Window + "/_sendButton [button, disabled]", clan);
			Assert.StartsWith("clicked", Ui.Click(Window + "/_tabsManager/_countryTab/_button"));
			PlayerLoop.RunFrames(5);
			Assert.Contains(Window + "/_title \"CHAT_TITLE_COUNTRY\"", Ui.Describe());
			// Back on the country tab, no _lockPanel line is left anywhere in the description.
			Assert.DoesNotContain("_lockPanel", Ui.Describe());
		}

		[Fact]
		public void AnEmptyMessageIsNotSent()
		{
			OpenChatWindow();
			// Counts every message view, whatever its text, so any new message would change the
			// total.
			var before = Ui.Describe().Split('\n').Count(l => l.Contains("ChatMessageView(Clone)/_text"));
			// Three spaces: the text is whitespace only.
			Ui.Type(Window + "/_sendMessageText", "   ");
			Assert.StartsWith("called", _game.Send(Window, "OnSend"));
			PlayerLoop.RunFrames(30);
			// Thirty frames give a sent message time to come back, yet the total must stay the
			// same.
			Assert.Equal(before, Ui.Describe().Split('\n').Count(l => l.Contains("ChatMessageView(Clone)/_text")));
			// The input still holds the three spaces: nothing was taken from it.
			Assert.Contains(Window + "/_sendMessageText [input] \"   \"", Ui.Describe());
		}

		[Fact]
		public void ABlockedPlayersMessagesAreHiddenAndTheyAreOnTheBlockList()
		{
			OpenChatWindow();
			// A second registered player connects to the chat on its own, so its message reaches
			// this client like any other player's.
			var other = SecondPlayerInTheChat();
			Assert.True(other.Send("Hi from the second player", ChatChannel.Country));
			Assert.True(PlayerLoop.RunUntil(() => MessagesShown("Hi from the second player") == 1, 300));
			// The block button of that message (other messages' views stand at the same path).
			PlayerLoop.SceneObjects().Where(g => g.name == "ChatMessageView(Clone)" && Ui.IsShown(g)).Select(g => g.GetComponent<ChatMessageView>())
				.First(v => v.Data != null && v.Data.Text == "Hi from the second player").OnBlockClicked();
			PlayerLoop.RunFrames(5);
			// After blocking, no view of that player's message is shown.
			Assert.Equal(0, MessagesShown("Hi from the second player"));
			Assert.StartsWith("clicked", Ui.Click(Window + "/_tabsManager/_blockedTab/_button"));
			PlayerLoop.RunFrames(5);
			// The blocked tab lists a blocked-user view with its tooltip button.
			Assert.Contains(Window + "/_blockedUsersContent/_scrollRect/content/ChatBlockedUserView(Clone)/_tooltip [button]", Ui.Describe());
			// Returns to the country tab so the window is left on it; the second player then
			// leaves the chat.
			Assert.StartsWith("clicked", Ui.Click(Window + "/_tabsManager/_countryTab/_button"));
			other.Disconnect();
		}

		private const string Inbox = "InboxWindow(Clone)";
		/// <summary>
		/// The user id of this device's player on the server; the support routes address messages
		/// to it.
		/// </summary>
		private const string Player = "1";

		/// <summary>Support sends the player an inbox message; it comes with the next server answer.</summary>
		private void SupportSendsInbox(params (string, string)[] fields)
		{
			// Unread counter text before the post, or null when the counter is not shown; a change
			// in it is the sign that the message arrived.
			var unread = Ui.Find("_taskList/_inboxCounter/_couterText")?.GetComponent<UnityEngine.UI.Text>().text;
			// The userId is appended here, so callers pass only the message's own fields. An
			// answer carrying an id means the server stored the message.
			Assert.True(Post("support/inbox", fields.Append(("userId", Player)).ToArray()).TryGetProperty("id", out _));
			// Waits until the counter shows text different from before, for example null to "1" or
			// "1" to "2". A counter that disappears does not count, because the pattern needs a
			// string.
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("_taskList/_inboxCounter/_couterText")?.GetComponent<UnityEngine.UI.Text>().text is string now && now != unread, 600));
		}

		[Fact]
		public void AnInboxMessageShowsAndItsAttachmentIsTaken()
		{
			// A chest message whose reward is a JSON string granting 500 wood.
			SupportSendsInbox(("title", "Welcome gift"), ("text", "Some wood for your base"), ("type", "chest"), ("reward", "{\"resources\":{\"wood\":500}}"));
			Assert.StartsWith("called", _game.Send("_taskList", "OnInbox"));
			var inbox = Ui.Describe();
			// The list shows the title upper-cased.
			Assert.Contains(Inbox + "/_list/_inboxListItemPrefab(Clone)/_title \"WELCOME GIFT\"", inbox);
			// The body is shown after a leading newline.
			Assert.Contains("InboxCollectSlotView(Clone)/InboxTopView(Clone)/_bodyText \"\\nSome wood for your base\"", inbox);
			// Wood before collecting: 1 500.
			Assert.Contains("ScreenMain(Clone)/_wood/_valueText \"1 500\"", inbox);
			Assert.StartsWith("clicked", Ui.Click("InboxCollectSlotView(Clone)/_collectButton"));
			PlayerLoop.RunFrames(10);
			// 1 500 plus the attached 500 gives 2 000, and collecting also closes the inbox
			// window.
			Assert.Contains("ScreenMain(Clone)/_wood/_valueText \"2 000\"", Ui.Describe());
			Assert.Null(Ui.Find(Inbox));
		}

		[Fact]
		public void AnInboxMessageIsDeletedWhenItsTimeIsOver()
		{
			// The message carries a duration, and the test waits for its title to leave the
			// description without doing anything itself.
			SupportSendsInbox(("title", "Short notice"), ("text", "Gone soon"), ("duration", "3000"));
			Assert.StartsWith("called", _game.Send("_taskList", "OnInbox"));
			Assert.Contains("_inboxListItemPrefab(Clone)/_title \"SHORT NOTICE\"", Ui.Describe());
			Assert.True(PlayerLoop.RunUntil(() => !Ui.Describe().Contains("\"SHORT NOTICE\""), 300));
			// The window may still be open with an empty list; it is closed so the next test
			// starts from the home base.
			if (Ui.Find(Inbox) != null)
				Ui.Find(Inbox).GetComponent<Evtedor.Gui.Controllers.Inbox.InboxWindow>().Close();
		}

		[Fact]
		public void AfterARestartAMessageForThePlayerComesOnce()
		{
			// The app closed and opened again: the last session's chat is closed, so support's message comes once.
			var said = new System.Collections.Concurrent.ConcurrentQueue<string>();
			// Every log message of the client is collected; the listener is removed in finally so
			// it never outlives the test.
			UnityEngine.Application.LogCallback listen = (message, stack, type) => said.Enqueue(message);
			UnityEngine.Application.logMessageReceived += listen;
			try
			{
				Assert.Equal("the app starts again", global::Player.StartScene.Restart());
				// The restart is over once the client is at the home base and has logged an
				// authComplete.
				Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location && said.Any(l => l.Contains("authComplete")), 3000));
				// Lines from the start are dropped, so only what the support message brings is
				// counted.
				said.Clear();
				SupportSendsInbox(("title", "After a restart"), ("text", "Once"));
				PlayerLoop.RunFrames(30);
			}
			finally
			{
				UnityEngine.Application.logMessageReceived -= listen;
			}
			// Exactly one logged line may carry "system":true; two such lines fail the test.
			Assert.Single(said, l => l.Contains("\"system\":true"));
		}

		[Fact]
		public void APersonalMessageShowsAtTheNextStartAndIsDeletedOnceRead()
		{
			// The personal message is stored on the server for player 1 and appears only at a
			// start, hence the reload.
			Assert.True(Post("support/message", ("userId", Player), ("text", "Welcome to the server stand-in")).TryGetProperty("id", out _));
			GameStateManager.ReloadApp("restart");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("PersonalNotificationView(Clone)/_close") != null, 600));
			Assert.Contains("PersonalNotificationView(Clone)/_text \"Welcome to the server stand-in\"", Ui.Describe());
			Assert.StartsWith("clicked", Ui.Click("PersonalNotificationView(Clone)/_close"));
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 3000));
			// Once the message is read, the server holds no personal messages for the player and
			// answers with an empty JSON object.
			Assert.Equal("{}", _game.Server.PersonalMessagesJson(Player));
		}

		[Fact]
		public void AWonBattleBringsAnInformerAndItsIntelOpens()
		{
			// A new player on a device of its own. The informers event is on from the headquarters' first
			// level: the upgrade, sped up.
			GameSession.StartAndAcceptTerms(_game.Server.BaseUrl, null, _game.Server.ChatHost, _game.Server.ChatPort);
			// The new device's client reaches its own home base.
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 3000));
			PlayerLoop.RunFrames(30);
			_game.UpgradeHeadquarters();
			// Waits on the server's state rather than the UI until the headquarters level reaches
			// 1.
			Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("levels").GetProperty("headquarters").GetInt32() == 1, 300));
			_game.Send("ScreenLocal(Clone)", "GotoFight");
			_game.Send("ScreenGlobal(Clone)/_trainSquadsMenu", "OnStrengthenSquads");
			_game.Send("StrengthenSquadsDialog(Clone)", "OnHireButtonClicked");
			// Squad "4" is ready when it has units and no trainingCount property is left, that is,
			// once the hiring has finished.
			Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("squads").GetProperty("4").GetProperty("units") is var units
				&& units.GetProperty("count").GetInt32() > 0 && !units.TryGetProperty("trainingCount", out _), 900));
			// Opens cell 1x0 on the global map, then the zone and its battle.
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/Cells/1x0"));
			PlayerLoop.RunFrames(5);
			_game.Send("_cellPopupPrefab(Clone)", "OnClicked");
			PlayerLoop.RunFrames(20);
			Assert.StartsWith("clicked", Ui.Click("GlobalMap/zone1"));
			PlayerLoop.RunFrames(10);
			Assert.StartsWith("clicked", Ui.Click("GlobalItemPopup/StartBattle"));
			GameSession.WinTheBattle();
			// The won battle drew the first informer, which started the event (on the server too).
			Assert.Contains("_rewardImagePrefab(Clone)/_description \"informer_desc\"", Ui.Describe());
			Assert.True(PlayerLoop.RunUntil(() => Self().TryGetProperty("heroBoostConsumables", out var consumables)
				&& consumables.TryGetProperty("informer", out var informers) && informers.GetInt32() == 1, 600));

			// Back on the map the intel shows once, and the home screen's indicator opens it again.
			_game.Send("BattleEndDialog(Clone)", "OnCloseButtonClick");
			Assert.True(PlayerLoop.RunUntil(() => Ui.Find("InformersDialog(Clone)/_informersCount") != null, 600));
			// The intel dialog opens by itself on the static canvas with the count "1/2".
			Assert.Contains("StaticCanvas/InformersDialog(Clone)/_informersCount \"1/2\"", Ui.Describe());
			Assert.StartsWith("clicked", Ui.Click("InformersDialog(Clone)/_closeButton"));
			PlayerLoop.RunFrames(10);
			Assert.Null(Ui.Find("InformersDialog(Clone)"));
			// Once closed, the dialog leaves the same count on the home screen's indicator, whose
			// button reopens it.
			Assert.Contains("StaticCanvas/ScreenMain(Clone)/_inboxInformers/_informersCount \"1/2\"", Ui.Describe());
			Assert.StartsWith("clicked", Ui.Click("ScreenMain(Clone)/_inboxInformers/_button"));
			PlayerLoop.RunFrames(10);
			Assert.Contains("StaticCanvas/InformersDialog(Clone)/_informersDescription \"informers_descr\"", Ui.Describe());
			// Opening it sets eventFirstShown in the server's state.
			Assert.True(PlayerLoop.RunUntil(() => Self().GetProperty("informers").GetProperty("eventFirstShown").GetBoolean(), 300));
			Ui.Click("InformersDialog(Clone)/_closeButton");
			// Returns to the home base, so the session ends in the Location state.
			_game.Send("ScreenGlobal(Clone)", "GotoHome");
			Assert.True(PlayerLoop.RunUntil(() => GameStateManager.GameState == GameState.Location, 900));
		}

		private JsonElement Self()
		{
			// Parses the whole server state on each call, so every read is a fresh snapshot; self
			// is the object the tests read player data from.
			return JsonDocument.Parse(_game.Server.StateJson()).RootElement.GetProperty("self");
		}

		/// <summary>Another device's player (registered and signed in through the server's routes), in the
		/// chat through the client's own chat room, as the chat tester connects.</summary>
		private ChatRoom SecondPlayerInTheChat()
		{
			var register = Post("register", ("key", "second-device"), ("deviceId", "second-device"));
			var userId = register.GetProperty("userId").GetString();
			var init = Post("init", ("userId", userId), ("authKey", register.GetProperty("authKey").GetString()), ("withState", "true"));
			var room = new ChatRoom();
			// The session id from init authorises the room for the user just registered.
			room.Connect(_game.Server.ChatHost, _game.Server.ChatPort, "second", init.GetProperty("sessionId").GetString(), null, userId, null, null);
			Assert.True(PlayerLoop.RunUntil(() =>
			{
				// The room is not part of the scene, so the test pumps its Update itself until the
				// room is authorised.
				room.Update();
				return room.IsAuthorized;
			}, 300));
			return room;
		}

		private JsonElement Post(string route, params (string, string)[] fields)
		{
			using (var http = new HttpClient())
			{
				// Blocks on Result: the test thread waits for the server's answer, and the fields
				// go out form-encoded.
				var answer = http.PostAsync(_game.Server.BaseUrl + route,
					new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2)))).Result;
				// The answer must be JSON, since JsonDocument.Parse throws on anything else and so
				// fails the test.
				return JsonDocument.Parse(answer.Content.ReadAsStringAsync().Result).RootElement;
			}
		}
	}
}
