/*
 * Shows an informers event dialog: a Unity view binds its text, colors and three icons to a view
 * model that reads the informers model, the player's informers data and the game definitions. The
 * view model ticks every 1000 ms and announces TimeLeft on each tick, so the countdown text
 * refreshes. Once time runs out it also announces EventActive, whose view setter closes the
 * dialog. Icons load asynchronously through the resource storage, and each icon holds one loader
 * until it is reloaded or disposed. Both classes release their resources in OnDispose: the view
 * its three icon loaders, the view model its ticker.
 */
using System;
using Evtedor.Services.ViewServices;
using Elravan.Utils;
using Evtedor.Utils;

namespace Evtedor.Gui {
	using System.Linq.Expressions;
	using Elravan.Gui;
	using UnityEngine;
	using UnityEngine.UI;
	using Elravan.Common.Resources;
	using Elravan.Resources;

	[Resource("Gui/InformersDialog")]
	public class InformersView : GuiView<InformersViewModel> {

		[SerializeField] private Text _timeLeftText;
		[SerializeField] private Button _closeButton;

		[SerializeField] private Color _baseOpenedColor;
		[SerializeField] private Color _baseLockedColor;

		[Serializable]
		private class Icon : IDisposable {
			[SerializeField] private Image _iconImage;
			[SerializeField] private GameObject _spinner;

			private IResource<Sprite> _iconLoader;

			/// <summary>
			/// A null sprite leaves the spinner showing and the image hidden; otherwise the sprite
			/// is shown as a simple image that keeps its aspect ratio.
			/// </summary>
			private void OnIconLoaded(Sprite iconSprite) {
				if (iconSprite == null) {
					return;
				}
				_iconImage.type = Image.Type.Simple;
				_iconImage.preserveAspect = true;
				_iconImage.sprite = iconSprite;
				SetIconVisible(true);
			}

			private void SetIconVisible(bool visible) {
				_spinner.SetActive(!visible);
				_iconImage.gameObject.SetActive(visible);
			}

			private void DisposeLoader() {
				if (_iconLoader != null) {
					_iconLoader.Dispose();
				}
				_iconLoader = null;
			}

			/// <summary>
			/// The previous loader is released first, so each icon holds at most one. If the
			/// storage returns no loader for the name, visibility is left as it was and nothing
			/// loads.
			/// </summary>
			public void Load(string resourceName) {
				DisposeLoader();
				_iconLoader = ResourceStorage.Instance.Get<Sprite>(resourceName);
				if (_iconLoader == null) {
					return;
				}
				SetIconVisible(false);
				_iconLoader.GetAsset(OnIconLoaded);
			}

			public void Dispose() {
				DisposeLoader();
			}

		}

		[Header("Informers")]
		[SerializeField] private Icon _informersIcon;
		[SerializeField] private Text _informersCount;
		[SerializeField] private Text _informersDescription;

		[Header("Lucky units")]
		[SerializeField] private Icon _luckyUnitsIcon;
		[SerializeField] private Text _luckyUnitsDescription;

		[Header("Rules")]
		[SerializeField] private Icon _rulesIcon;
		[SerializeField] private Text _rulesDescription;

		/// <summary>
		/// Only the setter acts: a false value pushed from the view model closes the dialog, and
		/// true does nothing.
		/// </summary>
		private bool EventActive {
			get { return false; }
			set {
				if (!value) {
					this.Close();
				}
			}
		}

		/// <summary>
		/// Setting a name starts a reload of that icon; the getter does not report the current
		/// name.
		/// </summary>
		private string InformersIcon {
			get { return null; }
			set {
				_informersIcon.Load(value);
			}
		}

		private string InformersCount {
			get { return _informersCount.text; }
			set {
				_informersCount.text = value;
			}
		}

		private string InformersDescription {
			get { return _informersDescription.text; }
			set {
				_informersDescription.text = value;
			}
		}

		private string LuckyUnitsIcon {
			get { return null; }
			set {
				_luckyUnitsIcon.Load(value);
			}
		}

		private string LuckyUnitsDescription {
			get { return _luckyUnitsDescription.text; }
			set {
				_luckyUnitsDescription.text = value;
			}
		}

		private string RulesIcon {
			get { return null; }
			set {
				_rulesIcon.Load(value);
			}
		}

		private string RulesDescription {
			get { return _rulesDescription.text; }
			set {
				_rulesDescription.text = value;
			}
		}

		/// <summary>
		/// The value is in milliseconds, and the cast to long truncates it, so 1500.9 is formatted
		/// as 1500.
		/// </summary>
		private double TimeLeft {
			get { return 0; }
			set {
				_timeLeftText.text = Converter.MsToFormatedString((long)value);
			}
		}

		/// <summary>
		/// Colors the count text with the opened or locked color set in the inspector.
		/// </summary>
		private bool IsBaseOpened {
			get { return false; }
			set {
				_informersCount.color = value ? _baseOpenedColor : _baseLockedColor;
			}
		}

		public override void OnCreate() {
			_closeButton.onClick.AddListener(Close);
		}

