/*
 * Builds and runs the upgrade dialog for one map item. It shows the next level's title, any
 * restrictions, the instant and regular upgrade prices, detail rows, newly unlocked items and a 3D
 * preview. Init is the entry point and can run again on the same instance, so it first tears down
 * what it built last time. It then derives restriction flags from the model, toggles widgets from
 * them and starts an asynchronous preview load that ShowPreview reveals only once the dialog is
 * open. Upgrade clicks go through a ResourceSpendTool. The upgrade's completion callback either
 * closes the dialog or re-runs Init for the following level.
 */
using System;
using System.Collections.Generic;
using Evtedor.Common;
using Evtedor.Extension;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Elements.Tooltips;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Tools;
using Evtedor.Utils;
using Elravan.Common.Resources;
using Elravan.Locale;
using Elravan.Log;
using Elravan.Resources;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;
using DisplayMode = Elravan.Gui.DisplayMode;

namespace Evtedor.Gui.Controllers.Upgrade
{
    [Resource("Gui/UpgradeDialog")]
    public class UpgradeDialog : GuiController
    {
        [SerializeField] private Text _title;

        [SerializeField] private Text _levelLabel;

        [SerializeField] private GameObject _levelObject;

        [SerializeField] private Button _instantUpgradeButton;

        [SerializeField] private Text _instantUpgradeOldPrice;

        [SerializeField] private GameObject _discountItem;

        [SerializeField] private Text _discountText;

        [SerializeField] private Text _instantUpgradePrice;

        [SerializeField] private Text _instantUpgradeLabel;

        [SerializeField] private Button _gotoHeadquartersButton;

        [SerializeField] private Text _gotoHeadquartersButtonLabel;

        [SerializeField] private RectTransform _layout;

        [SerializeField] private Text _restrictionsLabel;

        [SerializeField] private Text _restrictionLevel;

        [SerializeField] private GameObject _restrictionLevelObject;

        [SerializeField] private Text _headquartersRestriction;

        [SerializeField] private Text _description;

        [SerializeField] private Button _upgradeButton;

        [SerializeField] private Text _upgradeLabel;

        [SerializeField] private Text _upgradeDuration;

        [SerializeField] private Image _upgradeDurationIcon;

        [SerializeField] private Image _leftBackground;

        [SerializeField] private VerticalLayoutGroup _detailsContainer;

        [SerializeField] private RectTransform _priceContainer;

        [SerializeField] private UpgradeNewItemsElement _newItemsBlock;

        [SerializeField] private GameObject _priceItemPrefab;

        [SerializeField] private GameObject _detailsItemPrefab;

        [SerializeField] private GameObject _previewRendererPrefab;

        /// <summary>
        /// Rotation handed to the preview renderer when the model is instantiated for display.
        /// </summary>
        [SerializeField] private Vector3 _previewItemRotation;

        [SerializeField] private RectTransform _imageRect;

        /// <summary>
        /// Visibility is driven both by the preview renderer, which receives SetActive as a
        /// callback, and by ShowPreview.
        /// </summary>
        [SerializeField] private GameObject _spinner;

        [SerializeField] private SpritesMap _spritesMap;

        /// <summary>
        /// Item being shown. It is set by Init and nulled in OnDispose, which is why Upgrade works
        /// from a local copy.
        /// </summary>
        private IMapItemModel _model;

        private PreviewRenderer _previewRenderer;

        /// <summary>
        /// Released and cleared by ClearPreviewRenderer together with the preview.
        /// </summary>
        private IResource<Sprite> _flagResource;

        /// <summary>
        /// Instant-upgrade cost from the model. When a sale is active, Init overwrites its "real"
        /// entry with the discounted amount, so the confirmation dialog and the spend both use the
        /// reduced price.
        /// </summary>
        private PlayerResources _instantUpgradeCost;

        #region GuiController implementations

