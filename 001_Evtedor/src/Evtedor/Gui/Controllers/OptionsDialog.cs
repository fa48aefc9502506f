/*
 * Drives the options screen: sound and music toggles, version and user-id display, the Facebook
 * link button, one social-platform button, legal and support links, and a language picker shown in
 * place of the main block. Init must run first: it subscribes to social login, logout and
 * auth-saved events and builds one language item per supported locale. OnDispose undoes those
 * subscriptions and destroys the items. Login changes refresh the social button and the
 * linked-status texts. Choosing a different language asks for confirmation, saves the choice to
 * preferences and reloads the app.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using Elravan.Auth;
using Elravan.Audio;
using Elravan.Locale;
using Elravan.Log;
using Elravan.Social;
using Elravan.Resources;
using Elravan.Utils;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Locales;
using Evtedor.Services.ViewServices;
using Evtedor.Social;
using Evtedor.Social.SocialButtonClickHandlers;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using lanvetor;
using Assets.Scripts.Evtedor.Audio;

namespace Evtedor.Gui.Controllers
{
	[Resource("Gui/OptionsDialog")]
	public class OptionsDialog : GuiController
	{
		[SerializeField]
		private LanguageItem _languageItemPrefab;

		[SerializeField]
		private Text _versionText;

		[SerializeField]
		private Text _facebookStatusText;

		[SerializeField]
		private Text _socialStatusText;

		[SerializeField]
		private Text _curLanguageText;

		[SerializeField]
		private Text _userIdText;

		[SerializeField]
		private FacebookButton _facebookButton;

		[SerializeField]
		private ColoredButton _socialButton;

		[SerializeField]
		private Image _languageImage;

		[SerializeField]
		private Image _socialButtonIcon;

		[SerializeField]
		private Toggle _soundToggle;

		[SerializeField]
		private Toggle _musicToggle;

		[SerializeField]
		private UserDataPopup _userDataPopup;

		[SerializeField]
		private RectTransform _mainBlock;

		[SerializeField]
		private RectTransform _languageBlock;

		[SerializeField]
		private int _languagesInRow;

		[SerializeField]
		private Vector2 _languageStartPos;

		[SerializeField]
		private Vector2 _languageOffset;

		[SerializeField]
		private SpritesMap _socialIcons;

		[SerializeField]
		private Button _testButton;

		/// <summary>
		/// Social platform chosen once in Init; the social button, icon and linked status all refer
		/// to it.
		/// </summary>
		private SocialPlatform _curPlatform;

		/// <summary>
		/// Null until InitLanguageBlock runs, which lets OnDispose skip cleanup when Init never
		/// ran.
		/// </summary>
		private List<LanguageItem> _languageItems;

		private BlockingOverlay _blockingOverlay;

		public void Init()
		{
			SetTestButton();

			SocialManager.Instance.LoggedIn += OnLoginChanged;
			SocialManager.Instance.LoggedOut += OnLoginChanged;
			_authManager.AuthDataSaved += UpdateLinkedStatus;

			// Toggles show "on" when the tag is not muted, so they read as enabled rather than as
			// mute switches.
			_soundToggle.isOn = !AudioSystem.Instance.IsMuteByTags(AudioTags.Sound);
			_musicToggle.isOn = !AudioSystem.Instance.IsMuteByTags(AudioTags.Music);

			// Shown as "version (defs version)".
			_versionText.text = Configuration.Config.Instance.Version + " (" + Configuration.Config.Instance.DefsVersion + ")";

			_userIdText.text = _logic.Data.self.userId;

			_curPlatform = SocialManager.CurSocialPlatform();

			_userDataPopup.Init(_dataCenter, _logic, _guiManager, Close);

			_languageBlock.gameObject.SetActive(false);
			_mainBlock.gameObject.SetActive(true);

			_facebookButton.InitConnected(_logic, new SimpleLoginHandler(_guiManager, SocialPlatform.Facebook, _userDataPopup.Hide));

			InitSocialButtons();

			InitLanguageBlock();

			// The flag icon is loaded asynchronously by the key "Icon" plus the current locale
			// name, so the sprite may appear after the dialog opens.
			var iResource = ResourceStorage.Instance.Get<Sprite>("Icon" + Locale.Current.Name);
			iResource.GetAsset(delegate(Sprite icon)
			{
				_languageImage.sprite = icon;
			});
			// Right-to-left native names go through the Arabic fixer before display.
			_curLanguageText.text = (Locale.Current.RTL ? new ArabicSupportFixer().Fix(Locale.Current.Native) : Locale.Current.Native);
		}

		private void SetTestButton()
		{
			// The test button is shown only for testers, and only then gets its click listener.
			_testButton.gameObject.SetActive(Configuration.Config.Instance.IsTester);
			if (Configuration.Config.Instance.IsTester)
				_testButton.onClick.AddListener(OpenTestWindow);
		}

		protected override void OnDispose()
		{
			base.OnDispose();

			_facebookButton.Dispose();

			SocialManager.Instance.LoggedIn -= OnLoginChanged;
			SocialManager.Instance.LoggedOut -= OnLoginChanged;
			_authManager.AuthDataSaved -= UpdateLinkedStatus;

			// Each item's selection handler is removed before its object is destroyed, matching
			// the subscriptions made in InitLanguageBlock.
			if (_languageItems != null)
			{
				foreach (var language in _languageItems)
				{
					language.OnSelectLanguage -= OnSelectLanguage;
					Destroy(language.gameObject);
				}
				_languageItems.Clear();
				_languageItems = null;
			}

			_userDataPopup.Dispose();
		}

		public void SendLogs()
		{
			_guiManager.ShowDialog<SupportRequestDialog>();
		}

		public void OnClose()
		{
			_userDataPopup.Hide();
			_guiManager.Close(this);
		}

		public void OnSoundChange()
		{
			// Sound always carries DisablePlaying, while music uses no base status, so only sound
			// gets that flag when unmuted.
			Mute(AudioTags.Sound, !_soundToggle.isOn, MuteStatus.DisablePlaying);
		}

		public void OnMusicChange()
		{
			Mute(AudioTags.Music, !_musicToggle.isOn);
		}

		private void OpenTestWindow()
		{
			this.Use<IGuiManager>().ShowDialog<Options.TestsView>();            
		}

		private void Mute(AudioTags tags, bool mute, MuteStatus defaultStatus = MuteStatus.None)
		{
			_userDataPopup.Hide();

			// Flags are combined: muting sound gives DisablePlaying plus Mute, and unmuting music
			// gives None.
			MuteStatus status = defaultStatus;
			if(mute)
			{
				status |= MuteStatus.Mute;
			}

			AudioSystem.Instance.MuteSoundByTags(tags, status);
		}

		public void OnFaqButton()
		{
			OnSupportButton();
		}

		public void OnTermsButton()
		{
			_userDataPopup.Hide();
			Application.OpenURL("https://publisher.example/terms/");
		}

		public void OnPolicyButton()
		{
			_userDataPopup.Hide();
			Application.OpenURL("https://publisher.example/privacy/");
		}

		public void OnGetUserIdButton()
		{
			_userDataPopup.Toggle();
		}

		public void OnLanguageButton()
		{
			_userDataPopup.Hide();
			_languageBlock.gameObject.SetActive(true);
			_mainBlock.gameObject.SetActive(false);
		}

		public void OnSocialButton()
		{
			_userDataPopup.Hide();

			// When logged out, every platform except Game Center starts a login; a logged-out Game
			// Center button does nothing and is greyed in InitSocialButtons.
			if (!SocialManager.Instance.IsLoggedIn(_curPlatform))
			{
				if (_curPlatform != SocialPlatform.GameCenter)
				{
					SocialManager.Instance.Login(_curPlatform);
				}
			}
			else if (_curPlatform == SocialPlatform.VK)
			{
				// A logged-in VK button runs the login handler, while other logged-in platforms
				// open the achievements UI.
				var logoutHandler = new SimpleLoginHandler(_guiManager, _curPlatform);
				logoutHandler.Handle();
			}
			else
			{
				SocialManager.Instance.ShowAchievementsUi(_curPlatform);
			}
		}

		public void OnCopyIdButton()
		{
			_userDataPopup.Hide();
			_deviceInfo.CopyToClipboard(_logic.Data.self.userId);
		}

		public void OnBackButton()
		{
			_languageBlock.gameObject.SetActive(false);
			_mainBlock.gameObject.SetActive(true);
		}

		private void OnLoginChanged(SocialPlatform platform)
		{
			InitSocialButtons();
		}

		private void InitSocialButtons()
		{
			bool isLogin = SocialManager.Instance.IsLoggedIn(_curPlatform);
			_socialButtonIcon.sprite = _socialIcons.GetSprite(_curPlatform.ToString());

			_socialButton.GetComponentInChildren<Text>().text = !isLogin ? Locale.TryGet("connect_label") : Locale.TryGet("already_connected_label");

			// Greying applies only to Game Center, the platform where the button cannot start a
			// login.
			if (_curPlatform == SocialPlatform.GameCenter)
			{
				if (isLogin)
				{
					GuiEffect.Reset(_socialButton.gameObject, this);
				}
				else
				{
					GuiEffect.GrayEffect(_socialButton.gameObject, this);
				}
			}

			// Also refreshes link texts, since a login may change them.
			UpdateLinkedStatus();
		}

		private void UpdateLinkedStatus()
		{
			// Facebook status is always shown; the platform status is blanked when the current
			// platform cannot be linked.
			var linkedToFacebook = _authManager.AuthData.GetLink(LinkCodes.Get(SocialPlatform.Facebook)) != null;
			_facebookStatusText.text = linkedToFacebook ? Locale.TryGet("progress_linked") : Locale.TryGet("progress_not_linked");

			bool isLinkable = _authManager.IsLinkable(_curPlatform);
			if (!isLinkable)
			{
				_socialStatusText.text = string.Empty;
				return;
			}

			var linkedToSocial = _authManager.AuthData.GetLink(LinkCodes.Get(_curPlatform)) != null;
			_socialStatusText.text = linkedToSocial ? Locale.TryGet("progress_linked") : Locale.TryGet("progress_not_linked");            
		}

		private void InitLanguageBlock()
		{
			_languageItems = new List<LanguageItem>();
			foreach (var lang in Locale.Supported)
			{
				// Items are parented to the scroll view's content, so they are laid out there.
				var languageItem = _languageItemPrefab.gameObject.InstantiateInParent<LanguageItem>(_languageBlock.GetComponent<ScrollRect>().content, false);
				languageItem.Init(lang, lang.Name == Locale.Current.Name);
				languageItem.OnSelectLanguage += OnSelectLanguage;
				_languageItems.Add(languageItem);
			}
		}

		private void OnSelectLanguage(LocaleInfo info)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			Tracer.Log("OnSelectLanguage current : " + Locale.Current.Name + " target : " + info.Name, Elravan.Log.TagType.APP);
			// Picking the current language just returns to the main block.
			if (info.Name != Locale.Current.Name)
			{
				var optionsDlg = this;
				var dlg = _guiManager.ShowDialog<SimpleDialog>();
				dlg.InitYesNoDialog("change_language_label", "change_language_question", "reload_button_label", "cancel_button");
				dlg.OnYesCallback += () =>
				{
					dlg.DisableAnimation();
					optionsDlg.DisableAnimation();
					_guiManager.Close(optionsDlg);
					// The new locale shortcut is saved before the reload, which picks it up; the
					// log message still names the old locale as current.
					Preferences.Locale = info.Shortcut;
					GameStateManager.ReloadApp("change language from " + Locale.Current.Name + " to " + info.Name);
				};
			}
			else
			{
				OnBackButton();
			}
		}

		private Vector2 GetLanguageItemPos(int cnt)
		{
			var pos = _languageStartPos;
			var row = Mathf.FloorToInt(cnt/(float)_languagesInRow);
			pos.x += (cnt - (row*_languagesInRow))*_languageOffset.x;
			pos.y += row*_languageOffset.y;

			return pos;
		}

		public void OnSupportButton()
		{
			_userDataPopup.Hide();
			// The FAQ link from the game definitions is a format string filled with the current
			// locale's support code.
			var url = string.Format(_logic.Defs.links.faqUrl, Locale.Current.ZenDeskLocale);
			Application.OpenURL(url);
		}
	}
}
