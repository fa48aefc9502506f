/*
 * Drives the tops dialog. The static entry points first let the tournament model check for a
 * finished season, then show the dialog and call Init, optionally on a given tab. Init wires the
 * child blocks and subscribes to social login, logout and friends-loaded events; OnDispose removes
 * these along with the top-loaded handlers. Each tab handler clears the clans block, sets the
 * label and calls ShowContent, so that only one of the three content objects is active, and then
 * fills it. The top tab requests global or regional data asynchronously, and the loaded callbacks
 * drop results that arrive after the user moved to another tab or top.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Social;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.TopDialogElements;
using Elravan.Locale;
using Evtedor.Utils.GuiEffect;
using Evtedor.Social.SocialButtonClickHandlers;
using Evtedor.Services.ViewServices;
using Elravan.Social;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Models;
using Evtedor.Fx.Chest;
using Elravan.Log;
using Elravan.Common;
using Evtedor.Gui.Controllers.Clans;

namespace Evtedor.Gui.Controllers
{
	[Resource("Gui/Tops/TopDialog")]
	public class TopDialog : GuiController
	{
		/// <summary>
		/// These indices are compared against _tabsManager.SelectedTab to decide whether late async
		/// results or friend updates still belong to the visible tab. _clansTopIndex is passed to
		/// Init so the dialog opens straight onto the clans tab.
		/// </summary>
		private const int _topTabIndex = 1;
		private const int _friendsTabIndex = 2;
		private const int _clansTopIndex = 3;
		
		[SerializeField] private FacebookButton _facebookButtonMain;
		[SerializeField] private FacebookButton _inviteButtonNoFriends;
		[SerializeField] private Button _facebookButtonSmall;
		[SerializeField] private Button _socialButtonSmall;
		[SerializeField] private RatingList _ratingBlock;
		[SerializeField] private DialogTabsManager _tabsManager;
		[SerializeField] private Text _label;
		[SerializeField] private GameObject _timerObject;
		[SerializeField] private Text _facebookText;
		[SerializeField] private Text _inviteToGetRewardsText;
		[SerializeField] public TopButton _globalTop;
		[SerializeField] public TopButton _regionalTop;
		[SerializeField] private TopDialogTournament _tournament;
		[SerializeField] private GameObject _inviteFriendsBlock;
		[SerializeField] private ClansRatingList _clansRatingBlock;
		[SerializeField] private SpritesMap _socialIcons;

		/// <summary>
		/// Set once in Init from SocialManager. It picks the small social button's icon and
		/// behaviour and is passed on to the rating block.
		/// </summary>
		private SocialPlatform _curPlatform;

		/// <summary>
		/// Records which top the rating block shows: true for regional, false for global, null
		/// while a non-top tab is active. The loaded callbacks use it to discard results for the
		/// other top.
		/// </summary>
		private bool? _regionalTopSelected;

		/// <summary>
		/// Filled in Init in the order rating, tournament, clans. ShowContent toggles these and
		/// OnDispose destroys them, so every switchable block has to be in this array.
		/// </summary>
		private GameObject[] _contents;

		public static void Show(IDataCenter dataCenter, IGuiManager guiManager)
		{
			// The dialog is shown only from the callback, after the tournament model has checked
			// whether the season ended.
			dataCenter.Tournament.CheckTournamentEnd(() => guiManager.ShowDialog<Evtedor.Gui.Controllers.TopDialog>().Init());
		}

		public static void TryShowTournamentDialogAtStart(IDataCenter dataCenter, IGuiManager guiManager)
		{
			// No automatic tournament dialog while a tutorial is running.
			if (dataCenter.Tutorial != null && dataCenter.Tutorial.IsTutorActive) {
				return;
			}

			dataCenter.Tournament.CheckTournamentEnd(()=>
				{
					// At start the dialog appears only when the check leaves the season in the
					// Ended state, so that the result can be collected.
					if (dataCenter.Tournament.State == Evtedor.Models.TournamentModel.TournamentState.Ended) {
						guiManager.ShowDialog<Evtedor.Gui.Controllers.TopDialog>().Init();
					}
				});
		}

		public static void ShowClansTop(IGuiManager guiManager)
		{
			guiManager.ShowDialog<Evtedor.Gui.Controllers.TopDialog>().Init(_clansTopIndex);
		}

		public void Init(int tabToShow = 0)
		{
			// Built before anything else so that ShowContent and OnDispose have the blocks to
			// toggle and destroy.
			_contents = new[] {_ratingBlock.gameObject, _tournament.gameObject, _clansRatingBlock.gameObject};
			_tournament.Init(_dataCenter, _logic, _guiManager, _playerInfoManager);
			_curPlatform = SocialManager.CurSocialPlatform();

			_socialButtonSmall.image.sprite = _socialIcons.GetSprite(_curPlatform.ToString());
			_facebookButtonMain.InitInvite(_logic, new FacebookInviteHandler(_logic, _authManager, _guiManager));
			_inviteButtonNoFriends.InitInvite(_logic, new FacebookInviteHandler(_logic, _authManager, _guiManager));

			SocialManager.Instance.LoggedIn += OnLoginStateChanged;
			SocialManager.Instance.LoggedOut += OnLoginStateChanged;
			_playerInfoManager.FriendsLoaded += OnFriendsLoaded;

			_inviteToGetRewardsText.text = Locale.TryGet("top_invite_to_get_rewards", Locale.TryGet("application_name"));

			var region = _logic.Data.self.player.region;
			// The "ZZ" region code is replaced by "N/A" before it is formatted into the regional
			// button label.
			if(region == "ZZ"){
				region = "N/A";
			}
			_regionalTop.SetText(Locale.TryGet("top_regional_button", region));

			InitSocialButtons();

			// Tab selection comes last, after buttons, handlers and subscriptions are in place;
			// tabToShow defaults to 0.
			_tabsManager.Init(tabToShow);
		}

		protected override void OnDispose()
		{
			base.OnDispose();

			_clansRatingBlock.Dispose();

			_ratingBlock.Dispose();

			_facebookButtonMain.Dispose();
			_inviteButtonNoFriends.Dispose();

			_tournament.Dispose();

			SocialManager.Instance.LoggedIn -= OnLoginStateChanged;
			SocialManager.Instance.LoggedOut -= OnLoginStateChanged;

			_playerInfoManager.FriendsLoaded -= OnFriendsLoaded;
			_playerInfoManager.GlobalTopLoaded -= OnGlobalTopLoaded;
			_playerInfoManager.RegionalTopLoaded -= OnRegionalTopLoaded;

			// The content blocks are destroyed explicitly here, and the array is cleared so it is
			// not used afterwards.
			foreach (var content in _contents) {
				Destroy(content);
			}
			_contents = null;
		}

		public void OnHelpButton()
		{
			Tracer.Log("Help!");
		}

		public void OnFacebookButton()
		{
			if (!SocialManager.Instance.IsLoggedIn(SocialPlatform.FACEBOOK)) {
				ConnectSocialPlatform(SocialPlatform.FACEBOOK);
			} else {
				SocialManager.Instance.InviteFriends(SocialPlatform.FACEBOOK);
			}
		}

		public void OnSocialButton()
		{
			// When logged out, only Game Center starts a login and other platforms do nothing.
			// When logged in, Game Center goes through SimpleLoginHandler and other platforms open
			// their achievements UI.
			if (!SocialManager.Instance.IsLoggedIn(_curPlatform)) {
				if (_curPlatform == SocialPlatform.GAME_CENTER) {
					SocialManager.Instance.Login(_curPlatform, true);
				}
			} else if (_curPlatform == SocialPlatform.GAME_CENTER) {
				new SimpleLoginHandler(_guiManager, _curPlatform).Handle();
			} else {
				SocialManager.Instance.ShowAchievementsUi(_curPlatform);
			}
		}

		public void OnFacebookSmallButton()
		{
			new SimpleLoginHandler(_guiManager, SocialPlatform.FACEBOOK).Handle();
		}

		public void OnTopSwitch(bool regional)
		{
			// The button opposite to the requested top is deselected: asking for regional clears
			// the global button, and asking for global clears the regional one.
			var button = regional ? _globalTop : _regionalTop;
			button.Selected = false;
			_regionalTopSelected = regional;
			SetupView(true, true);
			if (regional) {
				// Removing before adding keeps at most one subscription, even if the user switches
				// repeatedly before data arrives. The handler also removes itself on its first
				// call.
				_playerInfoManager.RegionalTopLoaded -= OnRegionalTopLoaded;
				_playerInfoManager.RegionalTopLoaded += OnRegionalTopLoaded;
				_playerInfoManager.GetRegionalTop();
			} else {
				_playerInfoManager.GlobalTopLoaded -= OnGlobalTopLoaded;
				_playerInfoManager.GlobalTopLoaded += OnGlobalTopLoaded;
				_playerInfoManager.GetGlobalTop();
			}
		}

		[EventHandler]
		private void OnTournamentClicked()
		{
			ClearBlocks();
			_timerObject.SetActive(false);
			_label.text = Locale.TryGet("top_tournament_label");
			_regionalTopSelected = null;

			SetupView(false, false);

			ShowContent(_tournament.gameObject);

			_tournament.Show();
		}

		[EventHandler]
		private void OnTopClicked()
		{
			// OnTopSwitch(!true) selects the global top and sets _regionalTopSelected to false, so
			// the label below always resolves to "top_world_label" here.
			const bool regionalTopFlag = true;
			ClearBlocks();
			_timerObject.SetActive(false);

			_globalTop.Selected = true;
			OnTopSwitch(!regionalTopFlag);

			ShowContent(_ratingBlock.gameObject);
			_label.text = Locale.TryGet(_regionalTopSelected == regionalTopFlag ? "top_region_label" : "top_world_label");
		}

		[EventHandler]
		private void OnFriendsClicked()
		{
			ClearBlocks();
			_timerObject.SetActive(false);
			_label.text = Locale.TryGet("top_friends_label");
			_regionalTopSelected = null;

			ShowContent(_ratingBlock.gameObject);
			InitFriendsTab();
		}

		[EventHandler]
		private void OnClansClicked()
		{
			ClearBlocks();
			_timerObject.SetActive(false);

			_label.text = Locale.TryGet("top_clans_label");
			_regionalTopSelected = null;

			SetupView(false, false);

			ShowContent(_clansRatingBlock.gameObject);
			_clansRatingBlock.Init(_logic.Data.self.clanId, _logic.Data.self.player.region, _logic.Defs.clan, null, true, _dataCenter, _guiManager);

		}

		private void ConnectSocialPlatform(SocialPlatform platform)
		{
			if (!SocialManager.Instance.IsLoggedIn(platform)) {
				SocialManager.Instance.Login(platform, true);
			}
		}

		private void ClearBlocks()
		{
			_clansRatingBlock.Dispose();
		}

		private void InitFriendsTab()
		{
			bool connected = SocialManager.Instance.IsLoggedIn(SocialPlatform.FACEBOOK)
				|| SocialManager.Instance.IsLoggedIn(SocialPlatform.GOOGLE)
				|| SocialManager.Instance.IsLoggedIn(SocialPlatform.GAME_CENTER);
			SetupView(connected, false);
			List<PlayerGameData> friendsTop = _playerInfoManager.GetFriendsTop();

			// A connected player with no friends list gets the invite block instead of the rating.
			// Otherwise InitRatingList receives whatever GetFriendsTop returned, including when no
			// platform is connected.
			if (connected && friendsTop == null) {
				_ratingBlock.gameObject.SetActive(false);
				_inviteFriendsBlock.SetActive(true);
				_facebookButtonMain.gameObject.SetActive(false);
				_facebookText.gameObject.SetActive(false);
			} else {
				_ratingBlock.InitRatingList(friendsTop, false);
			}
		}

		/// <summary>
		/// Resets the rating block on every call: it becomes active, the invite block is hidden,
		/// and the block is re-initialised with the current services. The main invite button and
		/// text appear only when connected and not on the top tab. The global and regional switch
		/// buttons appear only on the top tab.
		/// </summary>
		private void SetupView(bool connected, bool topTab)
		{
			_ratingBlock.gameObject.SetActive(true);

			_inviteFriendsBlock.SetActive(false);
			_ratingBlock.Init(_logic, _authManager, _guiManager, _dataCenter, _curPlatform);
			_ratingBlock.SetConnected(connected);

			_facebookButtonMain.gameObject.SetActive(connected && !topTab);
			_facebookText.gameObject.SetActive(connected && !topTab);

			_globalTop.gameObject.SetActive(topTab);
			_regionalTop.gameObject.SetActive(topTab);

			InitFacebookStatus();
		}

		public override void Close()
		{
			// Frame elements and the clans block are released before base.Close runs.
			_ratingBlock.DisposeFrameElements();
			ClearBlocks();
			base.Close();
		}

		private void InitSocialButtons()
		{
			if (!SocialManager.Instance.IsLoggedIn(SocialPlatform.FACEBOOK)) {
				GuiEffect.GrayEffect(_facebookButtonSmall.gameObject, this);
			} else {
				GuiEffect.Reset(_facebookButtonSmall.gameObject, this);
			}
			if (!SocialManager.Instance.IsLoggedIn(_curPlatform)) {
				GuiEffect.GrayEffect(_socialButtonSmall.gameObject, this);
			} else {
				GuiEffect.Reset(_socialButtonSmall.gameObject, this);
			}
		}

		private void OnFriendsLoaded()
		{
			// Friend list updates are ignored unless the friends tab is the selected one.
			if (_tabsManager.SelectedTab != _friendsTabIndex) {
				return;
			}
			InitFriendsTab();
		}

		private void OnLoginStateChanged(SocialPlatform platform)
		{
			InitSocialButtons();
			// Re-initialises the tabs with the same selected index, so the selection is kept after
			// any login or logout.
			_tabsManager.Init(_tabsManager.SelectedTab);
		}

		private void ShowContent(GameObject target)
		{
			foreach (var content in _contents) {
				content.SetActive(content == target);
			}
		}

		private void OnGlobalTopLoaded(List<PlayerGameData> globalTop)
		{
			_playerInfoManager.GlobalTopLoaded -= OnGlobalTopLoaded;

			// Drops the result if the user left the top tab or switched to regional. The null test
			// also catches a destroyed Unity object, because Unity overloads ==.
			if (_tabsManager.SelectedTab != _topTabIndex || _regionalTopSelected == true || _ratingBlock == null)	{
				return;
			}

			_ratingBlock.InitRatingList(globalTop, showRatingChanges: true);
		}

		private void OnRegionalTopLoaded(List<PlayerGameData> regionalTop)
		{
			_playerInfoManager.RegionalTopLoaded -= OnRegionalTopLoaded;

			if (_tabsManager.SelectedTab != _topTabIndex || _regionalTopSelected == false || _ratingBlock == null) {
				return;
			}
			_ratingBlock.InitRatingList(regionalTop, showRatingChanges: true);
		}

		private void InitFacebookStatus()
		{
			// The text asks the player to invite friends when Facebook is logged in, and to
			// connect Facebook when it is not.
			_facebookText.text = Locale.TryGet(SocialManager.Instance.IsLoggedIn(SocialPlatform.FACEBOOK) ? "invite_facebook_reason" : "connect_facebook_reason");
		}

	}
}
