/*
 * Drives the base screen's HUD. Init wires counters and buttons to data-center models and the
 * logic object, and OnDispose removes those subscriptions. Badge counters for achievements,
 * market, heroes and clan chat are recomputed from the models whenever their events fire.
 * Tournament position is fetched asynchronously through a TaskQueue while the season runs, or read
 * from the stored result once it has ended, and shown on _topButton. Button handlers open the
 * market, top, achievements, options, clan, hero and chat windows through _guiManager. Market
 * badge work goes through a lazily created MarketManager.
 */
namespace Evtedor.Gui.Controllers {
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;
	using Elravan.Log;
	using Evtedor.Models;
	using Evtedor.Extension;
	using Evtedor.Common;
	using Elravan.Common;
	using Evtedor.Gui.Data;
	using Evtedor.Utils;
	using Evtedor.Gui.Controllers.Elements;
	using Evtedor.Fx.ClanChestPoints;
	using Evtedor.Views.Common;
	using Evtedor.Social;
	using Evtedor.Gui.Controllers.Chat;
	using Evtedor.Chat;
	using Evtedor.SharedLogic;
	using Evtedor.Gui.Controllers.Clans;
	using Evtedor.Gui.Controllers.Heroes.Select;
	using Elravan.SharedLogic;

	[Resource("Gui/ScreenLocal")]
	public class ScreenLocal : GuiController {

		[SerializeField]
		TrainSquadsMenu		_trainSquadsMenu;
		[SerializeField]
		StretchCounter		_achievementCounter;
		[SerializeField]
		StretchCounter		_marketCounter;
		[SerializeField]
		Button				_heroesButton;
		[SerializeField]
		StretchCounter		_heroesCounter;
		[SerializeField]
		FreeDailyPanel		_freeDailyPanel;
		[SerializeField]
		GameObject			_chatPanelContainer;
		[SerializeField]
		GameObject			_chatPanelPrefab;
		[SerializeField]
		GameObject			_chatButton;
		[SerializeField]
		StretchCounter		_chatCounter;
		[SerializeField]
		GameObject			_saleTag;

		[SerializeField]
		ScreenLocalTopButton _topButton;


		/// <summary>
		/// Static, so the position recorded by OpenTopButton survives this screen being disposed
		/// and created again. The initial -1 matches no list index.
		/// </summary>
		static int _savedTournamentPosition  = -1;


		/// <summary>
		/// Holds the running tournament-top request, or null when none is pending.
		/// </summary>
		TaskQueue<IRatingTask> _tournamentLoader;
		


		ChatPanel _chatPanel;


		/// <summary>
		/// Reads _dataCenter, _logic and _guiManager, so these must be set before the call. Each
		/// event subscription below has a matching removal in OnDispose.
		/// </summary>
		public void Init() {
			_trainSquadsMenu.SetEnvironment( _dataCenter, _logic, _guiManager );
			UpdateAchievementCount();
			UpdateMarketCounter();
			UpdateHeroesCounter();
			InitTournamentPosition();
			
			_freeDailyPanel.Init(_logic, _guiManager, _dataCenter);

			_dataCenter.Tutorial.TutorEnded +=		OnHeroesChanged;
			_dataCenter.MapModel.MapItemModelCreated += OnMapItemModelCreated;
			_dataCenter.Achievements.RewardReadyCountChanged += OnAchievementCountChanged;
			_logic.Data.self.baseSkin.newAvailableSkinsChanged += OnNewAvailableSkinsChanged;

			_dataCenter.MapModel.HeadquartersLevelChanged += OnHeadquartersLevelChanged;
			_dataCenter.MapModel.OnMapModelInited += OnMapModelInited;

			_dataCenter.HeroesModel.OnHeroesChanged += OnHeroesChanged;

			_dataCenter.Tournament.SeasonCleared += _topButton.SetNoPosition;
			_dataCenter.Tournament.SeasonEnded += SetFinalTournamentPosition;

			_dataCenter.Chat.OnNewMessagesCountChanged += OnNewChatMessage;
			// Removing before adding keeps a single UpdateSaleTag handler even if Init runs more
			// than once.
			_dataCenter.SalesModel.Updated -= UpdateSaleTag;
			_dataCenter.SalesModel.Updated += UpdateSaleTag;
			UpdateSaleTag();

			_logic.ClanChanged += OnClanChanged;

			// Called once directly so the chat badge is correct before any chat event arrives.
			OnNewChatMessage();

			ShowClanChestEffect();
		}

