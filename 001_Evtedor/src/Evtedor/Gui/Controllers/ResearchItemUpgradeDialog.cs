/*
 * Shows the upgrade card for one research entry, with its cost, duration and two ways to buy. A
 * normal upgrade is paid in "bucks"; an instant upgrade is paid in "real". Init copies the entry's
 * name, costs and duration into fields and wraps entry.StartUpgrade in a callback. It shows the
 * buy buttons only when the entry's upgrade restriction is met. A normal upgrade started while
 * GetUpgradeItemDuration is positive first asks the player to pay to speed up the running upgrade.
 * That speed-up is paid together with a converted price for any missing resources. Spending then
 * goes through ResourceSpendTool, whose callback starts the upgrade and returns to the previous
 * dialog. The preview and top-view handling work as in the info dialog.
 */
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Tools;
using Evtedor.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/UnitUpgradeDialog/ResearchItemUpgradeDialog")]
    public class ResearchItemUpgradeDialog : GuiController
	{
		[SerializeField]
		private Vector3 _previewItemRotation;

		[SerializeField]
		private Text _title;

		[SerializeField]
		private Text _levelLabel;

		[SerializeField]
		private GameObject _levelObject;

		[SerializeField]
		private Button _instantUpgradeButton;

		[SerializeField]
		private Text _instantUpgradePrice;

		[SerializeField]
		private Text _instantUpgradeOldPrice;

		[SerializeField]
		private Text _discountText;

		[SerializeField]
		private GameObject _discountItem;

		[SerializeField]
		private Button _upgradeButton;

		[SerializeField]
		private Text _upgradeDuration;

		[SerializeField]
		private Image _upgradeDurationIcon;

		[SerializeField]
		private GameObject _oldPriceItem;

		[SerializeField]
		private Text _oldPriceText;

		[SerializeField]
		private PriceElement _goldPrice;

		[SerializeField]
		private VerticalLayoutGroup _detailsContainer;

		[SerializeField]
		private GameObject _detailsItemPrefab;

		[SerializeField]
		private GameObject _previewRendererPrefab;

		[SerializeField]
		private RectTransform _imageRect;

		[SerializeField]
		private GameObject _spinner;

		[SerializeField]
		private SpritesMap _spritesMap;

		private PreviewRenderer _previewRenderer;

		/// <summary>
		/// Locale key of the item. It is used for the title and as an argument to the
		/// instant-upgrade question.
		/// </summary>
		private string _name;

		/// <summary>
		/// Passed to MsToFormatedString. A value of 0 hides the duration text and its icon.
		/// </summary>
		private int _duration;

		private Dictionary<string, int> _upgradeCost;

		private Dictionary<string, int> _oldCost;

		/// <summary>
		/// The instant price as a resource set holding only the "real" key.
		/// </summary>
		private PlayerResources _instantCost;

		/// <summary>
		/// Wraps entry.StartUpgrade so Upgrade can run after Init without keeping the entry itself.
		/// </summary>
		private Action<bool, bool> _startUpgradeCallback;

		private Action _prevDialogCallback;

		public void Init(InfoDialogEntry entry, Action callback)
		{
			_guiManager.TopChanged += OnTopChanged;
			_prevDialogCallback = callback;
			_name = entry.Name;
			_startUpgradeCallback = delegate(bool instantly, bool hasFreeBuilders)
			{
				entry.StartUpgrade(instantly, hasFreeBuilders);
			};
			int level = entry.Level;
			_title.text = Locale.TryGet(_name).ToUpperInvariant();
			_levelLabel.text = Locale.TryGet("formated_level", level + 1).ToUpperInvariant();
			// When the restriction is unmet, the level object is shown and both buy buttons are
			// hidden.
			bool enabled = _dataCenter.RestrictionManager.IsRestrictionSatisfied(entry.UpgradeRestriction, out var _);
			_levelObject.SetActive(!enabled);
			_upgradeCost = entry.UpgradeCost;
			_oldCost = entry.OldUpgradeCost;
			_duration = entry.UpgradeDuration;
			_instantUpgradeButton.gameObject.SetActive(enabled);
			_instantCost = PlayerResources.Create(new Dictionary<string, int>
			{
				{
					"real",
					entry.InstantUpgradeCost
				}
			});
			if (enabled)
			{
				_instantUpgradePrice.text = Formatter.SplitNumber(entry.InstantUpgradeCost);
				// A discount is shown only when the current instant price differs from the old
				// one.
				bool hasDiscount = entry.InstantUpgradeCost != entry.OldInstantUpgradeCost;
				_instantUpgradeOldPrice.gameObject.SetActive(hasDiscount);
				if (hasDiscount)
				{
					_instantUpgradeOldPrice.gameObject.SetActive(value: true);
					_instantUpgradeOldPrice.text = Formatter.SplitNumber(entry.OldInstantUpgradeCost);
					_discountItem.gameObject.SetActive(value: true);
					_discountText.text = $"{entry.Discount}%";
				}
			}
			_upgradeButton.gameObject.SetActive(enabled);
			_upgradeDuration.text = Converter.MsToFormatedString(_duration);
			_upgradeDuration.gameObject.SetActive(_duration > 0);
			_upgradeDurationIcon.gameObject.SetActive(_duration > 0);
			if (enabled)
			{
				// The bucks price is filled only when upgrading is allowed.
				SetupPrice();
			}
			InitializeDetails(entry.GetDetails(true, false));
			InitializePreview(entry);
		}

		private PlayerResources GetInstantUpgradeCost()
		{
			return _instantCost;
		}

		private void SetupPrice()
		{
			PlayerResources resources = PlayerResources.Create(_upgradeCost);
			// The last argument marks the price as unaffordable when the player's resources are
			// short.
			_goldPrice.Init(_spritesMap.GetSprite("bucks"), resources["bucks"], !_dataCenter.PlayerModel.IsResourcesEnough(resources));
			// The old bucks price appears only when an old cost exists and differs. For example, a
			// current 900 against an old 1000 shows 1000 as the old price.
			bool hasOldPrice = _oldCost != null && resources["bucks"] != _oldCost["bucks"];
			_oldPriceItem.SetActive(hasOldPrice);
			if (hasOldPrice)
			{
				_oldPriceText.text = Formatter.SplitNumber(_oldCost["bucks"]);
			}
		}

		private void InitializeDetails(List<ItemDetailsEntry> entries)
		{
			foreach (ItemDetailsEntry entry in entries)
			{
				InfoDetailsElement infoDetailsElement = global::GameObjectExtensions.InstantiateInParent<InfoDetailsElement>(_detailsItemPrefab.gameObject, _detailsContainer.transform, false);
				infoDetailsElement.Init(entry, _spritesMap);
			}
		}

		private void InitializePreview(InfoDialogEntry entry)
		{
			_previewRenderer = global::GameObjectExtensions.InstantiateInParent<PreviewRenderer>(_previewRendererPrefab, null, false);
			_previewRenderer.Init(entry.PrefabId, _imageRect, _previewItemRotation, entry.Rotatable, delegate(bool loading)
			{
				_spinner.SetActive(loading);
			}, delegate
			{
				OnPreviewLoaded();
			});
		}

		private void OnPreviewLoaded()
		{
			ShowPreview();
		}

		protected override void OnOpened()
		{
			ShowPreview();
		}

		private void ShowPreview()
		{
			if (_isDialogOpened && !(_previewRenderer == null))
			{
				_previewRenderer.Show(show: true);
				_spinner.SetActive(!_previewRenderer.IsLoaded);
			}
		}

		public void OnBackClicked()
		{
			if (_prevDialogCallback != null)
			{
				_prevDialogCallback();
			}
			Close();
		}

		public void OnInstantUpgradeClicked()
		{
			PlayerResources instantUpgradeCost = GetInstantUpgradeCost();
			int resource = instantUpgradeCost.GetResource("real");
			// Asks the player to confirm the "real" price. OK calls OnUpgradeClicked(true), which
			// skips the busy check. If the player lacks enough "real", this dialog closes.
			SimpleDialog simpleDialog = _guiManager.ShowDialog<SimpleDialog>(true, false);
			simpleDialog.InitOkDialogWithArgs("instant_upgrade_label", "instant_upgrade_dialog_question", resource.ToString(), Locale.TryGet(_name), Formatter.SplitNumber(resource));
			simpleDialog.InitCostCheck(instantUpgradeCost);
			simpleDialog.OnOkCallback += delegate
			{
				OnUpgradeClicked(instantly: true);
			};
			simpleDialog.OnNotEnougthRealCallback += Close;
		}

		public void OnUpgradeClicked(bool instantly)
		{
			int upgradeItemDuration = _dataCenter.ResearchModel.GetUpgradeItemDuration();
			Action<bool, bool> startUpgradeCallback = _startUpgradeCallback;
			PlayerResources upgradeCost = PlayerResources.Create(_upgradeCost);
			// A positive duration together with a normal upgrade means another upgrade is in
			// progress, so the player must pay to speed it up first.
			if (upgradeItemDuration > 0 && !instantly)
			{
				AcademyModel academyModel = _dataCenter.MapModel.AcademyModel;
				// The speed-up price is based on the time left on the academy (end time minus now)
				// and on the upgrade duration.
				Dictionary<string, int> speedUpCost = _logic.Queries.GetSpeedUpCost(academyModel.State.endTime - _logic.TimeProvider.GetTime(), upgradeItemDuration, "upgrades");
				PlayerResources playerResources = PlayerResources.Create(speedUpCost);
				string langKey = "research_in_progress_label";
				string questionLangKey = "research_in_progress_question";
				// The missing resources are priced through GetResourcesCost and swapped into the
				// cost for what is missing. The adjusted cost is then added to the speed-up price,
				// so the confirmation shows one total.
				if (!_dataCenter.PlayerModel.IsResourcesEnough(upgradeCost, out PlayerResources shortage))
				{
					PlayerResources data = PlayerResources.Create(_logic.Queries.GetResourcesCost(shortage.GetData(), "upgrades"));
					upgradeCost += data - shortage;
					playerResources += upgradeCost;
					questionLangKey = "research_in_progress_and_res_required_question";
				}
				int resource = playerResources.GetResource("real");
				SimpleDialog simpleDialog = _guiManager.ShowDialog<SimpleDialog>(true, false);
				simpleDialog.InitOkDialogWithArgs(langKey, questionLangKey, resource.ToString(), Formatter.SplitNumber(resource));
				simpleDialog.InitCostCheck(playerResources);
				// The callback captures the adjusted upgradeCost and the upgrade callback, so it
				// still works after the fields change.
				simpleDialog.OnOkCallback += delegate
				{
					_dataCenter.ResearchModel.TrySpeedUpUpgrade();
					Upgrade(instantly: false, startUpgradeCallback, upgradeCost);
				};
			}
			else
			{
				Upgrade(instantly, startUpgradeCallback, upgradeCost);
			}
		}

		private void Upgrade(bool instantly, Action<bool, bool> startUpgradeCallback, PlayerResources upgradeCost)
		{
			// An instant upgrade spends the "real" price. Otherwise the passed cost is spent,
			// which may include the shortage adjustment.
			PlayerResources arg = instantly ? GetInstantUpgradeCost() : upgradeCost;
			ResourceSpendTool.Process(arg, _guiManager, _dataCenter.PlayerModel.GetResourcesCost, _dataCenter.PlayerModel.Resources, delegate(bool enough, bool hasFreeBuilders)
			{
				if (startUpgradeCallback != null)
				{
					startUpgradeCallback(instantly, !enough);
				}
				// OnBackClicked reopens the previous dialog and then closes this one.
				OnBackClicked();
			}, null, null);
		}

		public override void Close()
		{
			// The preview is destroyed before the base close because it is not parented under the
			// dialog.
			DestroyPreviewRenderer();
			base.Close();
		}

		private void OnTopChanged(IGuiView view)
		{
			if (!(_previewRenderer == null) && GameStateManager.GameState != GameState.Location)
			{
				// The renderer stays active only while this dialog is the top view, and only
				// outside the Location state.
				_previewRenderer.gameObject.SetActive(object.ReferenceEquals(view, this));
			}
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			DestroyPreviewRenderer();
			// Unsubscribes and drops both callbacks so a disposed dialog keeps no references to
			// the entry or to the previous dialog.
			_guiManager.TopChanged -= OnTopChanged;
			_startUpgradeCallback = null;
			_prevDialogCallback = null;
		}

		private void DestroyPreviewRenderer()
		{
			// Clearing the field after Destroy makes the second call from Close or OnDispose do
			// nothing.
			if (!(_previewRenderer == null) && !(_previewRenderer.gameObject == null))
			{
				UnityEngine.Object.Destroy(_previewRenderer.gameObject);
				_previewRenderer = null;
			}
		}
	}
}
