/*
 * Builds the dialog for upgrading a clan map item to its next level and sends the upgrade request.
 * Init fills the title, the details list, the price, the duration, the restriction notices and a
 * 3D preview of the target level, all read from the model passed in. HandleRestrictions decides
 * which of the overlapping labels, the description and the upgrade button are visible, and can
 * overwrite visibility that Init set just before it. The preview renderer is created
 * asynchronously, so both the load callback and the dialog's opening try to show it.
 * OnUpgradeClicked either upgrades or explains the missing builders or resources, and closes the
 * dialog in both cases.
 */
using System.Collections.Generic;
using Elravan.Locale;
using Elravan.Log;
using Evtedor.Clan;
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Upgrade;
using Evtedor.Gui.Data;
using Evtedor.Tools;
using Evtedor.Utils;
using Debug = System.Diagnostics.Debug;

namespace Evtedor.Gui.Controllers.Clans
{
    [Resource("Gui/Clans/UpgradeDialog")]
    public class ClanUpgradeDialog : GuiController
    {
        [SerializeField]
        private Text _title;

        [SerializeField]
        private GameObject _priceItemPrefab;

        [SerializeField]
        private GridLayoutGroup _priceContainer;

        [SerializeField]
        private UpgradeNewItemsElement _newItemsBlock;

        [SerializeField]
        private GameObject _detailsItemPrefab;

        [SerializeField]
        private RectTransform _detailsContainer;

        [SerializeField]
        private GameObject _previewRendererPrefab;

        [SerializeField]
        private Vector3 _previewItemRotation;

        [SerializeField]
        private RectTransform _imageRect;

        [SerializeField]
        private GameObject _spinner;

        [SerializeField]
        private Text _upgradeDuration;

        [SerializeField]
        private Button _upgradeButton;

        [SerializeField]
        private RectTransform _layout;

        [SerializeField]
        private Text _restrictionsLabel;

        [SerializeField]
        private Text _restrictionLevel;

        [SerializeField]
        private GameObject _restrictionLevelObject;

        [SerializeField]
        private Text _description;

        [SerializeField]
        private GameObject _roleDescObject;

        [SerializeField]
        private SpritesMap _spritesMap;

        /// <summary>
        /// Set once by Init; every later method reads its level definitions, so Init must run
        /// before the dialog is shown or clicked.
        /// </summary>
        private IMapItemModel _model;
        /// <summary>
        /// Owned by this dialog: created in InitializePreview and destroyed by
        /// ClearPreviewRenderer, which sets it back to null.
        /// </summary>
        private PreviewRenderer _previewRenderer;

        /// <summary>
        /// Must be called once per dialog instance: it subscribes to TopChanged, which OnDispose
        /// removes, so a second call would add a second subscription.
        /// </summary>
        public void Init(IMapItemModel model)
        {
            _model = model;

            _guiManager.TopChanged += OnTopChanged;

            // The next level is levels[Level + 1] while the title shows Level + 2, so displayed
            // numbers are the index plus one; at Level 0 the title shows 2.
            _title.text = string.Format(Locale.TryGet("upgrade_to").ToUpper(), _model.Level + 2);

            InitializeDetails(model.GetDetailsInfo(true));

            // Stays null when the level has no upgrade definition.
            RestrictionsDef restriction = null;
            if (_model.MapItemLevelDef.upgrade != null)
            {
                restriction = _model.MapItemLevelDef.upgrade.restriction;
            }

            var isUpgradable = _model.IsUpgradable;
            // Defaults to restricted, so without a clan or without the current user among its
            // members the upgrade button stays hidden.
            var isRestrictedWithRole = true;
            ClanMember member;
            if (_logic.Clan != null && _logic.Clan.members.TryGetValue(_logic.Data.self.userId, out member))
            {
                isRestrictedWithRole = !ClanMemberRole.Create(member).CanEditCarrierItems();
            }

            var isRestrictedWithClanLevel = _model.IsUpgrageRestrictedWithClanLevel();
            var isRestrictedWithHeadquartesLevel = _model.IsUpgrageRestrictedWithHeadquartesLevel();

            // The description starts visible only when the item cannot be upgraded and no level
            // restriction applies; HandleRestrictions may turn it on again with restriction text.
            _description.gameObject.SetActive(!isUpgradable && !isRestrictedWithHeadquartesLevel && !isRestrictedWithClanLevel);
            _priceContainer.gameObject.SetActive(isUpgradable && !isRestrictedWithClanLevel && !isRestrictedWithHeadquartesLevel);

            HandleRestrictions(isUpgradable, isRestrictedWithClanLevel, isRestrictedWithHeadquartesLevel, isRestrictedWithRole, restriction);

            // Price and duration are filled only when the upgrade is actually possible, the same
            // condition that shows the price container.
            if (isUpgradable && !isRestrictedWithClanLevel && !isRestrictedWithHeadquartesLevel)
            {
                SetupPrice();
                // The definition's duration is read as milliseconds, cast to long and formatted.
                _upgradeDuration.text = ((long)_model.MapItemLevelDef.upgrade.duration).MsToFormatedString(false, false);
            }

            // An upgradable item previews its next level's "idle" state prefab; otherwise the
            // current prefab is shown.
            var prefabId = isUpgradable?model.MapItemDef.levels[model.Level + 1].states["idle"].prefabId: model.GetPrefabId();
            InitializePreview(prefabId);
        }