        /// <summary>
        /// Runs again after an instant upgrade and when switching to the headquarters, so
        /// ClearContent must run first to avoid duplicated price, detail and item rows.
        /// </summary>
        public void Init(IMapItemModel model)
        {
            ClearContent();

            _guiManager.TopChanged += OnTopChanged;
            _model = model;
            // The model's level is shown offset by one: Level 0 displays as level 1 with the title
            // "upgrade to 2".
            _title.text = string.Format(Locale.TryGet("upgrade_to"), model.Level + 2).ToUpperInvariant();
            _levelLabel.text =
                string.Format(Locale.TryGet("formated_level").ToUpperInvariant(), model.Level + 1);

            // Restriction and duration come from the level's upgrade section. Without it the
            // restriction stays null and the duration stays 0, which hides the duration text and
            // icon below.
            var nextLevelDef = model.MapItemLevelDef;
            RestrictionsDef restriction = null;
            long duration = 0;

            if (nextLevelDef.upgrade != null)
            {
                restriction = nextLevelDef.upgrade.restriction;
                duration = (long)nextLevelDef.upgrade.duration;
            }

            var isRestrictedWithPlayerLevel = _model.IsUpgrageRestrictedWithPlayerLevel();
            var isRestrictedWithClanLevel = _model.IsUpgrageRestrictedWithClanLevel();
            var isRestrictedWithHeadquartersLevel = _model.IsUpgrageRestrictedWithHeadquartesLevel();
            var isRestricted = isRestrictedWithHeadquartersLevel || isRestrictedWithPlayerLevel || isRestrictedWithClanLevel;

            // can we upgrade model
            var isUpgradable = model.IsUpgradable;

            // is upgrading builders base model
            var isBuildersBase = model is BuildersBaseModel;

            // The plain level line replaces the upgrade panel when no upgrade can be offered.
            _levelObject.SetActive(!isUpgradable || isRestricted);

            // HandleRestrictions may turn the description back on with a restriction hint, so this
            // is only the initial visibility.
            _description.gameObject.SetActive((!isUpgradable || isBuildersBase) && !isRestricted);
            _description.text = Locale.TryGet(model.MapItemDef.desc);

            _instantUpgradeButton.gameObject.SetActive(isUpgradable && !isRestricted);

            // instant upgrade discount
            var discountAvailable = _model.IsUpgradeDiscountAvailable;

            _instantUpgradeOldPrice.gameObject.SetActive(discountAvailable);

            //instant upgrade price
            _instantUpgradeCost = model.GetInstantUpgradeCost();
            // Read before the discount branch overwrites the same "real" entry, so the
            // struck-through old price stays the undiscounted one.
            var originalPrice = _instantUpgradeCost["real"];

            // setup discount item
            _discountItem.gameObject.SetActive(discountAvailable);

            if (discountAvailable)
            {
                _instantUpgradeOldPrice.text = Formatter.SplitNumber(originalPrice);

                var discount = _dataCenter.SalesModel.GetActiveUpgradeSale().type.upgrades.discount;
                // The discount is a percentage. For example, an original price of 250 with
                // discount 20 gives 250 × 0.8 = 200, and 99 with discount 15 gives 84.15, which is
                // truncated to 84.
                var discountedPrice = (int) (originalPrice * ((100 - discount) / 100f));

                // Writes the reduced price back so OnUpgradeInstantlyClicked charges it.
                _instantUpgradeCost.SetResource("real", discountedPrice);
                _instantUpgradePrice.text = Formatter.SplitNumber(discountedPrice);

                _discountText.text = string.Format("{0}%", discount);
            }
            else
            {
                _instantUpgradePrice.text = Formatter.SplitNumber(originalPrice);
            }

            _instantUpgradeLabel.text = Locale.TryGet("instant_upgrade_button");

            _leftBackground.gameObject.SetActive(isUpgradable && !isRestricted);
            _upgradeButton.gameObject.SetActive(isUpgradable && !isRestricted && !isBuildersBase);

            // The duration is in milliseconds; a zero duration hides both the text and its icon.
            _upgradeDuration.text = Converter.MsToFormatedString(duration, false, false, false);
            _upgradeDuration.gameObject.SetActive(duration > 0);
            _upgradeDurationIcon.gameObject.SetActive(duration > 0);

            _upgradeLabel.text = Locale.TryGet("upgrade_button");

            // HandleRestrictions accepts a null restriction for items without upgrade data.
            HandleRestrictions(isUpgradable, isRestrictedWithPlayerLevel, isRestrictedWithClanLevel,
                isRestrictedWithHeadquartersLevel, restriction);

            // Adjusts the layout's left offset to its right offset scaled by the parent's
            // horizontal scale, keeping the vertical offset, in the cases listed here.
            if (isRestrictedWithPlayerLevel || isRestrictedWithClanLevel || !_dataCenter.MapModel.HeadquartersModel.IsUpgradable || isBuildersBase)
            {
                // this is a dirty fix for scale parameter (field with goto-button is disabled)
                _layout.offsetMin = new Vector2(_layout.offsetMax.x * _layout.parent.localScale.x, _layout.offsetMin.y);
            }

            // Same condition as the regular upgrade button's visibility, so price rows are built
            // only when that button is shown.
            if (isUpgradable && !isRestricted && !isBuildersBase)
            {
                SetupPrice();
            }

            InitializeDetails(model.GetDetailsInfo(true));

            // For an upgradable item the preview uses the idle state of the next level's
            // definition: with Level 2 it reads levels[3]. Otherwise the item's current prefab is
            // used.
            var prefabId = isUpgradable ? model.MapItemDef.levels[model.Level + 1].states["idle"].prefabId : model.GetPrefabId();
            InitializePreview(prefabId);
        }