		/// <summary>
		/// Releases each icon's current loader.
		/// </summary>
		protected override void OnDispose() {
			base.OnDispose();
			_informersIcon.Dispose();
			_luckyUnitsIcon.Dispose();
			_rulesIcon.Dispose();
		}

		/// <summary>
		/// Each Bind pairs a view property with the view-model property that feeds it.
		/// </summary>
		protected override void PrepareBindings() {
			Bind<double>(() => TimeLeft, vm => vm.TimeLeft);
			Bind<bool>(() => IsBaseOpened, vm => vm.IsBaseOpened);

			Bind<bool>(() => EventActive, vm => vm.EventActive);

			Bind<string>(()=>InformersIcon, vm => vm.InformersIcon);
			Bind<string>(()=>InformersCount, vm => vm.InformersCountText);
			Bind<string>(()=>InformersDescription, vm => vm.InformersDescription);

			Bind<string>(()=>LuckyUnitsIcon, vm => vm.LuckyUnitsIcon);
			Bind<string>(()=>LuckyUnitsDescription, vm => vm.LuckyUnitsDescription);

			Bind<string>(()=>RulesIcon, vm => vm.RulesIcon);
			Bind<string>(()=>RulesDescription, vm => vm.RulesDescription);
		}
	}

	public class InformersViewModel : ViewModelBase {
		private const string _informersIcon = "icon_informan_card";
		private const string _rulesIcon = "military_base";

		private const string _informersDescriptionKey = "informers_descr";
		private const string _luckyUnitsDescriptionKey = "informers_lucky_units_descr";
		private const string _rulesDescriptionKey = "informers_rules_descr";

		public InformersViewModel(IViewModelFactory factory) : base(factory) {
		}

		private Elravan.Common.ITickEvent _timeoutTicker;

		/// <summary>
		/// True while the end time lies in the future; at a TimeLeft of 0 or below, the view is
		/// told to close.
		/// </summary>
		public bool EventActive {
			get { return this.TimeLeft > 0; }
		}

		public string InformersIcon {
			get { return _informersIcon; }
		}

		/// <summary>
		/// For example, 3 informers collected of 5 needed gives "3/5".
		/// </summary>
		public string InformersCountText {
			get { return string.Format("{0}/{1}", this.Model.InformersCount, this.Model.InformersNeeded); }
		}

		public string InformersDescription {
			get { return Elravan.Locale.Locale.TryGet(_informersDescriptionKey, Model.InformersNeeded); }
		}

		public string LuckyUnitsIcon {
			get { return this.Logic.Defs.units[InformersData.luckyUnit].icon; }
		}

		public string LuckyUnitsDescription {
			// The template arguments go in order: the minimum squad count first, then the
			// localized unit name.
			get { return Elravan.Locale.Locale.TryGet(_luckyUnitsDescriptionKey, new object[]{this.LuckySquadsCount, this.LuckyUnitsName}); }
		}

		public string RulesIcon {
			get { return _rulesIcon;}
		}

		public string RulesDescription {
			get { return Elravan.Locale.Locale.TryGet(_rulesDescriptionKey);}
		}

		public double TimeLeft {
			// Milliseconds until the event ends: with endTime 65000 and current time 5000 this is
			// 60000, and it turns negative after the end.
			get { return this.InformersData.endTime - this.Logic.TimeProvider.GetTime(); }
		}

		public bool IsBaseOpened {
			get { return Model.IsBaseOpened; }
		}

		private string LuckyUnitsName {
			get { return Elravan.Locale.Locale.TryGet(this.Logic.Defs.units[InformersData.luckyUnit].name); }
		}

		private int LuckySquadsCount {
			get {			
				return Logic.Defs.informersEvent.minSquadsCountForLuck;
			}
		}

		private int LuckyInformersCount {
			get {			
				return Logic.Defs.informersEvent.luckyInformersCount;
			}
		}

		private Evtedor.Models.InformersModel Model {
			get { return this.Use<Services.ModelServices.IDataCenter>().InformersModel;}
		}

		private lanvetor.evtedor.gameData.InformersData InformersData {
			get { return Logic.Data.self.informers; }
		}

		/// <summary>
		/// Starts a callback every 1000 ms; the handle is kept so that OnDispose can stop it.
		/// </summary>
		public override void OnContainerSet() {
			_timeoutTicker = Use<Services.ModelServices.ITickingService>().Local.AddPeriodical(1000, true, 
				this.OnSecondPassed
			);
		}

		/// <summary>
		/// TimeLeft is announced on every tick, but EventActive only when it is false, which makes
		/// the view close the dialog.
		/// </summary>
		private void OnSecondPassed() {
			PropertyChanged(()=>this.TimeLeft);
			if (!this.EventActive) {
				PropertyChanged(()=>this.EventActive);
			}
		}

		/// <summary>
		/// The ticker is null if OnContainerSet never ran.
		/// </summary>
		protected override void OnDispose() {
			if (_timeoutTicker != null) {
				_timeoutTicker.Dispose();
			}
		}
	}
}