        private void HandleRestrictions(bool isUpgradable, bool isRestrictedWithClanLevel, bool isRestrictedWithHeadquartersLevel, bool isRestrictedWithRole, RestrictionsDef restriction)
        {
            // Visibility of each element is computed from the flags, so calling this again with
            // other flags resets them all.
            _layout.gameObject.SetActive(isUpgradable && (isRestrictedWithHeadquartersLevel || isRestrictedWithClanLevel));

            _restrictionLevelObject.gameObject.SetActive(isUpgradable && isRestrictedWithClanLevel);
            _restrictionsLabel.gameObject.SetActive(isUpgradable && (isRestrictedWithClanLevel || isRestrictedWithHeadquartersLevel));
            // Only the button also depends on the member's role; the price stays visible to
            // members who cannot edit.
            _upgradeButton.gameObject.SetActive(isUpgradable && !isRestrictedWithHeadquartersLevel && !isRestrictedWithClanLevel && !isRestrictedWithRole);

            var headquartersModel = _dataCenter.MapModel.HeadquartersModel;
            var isHeadquartersUpgradable = headquartersModel.IsUpgradable;

            // An item restricted by a headquarters level that the headquarters can no longer reach
            // is only logged, and the dialog still opens.
            if (isRestrictedWithHeadquartersLevel && !isHeadquartersUpgradable)
            {
                Tracer.LogError("Upgrade restriction contains headquarters level more than total number of headquarters levels", TagType.CLAN);
            }

            if (isRestrictedWithHeadquartersLevel)
            {
                // The required headquarters level is stored zero-based and shown plus one,
                // matching the title.
                _description.text = Locale.TryGet("need_to_upgrade_clanheadquarters", restriction.mapItems["clanHeadquarters"] + 1);
                _description.gameObject.SetActive(true);
            }
            // The role notice appears only when the role is the sole restriction, so at most one
            // reason is shown.
            _roleDescObject.SetActive(isRestrictedWithRole && !isRestrictedWithHeadquartersLevel && !isRestrictedWithClanLevel);

            // Handled after the headquarters case, so when both apply the description text and
            // visibility come from the clan-level branch.
            if (isRestrictedWithClanLevel)
            {
                _restrictionsLabel.text = Locale.TryGet("need_player_level", string.Empty);
                _restrictionLevel.text = (restriction.clanLevel.Value + 1).ToString();

                _description.gameObject.SetActive(true);
                _description.text = Locale.TryGet("need_player_level_hint");
            }
        }