        /// <summary>
        /// Releases the preview before asking the GUI manager to close this dialog.
        /// </summary>
        public void OnCloseClicked()
        {
            ClearPreviewRenderer();
            _guiManager.Close(this);
        }

        /// <summary>
        /// The preview may finish loading before the dialog is open; ShowPreview is called here as
        /// well so it appears in either order.
        /// </summary>
        protected override void OnOpened()
        {
            ShowPreview();
        }

        #endregion

        /// <summary>
        /// Destroys every child of the details and price containers and of the new-items block,
        /// then releases the preview renderer.
        /// </summary>
        private void ClearContent()
        {
            _detailsContainer.transform.RemoveAllChildren(go => true);
            _newItemsBlock.Clear();
            _priceContainer.transform.RemoveAllChildren(go => true);

            ClearPreviewRenderer();
        }

        /// <summary>
        /// Sets visibility and text of the restriction widgets. The headquarters hint and the
        /// player or clan level hint are handled independently, and the latter also replaces the
        /// description text.
        /// </summary>
        private void HandleRestrictions(bool isUpgradable, bool isRestrictedWithPlayerLevel,
            bool isRestrictedWithClanLevel, bool isRestrictedWithHeadquartersLevel, RestrictionsDef restriction)
        {
            // Stays 0 when there is no restriction data; the return value of
            // HasHeadquartersRestriction is not used, only its out value.
            int requiredHqLevel = 0;
            if (restriction != null)
            {
                restriction.HasHeadquartersRestriction(out requiredHqLevel);
            }

            _headquartersRestriction.gameObject.SetActive(isUpgradable && isRestrictedWithHeadquartersLevel);

            _restrictionsLabel.gameObject.SetActive(isUpgradable &&
                                                    (isRestrictedWithPlayerLevel || isRestrictedWithClanLevel));
            _restrictionLevelObject.gameObject.gameObject.SetActive(isUpgradable &&
                                                                    (isRestrictedWithPlayerLevel || isRestrictedWithClanLevel));

            var headquartersIsUpgradable = _dataCenter.MapModel.HeadquartersModel.IsUpgradable;

            // A headquarters restriction while the headquarters cannot be upgraded any further is
            // unreachable for the player, so it is reported as a data error.
            if (isRestrictedWithHeadquartersLevel && !headquartersIsUpgradable)
            {
                Tracer.LogError("Upgrade restriction contains headquarters level more than total number of headquarters levels", TagType.UI);
            }

            // The goto button appears only when the headquarters level is the sole blocker and the
            // headquarters can still be upgraded.
            _gotoHeadquartersButton.gameObject.SetActive(isUpgradable && headquartersIsUpgradable &&
                                                         isRestrictedWithHeadquartersLevel &&
                                                         !(isRestrictedWithPlayerLevel ||
                                                           isRestrictedWithClanLevel));
            _gotoHeadquartersButtonLabel.text = Locale.TryGet("goto_button");

            if (isRestrictedWithHeadquartersLevel)
            {
                // Shown with the same one-based offset as other levels: a required level of 4
                // displays as 5.
                _headquartersRestriction.text = Locale.TryGet("need_to_upgrade_headquarters", requiredHqLevel + 1);
            }

            if (isRestrictedWithPlayerLevel || isRestrictedWithClanLevel)
            {
                _restrictionsLabel.text = Locale.TryGet("need_player_level", string.Empty);
                // Shows the player level requirement plus one, or nothing when none is set.
                _restrictionLevel.text = restriction.playerLevel.HasValue
                    ? (restriction.playerLevel.Value+1).ToString()
                    : string.Empty;

                // Overrides the description visibility that Init set, so the hint shows even when
                // the item is restricted.
                _description.gameObject.SetActive(true);
                _description.text = Locale.TryGet("need_player_level_hint");
            }
        }

