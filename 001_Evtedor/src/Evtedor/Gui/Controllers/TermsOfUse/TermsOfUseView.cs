/*
 * Drives the terms dialog from TermsOfUseViewModel: each property reads its value from the view
 * model in its getter and writes it into a UI element in its setter, and PrepareBindings pairs
 * these with the view-model properties. The three agreement toggles report changes back through
 * ChangeFlag, and the proceed button calls Accept and then closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.TermsOfUse
{
	[Resource("Gui/TermsDialog")]
	public class TermsOfUseView : GuiView<TermsOfUseViewModel>
	{
		[SerializeField] private Evtedor.Tutorial.SpecialButton _termsButton;
		[SerializeField] private Evtedor.Tutorial.SpecialButton _privacyButton;
		[SerializeField] private GameObject _cookiesToggleObject;
		[SerializeField] private GameObject _termsToggleObject;
		[SerializeField] private GameObject _privacyToggleObject;
		[SerializeField] private Evtedor.Tutorial.SpecialButton _proceedButton;
		[SerializeField] private Text _titleText;
		[SerializeField] private Text _termsText;
		[SerializeField] private Text _privacyText;
		[SerializeField] private Text _cookiesText;
		[SerializeField] private Text _acceptText;
		[SerializeField] private Text _updatedText;

		private Toggle _marketingToggle;
		private Toggle _cookiesToggle;
		private Toggle _termsToggle;
		private Toggle _privacyToggle;

		/// <summary>
		/// These three setters show or hide a whole toggle row, so an agreement that cannot be
		/// changed has no toggle at all.
		/// </summary>
		private bool CanChangeTermsAgreement
		{
			get { return ViewModel.CanChangeTermsAgreement; }
			set { _termsToggleObject.SetActive(value); }
		}

		private bool CanChangePrivacyAgreement
		{
			get { return ViewModel.CanChangePrivacyAgreement; }
			set { _privacyToggleObject.SetActive(value); }
		}

		private bool CanChangeCookiesAgreement
		{
			get { return ViewModel.CanChangeCookiesAgreement; }
			set { _cookiesToggleObject.SetActive(value); }
		}

		/// <summary>
		/// A false value locks the proceed button and desaturates it, a true one passes false to
		/// both calls; this view is handed over as the second argument each time.
		/// </summary>
		private bool CanProceed
		{
			get { return ViewModel.CanProceed; }
			set
			{
				_proceedButton.Lock(!value, this);
				Utils.GuiEffect.GuiEffect.DesaturateEnable(!value, _proceedButton.gameObject, this);
			}
		}

		public bool IsUpdated
		{
			get { return ViewModel.IsUpdated; }
			set { _updatedText.gameObject.SetActive(value); }
		}

		public string TitleText
		{
			get { return ViewModel.TitleText; }
			set { _titleText.text = value; }
		}

		public string TermsText
		{
			get { return ViewModel.TermsText; }
			set { _termsText.text = value; }
		}

		public string PrivacyText
		{
			get { return ViewModel.PrivacyText; }
			set { _privacyText.text = value; }
		}

		public string CookiesText
		{
			get { return ViewModel.CookiesText; }
			set { _cookiesText.text = value; }
		}

		public string AcceptText
		{
			get { return ViewModel.AcceptText; }
			set { _acceptText.text = value; }
		}

		public string UpdatedText
		{
			get { return ViewModel.UpdatedText; }
			set { _updatedText.text = value; }
		}

		/// <summary>
		/// Each toggle is looked up inside its row object; the listeners read ViewModel only when a
		/// toggle changes, so the view model need not exist yet in Awake.
		/// </summary>
		private void Awake()
		{		
			_cookiesToggle = _cookiesToggleObject.GetComponentInChildren<Toggle>();
			_termsToggle = _termsToggleObject.GetComponentInChildren<Toggle>();
			_privacyToggle = _privacyToggleObject.GetComponentInChildren<Toggle>();

			_cookiesToggle.onValueChanged.AddListener(a =>
			{
				ViewModel.ChangeFlag(TermsOfUseViewModel.Agreement.Cookies, a);
			});
			_termsToggle.onValueChanged.AddListener(a =>
			{
				ViewModel.ChangeFlag(TermsOfUseViewModel.Agreement.Terms, a);
			});
			_privacyToggle.onValueChanged.AddListener(a =>
			{
				ViewModel.ChangeFlag(TermsOfUseViewModel.Agreement.Privacy, a);
			});
		}

		/// <summary>
		/// Accept is added before Close, so on a click the view model raises Accepted before the
		/// dialog closes.
		/// </summary>
		public override void OnCreate()
		{
			base.OnCreate();

			_termsButton.onClick.AddListener(ViewModel.OpenTerms);
			_privacyButton.onClick.AddListener(ViewModel.OpenPrivacy);
			_proceedButton.onClick.AddListener(ViewModel.Accept);
			_proceedButton.onClick.AddListener(Close);
		}

		protected override void PrepareBindings()
		{
			base.PrepareBindings();

			// Each Bind call connects a view property to the view-model property of the same name;
			// CanProceed is the one the view model announces again after every ChangeFlag.
			Bind(() => IsUpdated, vm => vm.IsUpdated);
			Bind(() => CanChangeCookiesAgreement, vm => vm.CanChangeCookiesAgreement);
			Bind(() => CanChangeTermsAgreement, vm => vm.CanChangeTermsAgreement);
			Bind(() => CanChangePrivacyAgreement, vm => vm.CanChangePrivacyAgreement);

			Bind(() => CanProceed, vm => vm.CanProceed);

			Bind(() => TitleText, vm => vm.TitleText);
			Bind(() => TermsText, vm => vm.TermsText);
			Bind(() => PrivacyText, vm => vm.PrivacyText);
			Bind(() => CookiesText, vm => vm.CookiesText);
			Bind(() => AcceptText, vm => vm.AcceptText);
			Bind(() => UpdatedText, vm => vm.UpdatedText);
		}
	}
}