        /// <summary>
        /// Creates one price element per resource in the sorted cost and flags each one the clan's
        /// current resources cannot cover.
        /// </summary>
        private void SetupPrice()
        {
            var upgradeCost = GetUpgradeCost();
            var clanResources = ClanResources.Create(_logic.Clan.resources);
            var resources = upgradeCost.GetDataSorted();

            // Fewer than 3 resources use a single grid constraint, otherwise 2; for example 2
            // resources give 1 and 4 give 2.
            _priceContainer.constraintCount = resources.Count < 3 ? 1 : 2;
            foreach (var resType in resources)
            {
                var element = _priceItemPrefab.gameObject.InstantiateInParent<PriceElement>(_priceContainer.transform);
                element.Init(_spritesMap.GetSprite(resType.Key), resType.Value, !clanResources.IsEnough(resType.Key, resType.Value));
            }
        }

        /// <summary>
        /// A level without an upgrade definition yields resources built from null.
        /// </summary>
        private ClanResources GetUpgradeCost()
        {
            return ClanResources.Create(_model.MapItemLevelDef.upgrade != null ? _model.MapItemLevelDef.upgrade.cost : null);
        }

        private void InitializeDetails(List<ItemDetailsEntry> details)
        {
            var allDetails = new List<ItemDetailsEntry>();

            // Only models that implement INewItemsContainable can list new items; for others, or
            // for an empty list, the block is hidden.
            var newItemsModel = _model as INewItemsContainable;
            var newLevelItems = newItemsModel != null ? newItemsModel.GetNewLevelItems() : null;
            if (newLevelItems != null && newLevelItems.Count > 0)
            {
                _newItemsBlock.Init(newLevelItems, false);
            }
            else
            {
                _newItemsBlock.gameObject.SetActive(false);
            }

            allDetails.AddRange(details);

            // Experience is appended after the model's own details, and only when the upgrade
            // grants more than zero.
            if (_model.MapItemLevelDef.upgrade != null && _model.MapItemLevelDef.upgrade.exp > 0)
            {
                allDetails.Add(new ItemDetailsEntry(Locale.TryGet("experience"), "experience", null, Locale.TryGet("tooltip_experience"), ((long)_model.MapItemLevelDef.upgrade.exp).SplitNumber()));
            }

            // Existing children are removed first, so the container holds only the entries built
            // here.
            _detailsContainer.transform.RemoveAllChildren(go => true);
            foreach (var info in allDetails)
            {
                var element = _detailsItemPrefab.InstantiateInParent<InfoDetailsElement>(_detailsContainer.transform);
                element.Init(info, _spritesMap);
            }
        }

        /// <summary>
        /// Any previous renderer is destroyed before a new one is created, so the dialog owns at
        /// most one.
        /// </summary>
        private void InitializePreview(string prefabId)
        {
            ClearPreviewRenderer();

            _previewRenderer = _previewRendererPrefab.InstantiateInParent<PreviewRenderer>();
            // The spinner's SetActive is passed in so the renderer can toggle it while loading.
            _previewRenderer.Init(prefabId, _imageRect, _previewItemRotation, false, _spinner.SetActive, OnPreviewLoaded);
        }

        /// <summary>
        /// Runs when the preview object is ready, possibly before the dialog counts as opened.
        /// </summary>
        private void OnPreviewLoaded(GameObject previewObject)
        {
            var resStorageModel = _model as ResStorageModel;
            if (resStorageModel != null)
            {
                // Resource storages show their fill status on the preview through the render
                // helper.
                previewObject.GetComponent<RenderHelper>().SetDisableFactor(resStorageModel.GetFilledStatus());
            }

            ShowPreview();
        }

        protected override void OnOpened()
        {
            ShowPreview();
        }

        /// <summary>
        /// Called from both OnOpened and OnPreviewLoaded; the open check delays showing until the
        /// dialog is open, and the spinner stays on while loading is unfinished.
        /// </summary>
        private void ShowPreview()
        {
            if (!_isDialogOpened)
            {
                return;
            }

            if (_previewRenderer != null)
            {
                _previewRenderer.Show(true);
                _spinner.SetActive(!_previewRenderer.IsLoaded);
            }
        }

