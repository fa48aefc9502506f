/*
 * A two-tab dialog for achievements and skins, with a button that opens the achievements screen of
 * the current social platform. Init subscribes to login, logout, reward-ready and new-skin events,
 * picks the starting tab through the tabs manager and fills the two badge counters. OnDispose
 * removes those same handlers. The tab handlers set the title, switch which list is active and
 * rebuild that list. The social button's sprite and gray effect follow the login state of the
 * platform captured in Init.
 */
using System;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Social;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services.ModelServices;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	[Resource("Gui/AchievementsDialog")]
	public class AchievementsDialog : GuiController
	{
		public enum DialogTab
		{
			Achievements,
			Skins
		}

		#region Unity Editor Fields

		[SerializeField] private Button _socialButton;
		[SerializeField] private Text _title;
		[SerializeField] private DialogTabsManager _tabsManager;
		[SerializeField] private SpritesMap _spritesMap;
		[SerializeField] private AchievementsList _achievementsList;
		[SerializeField] private SkinsList _skinsList;
		[SerializeField] private StretchCounter _achievementCounter;
		[SerializeField] private StretchCounter _newSkinsCounter;
		#endregion

		private SocialPlatform _curPlatform;
		/// <summary>
		/// Null unless SocialClick opens the achievements UI on Google Play. In that case it holds
		/// the login state at that moment, which the UI callback compares against later.
		/// </summary>
		private bool? _googleLoginState;

		#region Controller methods

		public void Init(DialogTab tabToShow = DialogTab.Achievements)
		{
			// Each handler is removed before it is added, so calling Init more than once still
			// leaves a single subscription per event.
			SocialManager.Instance.LoggedIn -= OnLoginStateChanged;
			SocialManager.Instance.LoggedIn += OnLoginStateChanged;

			SocialManager.Instance.LoggedOut -= OnLoginStateChanged;
			SocialManager.Instance.LoggedOut += OnLoginStateChanged;

			_dataCenter.Achievements.RewardReadyCountChanged -= OnAchievementCountChanged;
			_dataCenter.Achievements.RewardReadyCountChanged += OnAchievementCountChanged;

			_logic.Data.self.baseSkin.newAvailableSkinsChanged -= OnNewAvailableSkinsChanged;
			_logic.Data.self.baseSkin.newAvailableSkinsChanged += OnNewAvailableSkinsChanged;

			_curPlatform = SocialManager.CurSocialPlatform();

			InitSocialButton();

			_tabsManager.Init((int)tabToShow);

			UpdateCounters();
		}

		private void OnAchievementCountChanged(string kind, int count)
		{
			UpdateCounters();
		}

		private void OnNewAvailableSkinsChanged(string[] skins)
		{
			UpdateCounters();
		}

		private void UpdateCounters()
		{
			var achievementsCount = _dataCenter.Achievements.GetTotalReadyRewards();
			_achievementCounter.SetValue(achievementsCount);

			// A null newAvailableSkins array counts as zero new skins.
			var skinsCount = _logic.Data.self.baseSkin.newAvailableSkins != null ?
					_logic.Data.self.baseSkin.newAvailableSkins.Length : 0;

			_newSkinsCounter.SetValue(skinsCount);
		}

		[EventHandler]
		private void OnAchievementsClicked()
		{
			_title.text = Locale.TryGet("achievements_dialog_title_base").ToUpperInvariant();
			_skinsList.gameObject.SetActive(false);
			_achievementsList.gameObject.SetActive(true);
			_achievementsList.Init(_dataCenter);
		}

		[EventHandler]
		private void OnSkinsClicked()
		{
			_title.text = Locale.TryGet("skins_dialog_title").ToUpperInvariant();
			_achievementsList.gameObject.SetActive(false);
			_skinsList.gameObject.SetActive(true);
			_skinsList.Init(_logic, _guiManager, _dataCenter);
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			SocialManager.Instance.LoggedIn -= OnLoginStateChanged;
			SocialManager.Instance.LoggedOut -= OnLoginStateChanged;

			_dataCenter.Achievements.RewardReadyCountChanged -= OnAchievementCountChanged;

			_logic.Data.self.baseSkin.newAvailableSkinsChanged -= OnNewAvailableSkinsChanged;
		}

		private void OnLoginStateChanged(SocialPlatform platform)
		{
			// Only events for the platform captured in Init change the button; events for other
			// platforms are ignored.
			if (platform != _curPlatform)
			{
				return;
			}

			InitSocialButton();
		}

		private void InitSocialButton()
		{
			var logged = SocialManager.Instance.IsLoggedIn(_curPlatform);

			// The sprite is looked up by the platform's enum name. When the user is logged in on
			// Google Play, it is then replaced by a dedicated sprite.
			_socialButton.image.sprite = _spritesMap.GetSprite(_curPlatform.ToString());

			if (_curPlatform == SocialPlatform.GooglePlay && logged)
			{
				_socialButton.image.sprite = _spritesMap.GetSprite("ggs_achievements");
			}

			if (logged)
			{
				GuiEffect.Reset(_socialButton.gameObject, this);
			}
			else
			{
				GuiEffect.GrayEffect(_socialButton.gameObject, this);
			}
		}

		public void SocialClick()
		{
			if (!SocialManager.Instance.IsLoggedIn(_curPlatform))
			{
				// When the user is not logged in, a click starts a login on every platform except
				// Facebook, where the click does nothing.
				if (_curPlatform != SocialPlatform.Facebook)
				{
					SocialManager.Instance.Login(_curPlatform, true);
				}
			}
			else
			{
				_googleLoginState = null;
				if (_curPlatform == SocialPlatform.GooglePlay)
				{
					_googleLoginState = SocialManager.Instance.IsLoggedIn(_curPlatform);
				}

				// The callback acts only on Google Play, and only when the user was logged in
				// before the UI opened but is no longer logged in when the callback runs. In that
				// case auto-login is marked cancelled and the button is refreshed, which grays it
				// out.
				SocialManager.Instance.ShowAchievementsUi(_curPlatform, () =>
				{
					if (_curPlatform != SocialPlatform.GooglePlay
					    || _googleLoginState != true
					    || SocialManager.Instance.IsLoggedIn(_curPlatform))
					{
						return;
					}

					SocialManager.Instance.SetAutoLoginCancelled(_curPlatform, true);
					InitSocialButton();
				});
			}
		}

		#endregion
	}
}