        /// <summary>
        /// Creates one price row per resource of the regular upgrade cost, in GetDataSorted order.
        /// A row is flagged when its resource key also appears in the restrictions that
        /// GetUpgradeCost returns.
        /// </summary>
        private void SetupPrice()
        {
            PlayerResources nextLevelCost;
            PlayerResources restrictions;
            var upgradeCost = _model.GetUpgradeCost(out nextLevelCost, out restrictions);

            var priceList = upgradeCost.GetDataSorted();

            foreach (var price in priceList)
            {
                var priceItemObject = Instantiate(_priceItemPrefab);

                if (priceItemObject != null)
                {
                    var t = priceItemObject.transform as RectTransform;
                    // Passing false keeps the prefab's local layout values instead of preserving
                    // its world position under the container.
                    t.SetParent(_priceContainer, false);
                }

                var priceElement = priceItemObject.GetComponent<PriceElement>();
                priceElement.Init(_spritesMap.GetSprite(price.Key), price.Value, restrictions != null && restrictions.GetData().ContainsKey(price.Key));
            }
        }

        /// <summary>
        /// Shows the new-items block only for models implementing INewItemsContainable that return
        /// a non-empty list. The model's detail rows are followed by an experience row when the
        /// upgrade grants experience above 0.
        /// </summary>
        private void InitializeDetails(List<ItemDetailsEntry> details)
        {
            var newDetails = new List<ItemDetailsEntry>();

            var newItemsModel = _model as INewItemsContainable;
            var newItems = newItemsModel != null ? newItemsModel.GetNewLevelItems() : null;

            if (newItems != null && newItems.Count > 0)
            {
                _newItemsBlock.Init(newItems, newItemsModel.UseStateView);
            }
            else
            {
                _newItemsBlock.gameObject.SetActive(false);
            }

            newDetails.AddRange(details);

            if (_model.MapItemLevelDef.upgrade != null && _model.MapItemLevelDef.upgrade.exp > 0)
            {
                newDetails.Add(new ItemDetailsEntry(
                    Locale.TryGet("experience"), "experience", null,
                    Locale.TryGet("tooltip_experience"),
                    Formatter.SplitNumber(_model.MapItemLevelDef.upgrade.exp)));
            }

            foreach (var detail in newDetails)
            {
                // One InfoDetailsElement per entry, created inside the details container that
                // ClearContent empties.
                var item = _detailsItemPrefab.InstantiateInParent<InfoDetailsElement>(_detailsContainer.transform);

                item.Init(detail, _spritesMap);
            }
        }

        /// <summary>
        /// Creates a new renderer object each call; the previous one was destroyed by ClearContent.
        /// The spinner's SetActive and OnPreviewLoaded are handed over as callbacks.
        /// </summary>
        private void InitializePreview(string prefabId)
        {
            _previewRenderer = _previewRendererPrefab.InstantiateInParent<PreviewRenderer>();
            _previewRenderer.Init(prefabId, _imageRect, _previewItemRotation, false, _spinner.SetActive, OnPreviewLoaded);
        }