		public void HighlightHeroesButton( bool on ) {
			Material	highlightMaterial = null;

			// Turning on loads the glow material and schedules a call with false after 3 seconds.
			// Passing false leaves the material null, which puts back the default UI material.
			if ( on ) {
				highlightMaterial = Resources.Load<Material> ("Materials/TutorialButtonGlow");
				Elravan.Common.Timer.Create( 3.0f, () => {
					HighlightHeroesButton(false);
				});
			}

			if ( _heroesButton == null ) {
				return;
			}

			// Both the button's own Image and its targetGraphic get the material, since they can
			// be different graphics.
			Image imageHeroesButton = _heroesButton.GetComponent<Image>();
			
			if ( imageHeroesButton != null ) {
				imageHeroesButton.material = highlightMaterial;
			}
			_heroesButton.targetGraphic.material = highlightMaterial;
		}

		void UpdateSaleTag() {
			_saleTag.SetActive(_dataCenter.SalesModel.HasMarketSale());
		}

		void OnClanChanged( lanvetor.evtedor.clanData.ClanData clanData ) {
			UpdateChatCounter();
		}

		void OnNewChatMessage() {
			UpdateChatCounter();
		}

		void UpdateChatCounter() {
			var count = _dataCenter.Chat.NewMessagesCount( ChatChannel.Clan );
			
			_chatCounter.SetValue( count );
		}

		public void UpdateSpeedUpAllCost() {
			_trainSquadsMenu.UpdateSpeedUpAllCost();
		}

		public void TrySetUnitsMenuVisible( bool visible ) {
			_trainSquadsMenu.TrySetUnitsMenuVisible(visible);
		}

		/// <summary>
		/// Stops and empties the pending request and drops the reference; it does nothing when no
		/// request exists.
		/// </summary>
		void DisposeTournamentLoader() {
			if ( _tournamentLoader == null ) {
				return;
			}
			
			_tournamentLoader.StopImmediately();
			_tournamentLoader.Clear();
			_tournamentLoader = null;
		}

		void InitTournamentPosition() {
			DisposeTournamentLoader();
			// The button is reset first. States other than InProgress and Ended leave it with no
			// position.
			_topButton.SetNoPosition();

			switch (_dataCenter.Tournament.State) {
				case TournamentModel.TournamentState.InProgress:
					_tournamentLoader = _playerInfoManager.GetTournamentTop(_dataCenter.Tournament.Opponents,
						OnGetTournamentTopComplete);
					break;
				case TournamentModel.TournamentState.Ended:
					SetFinalTournamentPosition();
					break;
			}
		}

		void OnGetTournamentTopComplete(List<PlayerGameData> list) {
			// The season can end while the request is in flight, so the stored final result takes
			// precedence over the fetched list.
			_tournamentLoader = null;

			if (_dataCenter.Tournament.State == TournamentModel.TournamentState.Ended) {
				SetFinalTournamentPosition();
			} else {
				// The player's position is their index in the returned list. If they are not in
				// it, the button keeps no position.
				for ( int i = 0; i < list.Count; ++i ) {
					if ( list[i].UserId == _dataCenter.PlayerModel.PlayerId ) {
						PlayerGameData tournamentPlayerData = list[i];

						_topButton.SetPosition(i,
							(_savedTournamentPosition == i ? 0 : tournamentPlayerData.TopPlacementChange));

						return;
					}
				}
			}
		}

		void SetFinalTournamentPosition() {
			// After the season ends, the position comes from the player's stored tournament
			// result; the change is always 0.
			_topButton.SetPosition(_logic.Data.self.tournament.current.result.position, 0);
		}
		
