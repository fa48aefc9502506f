/*
 * Shows country or clan chat messages through a recycling carousel, with a blocked-users pane, and
 * sends the player's messages to the channel of the selected tab. Init subscribes to chat, clan
 * and social-login events, and OnDispose removes those subscriptions. OnCreate hands the _messages
 * list to the carousel, and later steps edit that same list in place. Selecting a tab calls
 * FillMessages, which reloads _messages and subscribes ChatOnMessageRecieved so new messages are
 * appended. Auth changes go through UpdateAuthStatus, which delays the throbber with a timer while
 * the chat is unauthorized.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.SharedLogic;
using Elravan.Social;
using Evtedor.Chat;
using Evtedor.Clan;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Locales;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Social.SocialButtonClickHandlers;
using Evtedor.Statistic.Events;
using Evtedor.Tutorial;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using Evtedor.Extension;
using UnityEngine;
using UnityEngine.UI;
using Locale = Elravan.Locale;

namespace Evtedor.Gui.Controllers.Chat {
	[Resource( "Gui/Chat/ChatWindow" )]
	public class ChatWindow : GuiController {
		#region Constants and Statics

		#endregion

		#region Public Variables

		#endregion

		#region Inspector Variables

		/// <summary>
		/// The two panes that ShowContent switches between through _contentGroup.
		/// </summary>
		[Header( "Content" )]
		[SerializeField]
		private GameObject _chatsContent;
		[SerializeField]
		private GameObject _blockedUsersContent;

		/// <summary>
		/// Every tab is cast to ChatTab wherever a channel is read, so a tab of any other type
		/// makes those reads throw.
		/// </summary>
		[SerializeField]
		private DialogTabsManager _tabsManager;

		//Header
		[SerializeField]
		private Text _title;
		/// <summary>
		/// Grayed by InitSocialButtons while the player is logged out of Facebook.
		/// </summary>
		[SerializeField]
		private Button _facebookButtonSmall;
		[SerializeField]
		private Button _socialButtonSmall;

		//Send message
		[SerializeField]
		private InputField _sendMessageText;

		//Messages Scroll rect
		[SerializeField]
		private CarouselVerticalScroller _scrollRect;

		//Input block
		[SerializeField]
		private RectTransform _inputBlock;

		/// <summary>
		/// Can be null; UpdateCounters checks for that before writing to it.
		/// </summary>
		[SerializeField]
		private Counter _clanNewMessagesCounter;

		[SerializeField]
		private GameObject _throbber;
		[SerializeField]
		private SpecialButton _sendButton;

		/// <summary>
		/// Covers the chat when a channel can't be used; SetChatLocked shows and hides it.
		/// </summary>
		[SerializeField]
		private LockPanel _lockPanel;
		/// <summary>
		/// Looked up by the name of the current platform's enum value to pick the social button
		/// sprite.
		/// </summary>
		[SerializeField]
		private SpritesMap _spritesMap;

		#endregion

		#region Other Variables

		/// <summary>
		/// The list the carousel was given in OnCreate. ChatOnMessageRecieved caps it at
		/// Chat.MaxMessagesCount by dropping the oldest entry.
		/// </summary>
		private readonly IList<ChatMessage> _messages = new List<ChatMessage>();

		/// <summary>
		/// ContentDownScrolling uses this preset while the messages don't fill the viewport, and
		/// the next one once they do.
		/// </summary>
		private readonly RectTransformAnchorsState _lowContentAnchorsState = new RectTransformAnchorsState( 0.5f, 1.0f );
		private readonly RectTransformAnchorsState _contentAnchorsState = new RectTransformAnchorsState( 0.5f, 0.0f );

		private GameObjectsGroup _contentGroup;

		/// <summary>
		/// Read once in Init, so the social button and its login checks keep using this platform
		/// afterwards.
		/// </summary>
		private SocialPlatform _curPlatform;

		private Carousel<ChatMessage> _messagesCarousel;

		/// <summary>
		/// Non-null while a delayed "unauthorized" state is pending; it is always destroyed before
		/// being replaced or cleared.
		/// </summary>
		private Timer _throbberTimer;

		/// <summary>
		/// Refreshed on clanRoleChanged; AddMessage reads it to hide war invitations.
		/// </summary>
		private ClanMemberRole _clanRole;

		/// <summary>
		/// True once the content is at least as tall as the viewport, e.g. content 800 in a
		/// viewport of 600.
		/// </summary>
		private bool ViewportFilled {
			get {
				float viewportHeight = _scrollRect.RectTransform().rect.height;
				float contentHeight = _scrollRect.Content.rect.height;
				return contentHeight >= viewportHeight;
			}
		}

		#region Const/Dest

		#endregion

		#region Instance Variables

		/// <summary>
		/// Reads the selected tab, not Chat.CurrentChannel; the two differ when OnClanSelected
		/// locks the chat without changing the channel.
		/// </summary>
		public ChatChannel ActiveChannel {
			get { return ((ChatTab)_tabsManager.Tabs[_tabsManager.SelectedTab]).Channel; }
		}

		#endregion

		#endregion

		#region Methods

		#region Init

		/// <summary>
		/// Calling this twice without OnDispose would attach every handler twice.
		/// </summary>
		public void Init() {
			_dataCenter.Data.self.clanRoleChanged += OnClanRoleChanged;

			_dataCenter.Chat.OnNewMessagesCountChanged += UpdateCounters;

			_logic.ClanChanged += OnClanChanged;
			_dataCenter.Chat.OnAuthComplete += ChatOnAuthComplete;
			_dataCenter.Chat.OnDisconnected += ChatOnOnDisconnected;
			_dataCenter.Chat.OnError += ChatOnError;

			SocialManager.Instance.LoggedIn += OnLoginChanged;
			SocialManager.Instance.LoggedOut += OnLoginChanged;

			// Runs before the tabs are initialised so that _clanRole is set before AddMessage
			// reads it.
			UpdateClanRole();

			_curPlatform = SocialManager.CurSocialPlatform();
			_socialButtonSmall.image.sprite = _spritesMap.GetSprite( _curPlatform.ToString() );

			SetChatLocked( false );

			InitSocialButtons();

			// Built before _tabsManager.Init because the tab handlers call ShowContent, which uses
			// it.
			_contentGroup = new GameObjectsGroup( _chatsContent, _blockedUsersContent );

			// Opens the tab for the chat's current channel; GetTabIndex falls back to the first
			// tab.
			_tabsManager.Init(GetTabIndex(_dataCenter.Chat.CurrentChannel));

			UpdateCounters();

			// Sets the throbber and send button from the current auth state without the timer's
			// delay.
			UpdateAuthStatusImmediate( _dataCenter.Chat.IsAuthorized );
		}

		/// <summary>
		/// The input block is shown in both states; locking also clears the loaded messages and
		/// disables both the text field and the send button.
		/// </summary>
		private void SetChatLocked(bool isLocked, string message = null, string buttonText = null, Action buttonClicked = null) {
			_inputBlock.gameObject.SetActive( true );

			if( isLocked ) {
				Clear();

				_lockPanel.Init( message, buttonText, buttonClicked );
				_lockPanel.SetVisible( true );

				_sendButton.Lock(true, this);
				_sendMessageText.enabled = false;
			} else {
				_lockPanel.SetVisible( false );

				_sendButton.Lock(false, this);
				_sendMessageText.enabled = true;
			}
		}

		/// <summary>
		/// Linear search over the tabs; returns 0 when no tab has the channel.
		/// </summary>
		private int GetTabIndex(ChatChannel channel) {
			for(int i = 0; i < _tabsManager.Tabs.Length; i++) {
				if(((ChatTab)_tabsManager.Tabs[i]).Channel == channel) {
					return i;
				}
			}
			return 0;
		}

		#endregion

		#region MaybeMonoBehaviour

		public override void OnCreate() {
			base.OnCreate();

			var factory = new CarouselViewFactory<ChatMessage, ChatMessageView>( _guiManager );
			// Each view created by the factory gets a reference back to this window.
			_messagesCarousel = new Carousel<ChatMessage>( _scrollRect, factory, item => {
				                     var chatMessageView = item as ChatMessageView;
				                     chatMessageView.SetChatWindow( this );
			                     } );
			_messagesCarousel.Init( _messages );
		}

		/// <summary>
		/// Also removes OnMessageRecieved, which FillMessages added; removing a handler that was
		/// never added has no effect on a C# event.
		/// </summary>
		protected override void OnDispose() {
			if( _throbberTimer != null ) {
				Timer.DestroyTimer( ref _throbberTimer );
			}
			_throbberTimer = null;

			if( _messagesCarousel != null ) {
				_messagesCarousel.Clear();
			}
			_messagesCarousel = null;

			SocialManager.Instance.LoggedIn -= OnLoginChanged;
			SocialManager.Instance.LoggedOut -= OnLoginChanged;

			_dataCenter.Chat.OnMessageRecieved -= ChatOnMessageRecieved;
			_dataCenter.Chat.OnNewMessagesCountChanged -= UpdateCounters;
			_dataCenter.Chat.OnAuthComplete -= ChatOnAuthComplete;
			_dataCenter.Chat.OnDisconnected -= ChatOnOnDisconnected;
			_dataCenter.Chat.OnError -= ChatOnError;
			_dataCenter.Data.self.clanRoleChanged -= OnClanRoleChanged;

			_logic.ClanChanged -= OnClanChanged;
		}

		public void UpdateTab() {
			_tabsManager.Init(_tabsManager.SelectedTab);
		}

		/// <summary>
		/// Drives the chat client once per frame from this window's Update.
		/// </summary>
		private void Update() {
			_dataCenter.Chat.Update();
		}

		/// <summary>
		/// Only going to the background is handled; the resulting OnDisconnected event updates the
		/// auth status.
		/// </summary>
		private void OnApplicationPause(bool pausedState) {
			if(pausedState) {
				_dataCenter.Chat.Disconnect();
			}
		}

		/// <summary>
		/// Activates only the given object and deactivates the other pane.
		/// </summary>
		private void ShowContent(GameObject contentObject) {
			_contentGroup.SetActive( c => c == contentObject );
		}

		#endregion

		#region Event Handlers

		[EventHandler]
		private void OnCountrySelected() {
			ShowContent(_chatsContent);
			SetChatLocked(false);

			_dataCenter.Chat.CurrentChannel = ChatChannel.Country;
			_title.text = Locale.Locale.TryGet( "chat_title_country" ).ToUpper();

			FillMessages( _dataCenter.Chat.CurrentChannel );
			SetChannelViewed( _dataCenter.Chat.CurrentChannel );
		}

		/// <summary>
		/// With no clan, it locks the chat and returns before changing CurrentChannel, so the chat
		/// stays on its previous channel. This title is not upper-cased, unlike the others.
		/// </summary>
		[EventHandler]
		private void OnClanSelected() {
			ShowContent(_chatsContent);
			_title.text = Locale.Locale.TryGet( "chat_title_clan" );
			if(_logic.Clan == null) {
				SetChatLocked( true, "chat_join_the_alliance_tooltip", "goto_button",  OnShowClanWindow );
				return;
			}
			SetChatLocked(false);

			_dataCenter.Chat.CurrentChannel = ChatChannel.Clan;

			FillMessages( _dataCenter.Chat.CurrentChannel );
			SetChannelViewed( _dataCenter.Chat.CurrentChannel );
		}

		/// <summary>
		/// Switches the pane only; the current channel and the message subscription stay as they
		/// were.
		/// </summary>
		[EventHandler]
		private void OnBlockedSelected() {
			ShowContent(_blockedUsersContent);
			SetChatLocked(false);

			_title.text = Locale.Locale.TryGet("chat_title_blocked_users").ToUpper();
		}

		#endregion

		private void SetChannelViewed(ChatChannel channel) {
			_dataCenter.Chat.SetChannelViewed( channel );
		}

		private void OnClanRoleChanged(string clanRole) {
			UpdateClanRole();
			UpdateTab();
		}

		private void OnClanChanged(lanvetor.evtedor.clanData.ClanData clanData) {
			UpdateTab();
			UpdateCounters();
		}

		private void UpdateClanRole() {
			_clanRole = ClanMemberRole.Create( _dataCenter.Data.self.clanRole );
		}

		/// <summary>
		/// Only the clan channel has an unread counter.
		/// </summary>
		private void UpdateCounters() {
			if( _clanNewMessagesCounter != null ) {
				_clanNewMessagesCounter.SetValue(_dataCenter.Chat.NewMessagesCount(ChatChannel.Clan));
			}
		}

		/// <summary>
		/// When unauthorized, a timer is started only if none is pending, so repeated disconnects
		/// don't restart the delay. Completing auth before the timer fires destroys it through
		/// UpdateAuthStatusImmediate.
		/// </summary>
		private void UpdateAuthStatus() {
			bool isAuthorized = _dataCenter.Chat.IsAuthorized;
			if( isAuthorized ) {
				UpdateAuthStatusImmediate( true );
			} else if( _throbberTimer == null ) {
				_throbberTimer = Timer.Create( 15, () => UpdateAuthStatusImmediate( false ) );
			}
		}

		/// <summary>
		/// Destroying the pending timer first stops a scheduled "unauthorized" call from
		/// overwriting this state.
		/// </summary>
		private void UpdateAuthStatusImmediate(bool authorized) {
			if( _throbberTimer != null ) {
				Timer.DestroyTimer( ref _throbberTimer );
			}
			_throbberTimer = null;

			_throbber.SetActive( !authorized );
			_sendButton.interactable = authorized;
		}

		private void OnLoginChanged(SocialPlatform platform) {
			InitSocialButtons();
		}

		private void InitSocialButtons() {
			//Login/Logout toggle button
			if(!SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook)) {
				_facebookButtonSmall.gameObject.GrayEffect(this);
			} else {
				_facebookButtonSmall.gameObject.Reset(this);
			}

			if(!SocialManager.Instance.IsLoggedIn(_curPlatform)) {
				_socialButtonSmall.gameObject.GrayEffect(this);
			} else {
				_socialButtonSmall.gameObject.Reset(this);
			}
		}

		public void OnFacebookSmallButton() {
			new SimpleLoginHandler( _guiManager, SocialPlatform.Facebook ).Handle();
		}

		/// <summary>
		/// While logged out, only LiveNetworks triggers a login and other platforms do nothing.
		/// While logged in, LiveNetworks opens the login handler and the others show achievements.
		/// </summary>
		public void OnSocialSmallButton() {
			if( !SocialManager.Instance.IsLoggedIn( _curPlatform ) ) {
				// Live Networks should be constantly logged in
				if (_curPlatform == SocialPlatform.LiveNetworks) {
					SocialManager.Instance.Login( _curPlatform );
				}
			} else {
				if (_curPlatform == SocialPlatform.LiveNetworks) {
					new SimpleLoginHandler( _guiManager, _curPlatform ).Handle();
				} else {
					SocialManager.Instance.ShowAchievementsUi( _curPlatform );
				}
			}
		}

		/// <summary>
		/// Rewrites the field on every edit, stripping surrogate symbols and enforcing the length
		/// limit.
		/// </summary>
		public void OnValueChanged() {
			string msg = Utils.Utils.StripSurrogateSymbols(_sendMessageText.text);
			_sendMessageText.text = GetMaxLenghtSubstring(msg);
		}

		/// <summary>
		/// Removes leading whitespace, then cuts to maxChatMessageLenght. For example, with a limit
		/// of 5, "  hello world" becomes "hello". Trailing spaces are kept while typing; OnSend
		/// trims them.
		/// </summary>
		private string GetMaxLenghtSubstring(string value) {

			int messageLenght = _logic.Defs.commonVariables.maxChatMessageLenght;

			string text = value.TrimStart();
			if(text.Length <= messageLenght) {
				return text;
			}
			return text.Substring( 0, Math.Min( text.Length, messageLenght ) );
		}

		/// <summary>
		/// An empty or whitespace-only text returns early and leaves the field untouched. Otherwise
		/// the field is cleared whatever Send returns.
		/// </summary>
		public void OnSend() {
			string messageText = GetMaxLenghtSubstring( _sendMessageText.text ).TrimEnd();

			if(string.IsNullOrEmpty( messageText )) {
				return;
			}

			ChatChannel channel = ((ChatTab)_tabsManager.Tabs[_tabsManager.SelectedTab]).Channel;

			bool isAuthorized = _dataCenter.Chat.Send( messageText, channel );
			// A false result from Send shows the unauthorized state at once, without the timer's
			// delay.
			if( !isAuthorized ) {
				UpdateAuthStatusImmediate( false );
			}

			_sendMessageText.text = string.Empty;

			_sendMessageText.GetComponent<RtlInputFixer>().Reset();
		}

		/// <summary>
		/// Ignores messages for another channel, blocked ones and duplicates. When the list is
		/// full, the oldest is dropped first: with a limit of 50 and 50 held, index 0 goes before
		/// the add.
		/// </summary>
		private void ChatOnMessageRecieved(ChatChannel chatChannel, ChatMessage chatMessage) {
			if(((ChatTab)_tabsManager.Tabs[_tabsManager.SelectedTab]).Channel != chatChannel) {
				return;
			}
			if(_dataCenter.Chat.IsMessageBlocked( chatChannel, chatMessage )) {
				return;
			}
			if(_messages.Contains( chatMessage )) {
				return;
			}

			if(_messages.Count + 1 > _dataCenter.Chat.MaxMessagesCount) {
				RemoveFirstMessage();
			}
			
			var oldLast = _messages.LastOrDefault();

			AddMessage( chatMessage );
			// Scrolls only if the list was empty or the previous last message was on screen, so a
			// player reading older messages isn't pulled down.
			if(oldLast == null || _messagesCarousel.Displays( oldLast )) {
				ScrollContentDown();
			}

			SetChannelViewed( _dataCenter.Chat.CurrentChannel );
		}

		/// <summary>
		/// The handler is removed before being added, so switching tabs repeatedly leaves a single
		/// subscription.
		/// </summary>
		private void FillMessages(ChatChannel chatChannel) {
			Clear();
			_inputBlock.gameObject.SetActive( true );

			AddMessages( _dataCenter.Chat.GetFilteredMessages( chatChannel ) );
			ScrollContentDown();

			_dataCenter.Chat.OnMessageRecieved -= ChatOnMessageRecieved;
			_dataCenter.Chat.OnMessageRecieved += ChatOnMessageRecieved;
		}

		private void AddMessages(List<ChatMessage> messages) {
			foreach (var message in messages) {
				AddMessage(message);
			}
		}

		/// <summary>
		/// A message is a war invitation when its expire time isn't -1; such messages are kept only
		/// for roles that can manage war.
		/// </summary>
		private void AddMessage(ChatMessage message) {
			if( message.GetWarInvitationExpireTime() != -1 && !_clanRole.CanManageWar() )
				return;

			_messages.Add(message);
		}

		private void RemoveFirstMessage() {
			_messages.RemoveAt(0);
		}

		private void RemoveAllMessages() {
			_messages.Clear();
			_messagesCarousel.ClearItems();
		}

		/// <summary>
		/// Waits one frame after ScrollTo so the layout is rebuilt before ViewportFilled measures
		/// it. Does nothing when there are no messages.
		/// </summary>
		private IEnumerator ContentDownScrolling() {
			if(_messages.Count == 0) {
				yield break;
			}

			_messagesCarousel.ScrollTo(_messages.Last());

			yield return null;

			var anchorsState = ViewportFilled ? _contentAnchorsState : _lowContentAnchorsState;

			_scrollRect.Content.ApplyAnchorsState( anchorsState );
			_scrollRect.Content.ResetAnchoredPosition();
		}

		private void ScrollContentDown() {
			StartCoroutine(ContentDownScrolling());
		}

		private void Clear() {
			RemoveAllMessages();
		}
		#endregion

		private void ChatOnAuthComplete() {
			UpdateAuthStatus();
		}

		private void ChatOnOnDisconnected() {
			UpdateAuthStatus();
		}

		/// <summary>
		/// Only "banned" is handled. The message is read as a duration in milliseconds, and 0 if it
		/// doesn't parse.
		/// </summary>
		private void ChatOnError(string code, string message) {
			if(code == "banned") {
				long responseTimestamp = 0;
				long.TryParse(message, out responseTimestamp);

				_guiManager.ShowAlert(string.Format(Locale.Locale.TryGet("chat_message_on_user_complaint"),
					Converter.MsToFormatedString(responseTimestamp, false, false, false)));

				// PlayerPrefs holds the ban end in Unix seconds; the statistic is sent only once
				// that stored end has passed, so repeated ban errors during one ban report it
				// once.
				int banTime = PlayerPrefs.GetInt("chat_ban_until", 0);
				DateTime dtTime = Converter.GetDateTimeFromUnixTime((long)banTime*1000);
				if(dtTime < DateTime.Now.ToLocalTime()) {
					ChatBanEvent banEvent = Statistic.StatisticSystem.CreateEvent<ChatBanEvent>();
					banEvent.UserId = _logic.Data.self.userId;
					// Whole days by long integer division, e.g. 172,800,000 ms gives 2 and
					// anything under a day gives 0.
					banEvent.Duration = Mathf.RoundToInt(responseTimestamp / 1000 / 60 / 60 / 24);
					Statistic.StatisticSystem.SendEvent(banEvent);

					dtTime = DateTime.Now;
					dtTime = dtTime.AddMilliseconds(responseTimestamp);
					PlayerPrefs.SetInt("chat_ban_until", (int)(Converter.GetUnixTimeFromDateTime(dtTime) / 1000));
				}
			}
		}

		/// <summary>
		/// Closes the chat, then opens the clan UI on the carrier or local screen depending on the
		/// game state; does nothing if that screen isn't found.
		/// </summary>
		private void OnShowClanWindow() {
			Close();
			if( GameStateTools.IsCarrier( GameStateManager.GameState ) ) {
				ScreenCarrier screen = _guiManager.TryGet<ScreenCarrier>();
				if( screen != null ) {
					screen.OnClansClicked();
				}
			} else {
				ScreenLocal screen = _guiManager.TryGet<ScreenLocal>();
				if( screen != null ) {
					screen.OpenClanButton();
				}
			}
		}
	}
}