        /// <summary>
        /// Validation checks the upgrade cost against the clan's resources; on failure a message
        /// dialog explains whether builders, resources or both are missing.
        /// </summary>
        public void OnUpgradeClicked()
        {
            var upgradeCost = GetUpgradeCost();
            var spendTool = new ResourceSpendTool(upgradeCost, _guiManager, ClanResources.Create(_logic.Clan.resources), null);
            if (spendTool.Validate(true, _dataCenter.MapModel))
            {
                _model.Upgrade(false, false, null);
            }
            else
            {
                var dialog = _guiManager.ShowDialog<SimpleDialog>();
                var title = string.Empty;
                var message = string.Empty;
                var button = "goto_button";
                System.Action callback = null;
                // Enough resources means the failure came from builders, so the first item found
                // building or upgrading becomes the camera target.
                if (spendTool.ResourcesEnough)
                {
                    title = "builders_required_dialog_label";
                    message = "clan_builders_not_enough";

                    int? anItemId = null;
                    foreach (var item in _dataCenter.MapModel.GetMapItems())
                    {
                        if (item.State.stateId == "building" || item.State.stateId == "upgrade")
                        {
                            anItemId = item.ItemId;
                            // During a clan war, a busy item whose damage state starts at 0
                            // percent changes the message, turns the button into a close button
                            // and clears the target.
                            if (_logic.Clan.war != null && item.DamageState != null && item.DamageState.startPercent == 0)
                            {
                                message = "clan_war_upgrade_unavailable_destroyed";
                                button = "close_button";
                                anItemId = null;
                            }
                            break;
                        }
                    }

                    // With no target the callback returns without moving the camera.
                    callback = () =>
                    {
                        if (!anItemId.HasValue)
                        {
                            return;
                        }

                        var anItem = _dataCenter.MapModel.GetMapItem(anItemId.Value);
                        // The item's two-dimensional map coordinates become x and z on the ground
                        // plane at height 0.
                        var itemPosition = new Vector3(anItem.Coords.x, 0, anItem.Coords.y);
                        CameraManager.Instance.MoveCameraAnimated(itemPosition, 0.1f);

                        _dataCenter.MapView.GetMapItemView(anItem.ItemId).SetSelected();
                    };
                }
                else
                {
                    // Both branches share a title; only the message tells whether builders were
                    // also missing.
                    if (spendTool.HasFreeBuilders)
                    {
                        title = "not_enough_resources_title";
                        message = "clan_resources_not_enough";
                    }
                    else
                    {
                        title = "not_enough_resources_title";
                        message = "clan_res_and_builders_not_enough";
                    }

                    // On missing resources the button opens the clan bank dialog.
                    callback = () => { _guiManager.ShowDialog<ClanBankDialog.ClanBankDialog>(playSound: true).Init(); };
                }
                dialog.InitOkDialog(title, message, button, false);
                // Added after InitOkDialog so the callback is attached to the initialized dialog.
                dialog.OnOkCallback += callback;
            }
            // The dialog closes whether the upgrade started or an explanation was shown.
            _guiManager.Close(this);
        }

        /// <summary>
        /// Removes the subscription added in Init and destroys the owned preview renderer.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
            _guiManager.TopChanged -= OnTopChanged;
            ClearPreviewRenderer();
        }

        private void OnTopChanged(IGuiView view)
        {
            // The 3D preview is hidden while another view is on top, so it does not draw over that
            // view; this is skipped during None (before the game starts).
            if (_previewRenderer != null && GameStateManager.GameState != GameState.None)
            {
                _previewRenderer.gameObject.SetActive(ReferenceEquals(view, this));
            }
        }

        /// <summary>
        /// The gameObject check also handles an object Unity has already destroyed; clearing the
        /// field makes repeated calls do nothing.
        /// </summary>
        private void ClearPreviewRenderer()
        {
            if (_previewRenderer != null && _previewRenderer.gameObject != null)
            {
                Destroy(_previewRenderer.gameObject);
                _previewRenderer = null;
            }
        }
    }
}