        /// <summary>
        /// For resource storage models, passes the fill status to the preview's render helper
        /// before revealing it.
        /// </summary>
        private void OnPreviewLoaded(GameObject previewObject)
        {
            var ribute = _model as ResStorageModel;
            if (ribute != null)
            {
                previewObject.GetComponent<Fx.RenderHelper>().SetDisableFactor(ribute.GetFilledStatus());
            }

            ShowPreview();
        }

        /// <summary>
        /// Shows the renderer and keeps the spinner visible while the renderer reports it is not
        /// yet loaded.
        /// </summary>
        private void ShowPreview()
        {
            // it is possible to dispose UpgradeDialog while preview scene is loading 
            if (!_isDialogOpened)
            {
                return;
            }

            // _previewRenderer may be set to null while loading
            if (_previewRenderer != null)
            {
                _previewRenderer.Show(true);
                _spinner.SetActive(!_previewRenderer.IsLoaded);
            }
        }

        /// <summary>
        /// Can be called repeatedly, since both fields are nulled after release. It runs from Init,
        /// close, dispose and AnimateClose.
        /// </summary>
        private void ClearPreviewRenderer()
        {
            if (_flagResource != null)
            {
                _flagResource.Dispose();
                _flagResource = null;
            }

            // The gameObject check also covers a renderer whose object Unity has already
            // destroyed.
            if (_previewRenderer != null && _previewRenderer.gameObject != null)
            {
                Destroy(_previewRenderer.gameObject);
                _previewRenderer = null;
            }
        }

        #region Button clicks

        /// <summary>
        /// Asks for confirmation with a cost check before the instant upgrade. OK upgrades
        /// instantly and spends premium currency; lacking premium currency closes this dialog.
        /// </summary>
        public void OnUpgradeInstantlyClicked()
        {
            var instantPrice = _instantUpgradeCost.GetResource("real");

            var dialog =
                _guiManager.ShowDialog<SimpleDialog>();
            dialog.InitOkDialogWithArgs("instant_upgrade_label", "instant_upgrade_dialog_question",
                instantPrice.ToString(),
                Locale.TryGet(_model.MapItemDef.name), Formatter.SplitNumber(instantPrice));

            dialog.InitCostCheck(_instantUpgradeCost);
            dialog.OnOkCallback += () => Upgrade(_instantUpgradeCost, true, true);
            dialog.OnNotEnougthRealCallback += Close;
        }

        public void OnUpgradeClicked()
        {
            // The regular upgrade asks the model for a fresh cost rather than reusing the instant
            // cost.
            Upgrade(_model.GetUpgradeCost(), false, false);
        }

