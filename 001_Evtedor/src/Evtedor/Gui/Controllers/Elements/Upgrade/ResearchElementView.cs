/*
 * Displays one research entry in the unit upgrade dialog and turns its button clicks into events.
 * PrepareBindings pairs each private property with the view-model member of the same name. Each
 * getter reads from ViewModel, and each setter pushes the value into the Unity widgets. The
 * IsDisabled setter also records _enabled, which OnUpdateClicked checks later: a disabled entry
 * plays an animation on its description text instead of raising UpgradeClicked. The upgrade and
 * icon buttons share that handler, while the info button raises InfoClicked. Both events pass a
 * new dialog entry built by the view model.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Data;
using lanvetor.evtedor.defData;
using Evtedor.Models;
using Evtedor.Gui.Data;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui.Controllers.Elements.Upgrade
{
	[Resource("Gui/UnitUpgradeDialog/ResearchItem")]
	public class ResearchElementView : GuiView<ResearchElementViewModel>
	{
		#region Unity inspector fields

		// ReSharper disable InconsistentNaming
		// ReSharper disable UnassignedField.Compiler
		// ReSharper disable FieldCanBeMadeReadOnly.Local
		// ReSharper disable FieldCanBeMadeReadOnly.Global
		#pragma warning disable 169, 649
		[SerializeField] private Button _upgradeButton;
		[SerializeField] private Button _iconButton;
		[SerializeField] private Button _infoButton;
		[SerializeField] private Image _iconBack;
		[SerializeField] private Image _icon;
		[SerializeField] private GameObject _mutatorFrame;
		[SerializeField] private GameObject _discountLabelObject;
		[SerializeField] private Text _discountLabel;

		[SerializeField] private Text _oldPrice;
		[SerializeField] private Text _price;
		[SerializeField] private GameObject _priceObject;
		[SerializeField] private Text _level;
		[SerializeField] private Text _description;
		[SerializeField] private GameObject _upgradeIcon;
		[SerializeField] private Material _desaturationMaterial;
		[SerializeField] private Color _enoughColor;
		[SerializeField] private Color _notEnoughColor;
		
		#pragma warning restore 169, 649
		/// <summary>
		/// Written only by the IsDisabled setter and read by OnUpdateClicked; it starts false, so
		/// clicks are refused until IsDisabled has been pushed as false.
		/// </summary>
		private bool _enabled;
		// ReSharper restore InconsistentNaming
		// ReSharper restore UnassignedField.Compiler
		// ReSharper restore FieldCanBeMadeReadOnly.Local
		// ReSharper restore FieldCanBeMadeReadOnly.Global

		#endregion

		#region Callbacks

		public event Action<InfoDialogEntry> InfoClicked;

		public event Action<InfoDialogEntry> UpgradeClicked;

		#endregion

		#region ViewModel bindings

		private String IconSpriteName
		{
			get { return ViewModel.IconSpriteName; }
			// Looks the sprite up by name in the shared resource storage and assigns its Asset;
			// the name itself is not kept on the view.
			set { _icon.sprite = Elravan.Resources.ResourceStorage.Instance.Get<Sprite>(value).Asset; }
		}

		private Int32 Level
		{
			get { return ViewModel.Level; }
			// The level is shown one-based, so a view-model Level of 0 appears as 1.
			set { _level.text = (value + 1).ToString(); }
		}

		private Boolean IsDisabled
		{
			get { return ViewModel.IsDisabled; }
			// The disabled and enabled states mirror each other: disabled hides the price block
			// and upgrade icon, shows the deactivation text in _description and desaturates the
			// icon background, while enabled does the reverse.
			set
			{
				_enabled = !value;
				_priceObject.SetActive(!value);
				_description.gameObject.SetActive(value);
				_upgradeIcon.gameObject.SetActive(!value);
				GuiEffect.DesaturateEnable(value, _iconBack.gameObject, this);
			}
		}

		private String DeactivationReasonText
		{
			get { return ViewModel.DeactivationReasonText; }
			set { _description.text = value; }
		}

		private PlayerResources UpgradeCost
		{
			get { return ViewModel.UpgradeCost; }
			set
			{
				// A null cost blanks the old-price text instead of failing; otherwise only the
				// bucks resource is shown, formatted by Formatter.SplitNumber.
				if (value == null)
				{
					_oldPrice.text = string.Empty;
					return;
				}
				_oldPrice.text = Formatter.SplitNumber(value.GetResource("bucks"));
			}
		}

		private PlayerResources DiscountedUpgradeCost
		{
			get { return ViewModel.DiscountedUpgradeCost; }
			set
			{
				// Follows the same null rule as UpgradeCost; this is the price the player actually
				// sees, and IsDiscountedResourcesEnough sets its colour.
				if (value == null)
				{
					_price.text = string.Empty;
					return;
				}
				_price.text = Formatter.SplitNumber(value.GetResource("bucks"));
			}
		}

		private Boolean IsDiscountedResourcesEnough
		{
			get { return ViewModel.IsDiscountedResourcesEnough; }
			set { _price.color = value ? _enoughColor : _notEnoughColor; }
		}
		private Boolean IsDiscounted
		{
			get { return ViewModel.IsDiscounted; }
			// The undiscounted price in _oldPrice is visible only while a discount applies.
			set { _oldPrice.gameObject.SetActive(value); }
		}

		private Int32 DiscountPercent
		{
			get { return ViewModel.DiscountPercent; }
			set
			{
				// The label text is written even when the badge is hidden: 15 shows the badge
				// reading 15%, while 0 hides it.
				var show = value > 0;
				_discountLabelObject.SetActive(show);
				_discountLabel.text = value + "%";
			}
		}

		private Boolean IsAbilitiesMutated
		{
			get { return ViewModel.IsAbilitiesMutated; }
			set { _mutatorFrame.SetActive(value); }
		}
		#endregion

		#region Private members

		/// <summary>
		/// Handles 2 click items: upgrade and icon
		/// </summary>
		private void OnUpdateClicked()
		{
			// A disabled entry gives visual feedback instead of raising UpgradeClicked.
			if (!_enabled)
			{
				PlayExclaimAnimation();
				return;
			}

			if (UpgradeClicked != null)
				UpgradeClicked(ViewModel.CreateDialogEntry());
		}

		private void OnInfoClicked()
		{
			if (InfoClicked != null)
				InfoClicked(ViewModel.CreateDialogEntry());
		}

		private void PlayExclaimAnimation()
		{
			var an = _description.GetComponent<Animator>();
			// If the description has no Animator, the click only logs a warning and nothing
			// visible happens.
			if (an == null)
			{
				Elravan.Log.Tracer.LogWarning("Animator should be defined to play animation", Elravan.Log.TagType.UI);
				return;
			}

			an.Play("Exclaim");
		}

		#endregion

		#region Callback members

		protected override void Start()
		{
			base.Start();

			// The upgrade and icon buttons share OnUpdateClicked, so either one attempts the
			// upgrade.
			_upgradeButton.onClick.AddListener(OnUpdateClicked);
			_iconButton.onClick.AddListener(OnUpdateClicked);
			_infoButton.onClick.AddListener(OnInfoClicked);
		}

		protected override void PrepareBindings()
		{
			base.PrepareBindings();

			// Each Bind pairs a view property with the view-model member of the same name, whose
			// value the property setter writes into the widgets.
			Bind(() => IconSpriteName, vm => vm.IconSpriteName);
			Bind(() => Level, vm => vm.Level);
			Bind(() => IsDisabled, vm => vm.IsDisabled);
			Bind(() => DeactivationReasonText, vm => vm.DeactivationReasonText);
			Bind(() => UpgradeCost, vm => vm.UpgradeCost);
			Bind(() => DiscountedUpgradeCost, vm => vm.DiscountedUpgradeCost);
			Bind(() => IsDiscountedResourcesEnough, vm => vm.IsDiscountedResourcesEnough);
			Bind(() => IsDiscounted, vm => vm.IsDiscounted);
			Bind(() => DiscountPercent, vm => vm.DiscountPercent);
			Bind(() => IsAbilitiesMutated, vm => vm.IsAbilitiesMutated);
		}

		#endregion
	}
}