		protected override void OnDispose() {
			base.OnDispose();
			// This removal runs before the other cleanup below, and is skipped when _dataCenter
			// is not set.
			if ( _dataCenter != null ) {
				_dataCenter.SalesModel.Updated -= UpdateSaleTag;
			}
			// The free daily panel and the tournament loader are released whether or not
			// _dataCenter is set.
			_freeDailyPanel.Dispose();
			DisposeTournamentLoader();

			if ( _dataCenter != null ) {
				// Undoes the Init subscriptions. The skin event reached through _logic is also
				// removed inside this block.
				_dataCenter.Tutorial.TutorEnded -=		OnHeroesChanged;
				_dataCenter.MapModel.MapItemModelCreated -= OnMapItemModelCreated;
				_dataCenter.Achievements.RewardReadyCountChanged -= OnAchievementCountChanged;
				_logic.Data.self.baseSkin.newAvailableSkinsChanged -= OnNewAvailableSkinsChanged;
				_dataCenter.MapModel.HeadquartersLevelChanged -= OnHeadquartersLevelChanged;
				_dataCenter.MapModel.OnMapModelInited -= OnMapModelInited;
				_dataCenter.HeroesModel.OnHeroesChanged -= OnHeroesChanged;
				_dataCenter.Tournament.SeasonCleared -= _topButton.SetNoPosition;
				_dataCenter.Tournament.SeasonEnded -= SetFinalTournamentPosition;
				_dataCenter.Chat.OnNewMessagesCountChanged -= OnNewChatMessage;
			}

			if (_logic != null) {
				_logic.ClanChanged -= OnClanChanged;
			}
		}

		void OnAchievementCountChanged( string kind, int count ) {
			UpdateAchievementCount();
		}

		void OnNewAvailableSkinsChanged( string[] skins ) {
			UpdateAchievementCount();
		}

		void OnMapItemModelCreated( IMapItemModel mapItemModel, bool state ) {
			UpdateMarketCounter();
		}

		void UpdateAchievementCount() {
			// The badge is rewards ready plus newly available base skins, with null skins counted
			// as 0. For example, 3 rewards and 2 skins show 5.
			int counter = _dataCenter.Achievements.GetTotalReadyRewards();
			int count = _logic.Data.self.baseSkin.newAvailableSkins != null ? _logic.Data.self.baseSkin.newAvailableSkins.Length : 0;

			_achievementCounter.SetValue( counter + count );
		}

		public void OpenShopButton() {
			_guiManager.TryGetOrCreate<ScreenPlayerMarket>(Elravan.Gui.DisplayMode.Screen).Init(MarketType.Premium);
		}

		public void OpenTopButton() {
			// Saves the current index so that the next fetched result at the same index shows no
			// change.
			_savedTournamentPosition = _topButton.Position;

			_topButton.ClearPositionChange();

			TopDialog.Show( _dataCenter, _guiManager );
		}

		public void OpenAchievementsButton() {
			_guiManager.ShowDialog<AchievementsDialog>().Init(AchievementsDialog.DialogTab.Achievements);
		}

		public void OpenOptionsButton() {
			_guiManager.ShowDialog<OptionsDialog>().Init();
		}

		public void OpenClanButton() {	
			// With a dock on the map, a player in a clan gets their clan's info and others get
			// ClanDialog. Without one, the dock slot's headquarters restriction decides between an
			// alert and the slot's own click handler.
			if (_dataCenter.MapModel.IsMapItemExist<DockModel>()) {
				if (_logic.Clan != null) {
					_guiManager.ShowDialog<ClanInfoDialog>().Init(_logic.Clan);
				} else {
					_guiManager.ShowDialog<ClanDialog>().Init();
				}
			} else {
				var slot = _dataCenter.MapView.GetSlot("dock");
				var slotModel = _dataCenter.MapModel.GetSlot("dock");
				
				if (slot != null) {
					int headquarterLevel;
					
					if (!slotModel.Available && slotModel.Def.restriction.HasHeadquartersRestriction(out headquarterLevel)) {
						_guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("clan_window_restriction_not_satisfied", headquarterLevel + 1));
					} else {
						slot.OnClickHandler();
					}
				} else {
					Tracer.LogError( "There is our dock?", TagType.Networking );
				}
			}
		}