        /// <summary>
        /// Validates resources through ResourceSpendTool and chooses how to upgrade. Valid
        /// resources upgrade directly; an instant upgrade with enough resources upgrades directly;
        /// the carrier game state upgrades without premium spending. Any other case shows the
        /// tool's dialog.
        /// </summary>
        private void Upgrade(PlayerResources price, bool instantly, bool spendReal)
        {
            if (_closing)
            {
                return;
            }

            // Captured locally so the callbacks still reach the model after OnDispose nulls
            // _model.
            var model = _model;
            Action afterUpgrade = () =>
            {
                // _model may be set to null if UpgradeDialog is closed
                if (_closing)
                {
                    return;
                }

                // After an instant upgrade of an item that can still go higher, the dialog
                // re-initialises for the next level; every other case closes it.
                if (!instantly || !model.IsUpgradable)
                {
                    _guiManager.Close(this);
                }
                else
                {
                    Init(model);
                }
            };

            var tool = new ResourceSpendTool(price, _guiManager, _dataCenter.PlayerModel.Resources,
                _dataCenter.PlayerModel.GetResourcesCost);

            if (tool.Validate(true, _dataCenter.MapModel))
            {
                model.Upgrade(instantly, spendReal, afterUpgrade);
            }
            else if (instantly && tool.ResourcesEnough)
            {
                // Here ResourcesEnough is true, so the spend flag reduces to spendReal.
                model.Upgrade(instantly, !tool.ResourcesEnough || spendReal, afterUpgrade);
            }
            else if (GameStateTools.IsCarrier(GameStateManager.GameState))
            {
                model.Upgrade(instantly, false, afterUpgrade);
            }
            else
            {
                // Both the shop and the optional action leave this dialog. When the market closes,
                // they restore the GUI and reopen an UpgradeDialog for the captured model. The
                // shop path subscribes before closing, and the optional path closes first. OK
                // upgrades, spending premium currency when resources are short.
                var dialog = tool.InitDialog();
                if (dialog != null)
                {
                    dialog.OnShopEntered += () =>
                    {
                        _guiManager.TryGet<ScreenMarket>(screenMarket =>
                        {
                            screenMarket.CloseCallback += () =>
                            {
                                GuiManagerTools.ShowGui(_guiManager, _dataCenter, _logic.Clan);

                                if (model != null)
                                {
                                    _guiManager.TryGetOrCreate<UpgradeDialog>(DisplayMode.DialogAddFront, true)
                                        .Init(model);
                                }
                            };
                        });
                        Close();
                    };
                    dialog.OnOptionalCallback += () =>
                    {
                        Close();
                        _guiManager.TryGet<ScreenMarket>(screenMarket =>
                        {
                            screenMarket.CloseCallback += () =>
                            {
                                GuiManagerTools.ShowGui(_guiManager, _dataCenter, _logic.Clan);

                                if (model != null)
                                {
                                    _guiManager.TryGetOrCreate<UpgradeDialog>(DisplayMode.DialogAddFront, true)
                                        .Init(model);
                                }
                            };
                        });
                    };
                    dialog.OnOkCallback += () =>
                        model.Upgrade(instantly, !tool.ResourcesEnough || spendReal, afterUpgrade);
                }
                else
                {
                    // No dialog is offered, so the completion callback runs without an upgrade and
                    // closes or refreshes this dialog.
                    afterUpgrade.Invoke();
                }
            }
        }

        /// <summary>
        /// When the headquarters is already upgrading, offers a speed-up and closes this dialog.
        /// Otherwise this dialog is re-initialised to show the headquarters upgrade.
        /// </summary>
        public void OnGotoHeadquartersClicked()
        {
            var headquartersModel = _dataCenter.MapModel.HeadquartersModel;
            if (headquartersModel.State.stateId == "upgrade")
            {
                SpeedupDialog.Show(_guiManager,
                                   new StringsEntry("speed_up_dialog_label", "upgrade_speed_up_dialog_question", headquartersModel.MapItemDef.name),
                                   headquartersModel.TickingStateInfo.GetSpeedUpCost(),
                                   () => headquartersModel.SpeedUp(null));
                _guiManager.Close(this);
            }
            else
            {
                Init(_dataCenter.MapModel.HeadquartersModel);
            }
        }

        #endregion

        /// <summary>
        /// Unsubscribes from TopChanged before the model is dropped. Pending upgrade callbacks
        /// check _closing before using this dialog.
        /// </summary>
        protected override void OnDispose()
        {
            _guiManager.TopChanged -= OnTopChanged;

            ClearPreviewRenderer();

            _model = null;

            base.OnDispose();
        }

        /// <summary>
        /// Keeps the preview object active only while this dialog is the top view. In the
        /// MapPreview game state its visibility is left untouched.
        /// </summary>
        private void OnTopChanged(IGuiView view)
        {
            if (_previewRenderer != null && GameStateManager.GameState != GameState.MapPreview)
            {
                _previewRenderer.gameObject.SetActive(object.ReferenceEquals(view, this));
            }
        }

        /// <summary>
        /// Releases the preview before the close animation runs, so the 3D preview does not linger
        /// during it.
        /// </summary>
        public override void AnimateClose(Action done)
        {
            ClearPreviewRenderer();

            base.AnimateClose(done);
        }
    }
}
