/*
 * Holds the state of the terms dialog: which of the cookies, terms and privacy agreements are
 * ticked, kept as bit flags, and which texts to show in the player's locale. Setting
 * AcceptedVersion and CurrentVersion presets the flags from what was accepted before and decides
 * which agreements can still change, and the toggles then set or clear single flags through
 * ChangeFlag. Accept raises Accepted only once all three flags are set. TermsVersion carries the
 * terms and privacy ids and can be read from UTF-8 JSON.
 */
using UnityEngine;
using System;
using System.Linq.Expressions;
using Evtedor.Extension;
using System.Text;
using JsonFx.Json;

namespace Evtedor.Gui.Controllers.TermsOfUse
{
	public class TermsOfUseViewModel : ViewModelBase
	{
		[Flags]
		public enum Agreement
		{
			None = 0,
			Cookies = 1 << 0,
			Terms = 1 << 1,
			Privacy = 1 << 2,
			/// <summary>
			/// All is 1 | 2 | 4 = 7.
			/// </summary>
			All = Cookies | Terms | Privacy
		}
		 
		private const string TitleLocaleKey = "terms_of_use_title";
		private const string ToUlocaleKey = "terms_of_use";
		private const string PrivacylocaleKey = "privacy";
		private const string CookiesLocaleKey = "cookies";
		private const string AcceptLocaleKey = "accept";
		private const string UpdatedLocaleKey = "updated";
		private const string OldTextAcceptedKey1 = "AcceptedTermsOfUse";
		private const string OldTextAcceptedKey2 = "IsTermsOfUseAccepted";
		
		/// <summary>
		/// Starts with an empty handler so Accept can invoke it without a null check.
		/// </summary>
		public event System.Action Accepted = () => { };
		
		private readonly TermsOfUseLocales _locales;

		private Agreement _agreement;

		private bool _wasAcceptedPreviously;
		private bool _termsUpdated;
		private bool _privacyUpdated;

		private TermsVersion _accptedVersion;
		private TermsVersion _currentVersion;

		public TermsOfUseViewModel(IViewModelFactory factory) : base(factory)
		{
			// Texts come from the locale code saved in PlayerPrefs under "locale".
			_locales = new TermsOfUseLocales(PlayerPrefs.GetString("locale"));
		}

		public bool CanChangeTermsAgreement
		{
			get { return AcceptedVersion.IsEmpty || CurrentVersion.TermsId != AcceptedVersion.TermsId; }
		}

		public bool CanChangePrivacyAgreement
		{
			get { return AcceptedVersion.IsEmpty || CurrentVersion.PrivacyId != AcceptedVersion.PrivacyId; }
		}

		public bool CanChangeCookiesAgreement
		{
			get { return AcceptedVersion.IsEmpty; }
		}

		/// <summary>
		/// True when either legacy PlayerPrefs flag is nonzero or a non-empty version was accepted,
		/// that is, when something was accepted before.
		/// </summary>
		public bool IsUpdated
		{
			get { return PlayerPrefs.GetInt(OldTextAcceptedKey1) != 0 || PlayerPrefs.GetInt(OldTextAcceptedKey2) != 0 || !AcceptedVersion.IsEmpty; }
		}

		public string TitleText
		{
			get { return _locales.Get(TitleLocaleKey); }
		}

		public string TermsText
		{
			get { return _locales.Get(ToUlocaleKey); }
		}

		public string PrivacyText
		{
			get { return _locales.Get(PrivacylocaleKey); }
		}

		public string CookiesText
		{
			get { return _locales.Get(CookiesLocaleKey); }
		}

		public string AcceptText
		{
			get { return _locales.Get(AcceptLocaleKey); }
		}

		public string UpdatedText
		{
			get { return _locales.Get(UpdatedLocaleKey); }
		}

		public bool CanProceed
		{
			// HasFlag(All) needs all three bits: Cookies | Terms is 3 and gives false.
			get { return _agreement.HasFlag(Agreement.All); }
		}

		public TermsVersion AcceptedVersion
		{
			get { return _accptedVersion; }
			// Either setter recomputes the flags, which does nothing until both versions are set,
			// so they can be assigned in any order.
			set { _accptedVersion = value; UpdateFlagsByVersions(); }
		}

		public TermsVersion CurrentVersion
		{
			get { return _currentVersion; }
			set { _currentVersion = value; UpdateFlagsByVersions(); }
		}

		public void ChangeFlag(Agreement agreement, bool isChecked)
		{
			if (isChecked)
				_agreement |= agreement;
			else
				_agreement &= ~agreement;

			// Listeners are told that CanProceed may have changed after every toggle.
			PropertyChanged(() => CanProceed);
		}

		public void OpenPrivacy()
		{
			OpenUrl("https://publisher.example/privacy/");
		}

		public void OpenTerms()
		{
			OpenUrl("https://publisher.example/terms/");
		}

		public void Accept()
		{
			if (!CanProceed)
				return;

			Accepted();
		}

		private void OpenUrl(string url)
		{
			Application.OpenURL(url);
		}

		/// <summary>
		/// Flags are rebuilt from scratch: with nothing accepted (ids 0 and 0) none are preset and
		/// all three must be ticked; otherwise cookies is preset, and privacy or terms only when
		/// its id is unchanged. E.g. accepted (3, 5) and current (4, 5) give Cookies | Privacy = 5,
		/// so CanChangeTermsAgreement is the only true one and terms must be ticked to proceed.
		/// </summary>
		private void UpdateFlagsByVersions()
		{
			if (AcceptedVersion == null || CurrentVersion == null)
				return;

			_agreement = Agreement.None;

			if (AcceptedVersion.IsEmpty)
				return;

			_agreement |= Agreement.Cookies;

			if (AcceptedVersion.PrivacyId == CurrentVersion.PrivacyId)
				_agreement |= Agreement.Privacy;

			if (AcceptedVersion.TermsId == CurrentVersion.TermsId)
				_agreement |= Agreement.Terms;
		}
	}

	public class TermsVersion
	{
		public TermsVersion()
		{
		}

		public TermsVersion(int termsId, int privacyId)
		{
			TermsId = termsId;
			PrivacyId = privacyId;
		}

		[JsonName("terms")]
		public int TermsId { get; set; }

		[JsonName("privacy")]
		public int PrivacyId { get; set; }

		public bool IsEmpty
		{
			get { return TermsId == 0 && PrivacyId == 0; }
		}

		/// <summary>
		/// The -1, -1 pair is the marker built by FromFailedLoading.
		/// </summary>
		public bool IsFailedLoading
		{
			get { return TermsId == -1 && PrivacyId == -1; }
		}

		public static TermsVersion FromFailedLoading()
		{
			return new TermsVersion(-1, -1);
		}

		/// <summary>
		/// Bytes are decoded as UTF-8 and parsed by JsonFx using the "terms" and "privacy" names.
		/// </summary>
		public static TermsVersion FromByteArray(byte[] arr)
		{
			var str = Encoding.UTF8.GetString(arr);
			return JsonReader.Deserialize<TermsVersion>(str);
		}

		public override bool Equals(object obj)
		{
			var d = obj as TermsVersion;
			if (d == null)
				return false;

			return TermsId == d.TermsId && PrivacyId == d.PrivacyId;
		}

		/// <summary>
		/// Uses the same two ids as Equals, e.g. (2, 3) hashes to 2 * 31 + 3 = 65.
		/// </summary>
		public override int GetHashCode()
		{
			return TermsId * 31 + PrivacyId;
		}
	}
}