		public void OpenHeroButton() {
			// Opens hero selection for the base of the current map.
			var actionData = new HeroActionData {
				Type = HeroActionType.Base,
				MapId = _logic.Data.map.id
			};

			_guiManager.ShowScreen<ScreenHeroSelect>().Init(actionData, true, true, null, _dataCenter.MapModel.IsPrimaryOwnedMap(), _dataCenter.HeroesModel.LockedInChainHeroDisabler);
		}

		private void ShowClanChestEffect() {
			var clanChestPointsToPop = _dataCenter.ClanChestModel.FetchEarnedPoints();
			
			// A null result means no points to show. Otherwise the effect starts at the centre
			// (0.5, 0.5) of the UI camera's viewport.
			if (clanChestPointsToPop == null)
				return;

			var effect = new FadeInOutEffect(clanChestPointsToPop.Value);
			effect.Start(CameraManager.Instance.UiCamera.ViewportToScreenPoint(new Vector2(0.5f, 0.5f)));
		}

		public void OpenChatPanel() {
			if (_dataCenter.Chat.IsAvailable) {
				// Each call instantiates a new panel. The chat button stays hidden meanwhile, and
				// the panel's Closed event shows it again.
				_chatPanel = _chatPanelPrefab.InstantiateInParent<ChatPanel>( _chatPanelContainer.transform	);
				_chatPanel.Init( _logic.Data.self.userId, _dataCenter.Chat, _logic );
				_chatPanel.Closed +=		() => _chatButton.SetActive( true );
				_chatPanel.OpenChat +=		() => _guiManager.ShowDialog<ChatWindow>().Init();
				
				_chatButton.gameObject.SetActive( false );

				SkipChatTutorial();
			}
			else {
				_guiManager.ShowDialog<SimpleDialog>().InitOkDialog("chat_not_available_title",
					"chat_not_available_text",
					"ok_button",
					false);
			}
		}

		public void CloseChatPanel() {
			if (_chatPanel != null) {
				_chatPanel.Close();
			}
		}

		/// <summary>
		/// Sends the skip command only when the player is neither on the clan3-chat stage nor has
		/// it marked done. Opening chat at any other time therefore skips that stage.
		/// </summary>
		void SkipChatTutorial() {
			var tutorialStage = _logic.Data.self.tutorialStage;

			if (tutorialStage == "clan3-chat") {
				return;
			}

			if( _logic.Data.self.tutorialStagesDone.ContainsKey("clan3-chat") &&
			   _logic.Data.self.tutorialStagesDone["clan3-chat"] ) {
				return;
			}

			_logic.Commands.SkipClanChatTutorial();
		}

		public void SetChatEnabled(bool enabled) {
			// Disabling also closes an open panel, while enabling only shows the button.
			if (!enabled) {
				CloseChatPanel();
			}
			
			_chatButton.SetActive( enabled );
		}

		public void GotoFight() {
			GameStateManager.OpenGlobalMap();
		}

		public void UpdateMarketCounter() {
			_marketCounter.SetValue( MarketManager.GetBadgeCount() );
		}

		public void UpdateHeroesCounter() {
			_heroesCounter.SetValue( _dataCenter.HeroesModel.GetNewCount( true ) );
		}

		public void SetDisableBadges(bool value) {
			MarketManager.SetDisableBadges(value);
			UpdateMarketCounter();
		}

		protected void OnHeadquartersLevelChanged(int level) {
			UpdateMarketCounter();
		}

		protected void OnHeroesChanged() {
			UpdateHeroesCounter();
		}

		private void OnMapModelInited() {
			MarketManager.Update();
		}

		private MarketManager _marketManager;

		/// <summary>
		/// Created on first use from _logic, _dataCenter and _payments, so it must not be read
		/// before those are set. The market badge count, badge disabling and the map-init refresh
		/// all go through this property.
		/// </summary>
		private MarketManager MarketManager {
			get {
				if (_marketManager == null)
					_marketManager = new MarketManager(_logic, _dataCenter, _payments);

				return _marketManager;
			}
		}
	}
}
