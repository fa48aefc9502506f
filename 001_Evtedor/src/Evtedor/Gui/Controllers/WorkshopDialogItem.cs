/*
 * Drives one workshop recipe row: the required materials, the craft price and duration, a progress
 * bar while crafting, and a speed-up or collect button. Init builds the row and a group of
 * mutually exclusive widgets. UpdateItemState switches those widgets for the "ready", "crafting"
 * and "idle" states. UpdateAvailability recomputes the craft state from the player's consumables.
 * The resulting CraftItemStates value decides whether the craft button is desaturated. Recipes
 * that are locked or limited to clan events end up in a desaturated state with an explanatory
 * label.
 */
namespace Evtedor.Gui.Controllers
{
    using Elravan.Common.Resources;
    using Elravan.Locale;
    using Elravan.Resources;
    using Evtedor.Extension;
    using Evtedor.Locales;
    using Evtedor.Models;
    using Evtedor.Tutorial;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.UI;
    using Utils;
    using Utils.GuiEffect;
    using Elements;
    using Gui.Data;
    using lanvetor.evtedor.defData;

    public class WorkshopDialogItem : MonoBehaviour
    {
        [SerializeField]
        private WorkshopDialogItemElement _requiredConsumablePrefab;
        [SerializeField]
        private TimeProgressBar _timeProgressBar;

        [SerializeField]
        private Image _resultConsumableImage;
        [SerializeField]
        private PriceElement _price;
        [SerializeField]
        private Text _durationValue;
        [SerializeField]
        private Text _speedupButtonLabel;
        [SerializeField]
        private Text _speedupPriceLabel;
        [SerializeField]
        private Text _notAvailableLabel;
        [SerializeField]
        private Text _speedupOldPriceLabel;
        [SerializeField]
        private GameObject _discountItem;
        [SerializeField]
        private Text _discountText;
        [SerializeField]
        private Transform _speedupPriceContainer;
        [SerializeField]
        private Transform _craftButton;
        [SerializeField]
        private RectTransform _requiredConsumableContainer;

        [SerializeField]
        private RectTransform _durationContainer;
        [SerializeField]
        private RectTransform _craftButtonsSlot;

        [SerializeField]
        private RectTransform _speedupButtonsSlot;

        [SerializeField]
        private SpritesMap _icons;

        [SerializeField]
        private ButtonHelpTooltip _resultTooltip;

        /// <summary>
        /// Priority when it is recomputed: locked recipe, then busy workshop, then missing
        /// materials, then available.
        /// </summary>
        private CraftItemStates _craftItemState;
        private bool _isRecipeAvailable;
        private string _resultConsumableId;
        private string _blueprintId;
        private List<WorkshopDialogItemElement> _requiredElements;
        private IResource<Sprite> _iconLoader;
        /// <summary>
        /// Holds the price, buttons, speed-up price, progress bar and not-available label, so that
        /// one SetActive call chooses which of them are visible.
        /// </summary>
        private GameObjectsGroup _group;
        private HeroBoostConsumableDefExtension.SpecialMatirials _specialMatirial;

        public event Action<WorkshopDialogItem> CraftButtonClicked;
        public event Action<WorkshopDialogItem> FinishButtonClicked;

        public string ResultConsumableId { get { return _resultConsumableId; } }

        public CraftItemStates CraftItemState { get { return _craftItemState; } }

        public string BlueprintId { get { return _blueprintId; } }

        public bool IsClanWarMaterial { get { return _specialMatirial == HeroBoostConsumableDefExtension.SpecialMatirials.ClanWarMaterial; } }

        public bool IsClanHhMaterial { get { return _specialMatirial == HeroBoostConsumableDefExtension.SpecialMatirials.ClanHhMaterial; } }

        /// <summary>
        /// Returns at once when the row has no craft buttons or the recipe is unavailable, so
        /// locked rows keep their label. duration and elapsed are used only by the "crafting"
        /// branch.
        /// </summary>
        public void UpdateItemState(string state, long duration = 0, long elapsed = 0)
        {
            if (_craftButtonsSlot == null || _isRecipeAvailable == false)
                return;

            if (state == "ready")
            {
                _group.SetActive(obj => obj == _speedupButtonsSlot.gameObject);
                _craftItemState = CraftItemStates.Done;
                _speedupButtonLabel.text = Locale.TryGet("collect");
            }
            else if (state == "crafting")
            {
                _group.SetActive(obj => obj == _speedupButtonsSlot.gameObject || obj == _timeProgressBar.gameObject || obj == _speedupPriceContainer.gameObject);
                _craftItemState = CraftItemStates.CraftUnavailableWorkshopBusy;
                _speedupButtonLabel.text = Locale.TryGet("speedup_craft_finish");
                _timeProgressBar.StartTick(duration, elapsed);
            }
            else if (state == "idle")
            {
                // Rows locked by LockRecipe show the clan-event label instead of the price and
                // craft button.
                if (_craftItemState != CraftItemStates.ClanMaterialCraftUnavailable)
                {
                    _group.SetActive(obj => obj == _price.gameObject || obj == _craftButtonsSlot.gameObject);
                }
                else
                {
                    _group.SetActive(obj => obj == _notAvailableLabel.gameObject);
                    if (IsClanHhMaterial)
                    {
                        SetNotAvailableLabelForClanHhMaterial();
                    }
                    else
                    {
                        SetNotAvailableLabelForClanWarMaterial();
                    }
                }
            }
        }

        /// <summary>
        /// Each required element refreshes its count, and isEnough stays true only if every element
        /// reports enough. The elements are told to render as locked when this call locks the
        /// recipe or the recipe was already unavailable.
        /// </summary>
        public void UpdateAvailability(Dictionary<string, int> playerConsumables, string state, bool lockRecipe)
        {
            // Desaturation is cleared up front so the early return below leaves the collect button
            // usable.
            GuiEffect.DesaturateEnable(false, _craftButton.gameObject, this);
            var isEnough = true;
            foreach (var element in _requiredElements)
            {
                isEnough &= element.UpdateAvailableCount(playerConsumables, lockRecipe || _isRecipeAvailable == false);
            }

            // Keeps a finished craft in its collect state unless the recipe is being locked.
            if (state == "ready" && CraftItemState == CraftItemStates.Done && lockRecipe == false)
            {
                return;
            }

            if (lockRecipe)
            {
                LockRecipe();
            }
            else if (state != "idle")
            {
                _craftItemState = CraftItemStates.CraftUnavailableWorkshopBusy;
            }
            else if (isEnough == false && IsClanHhMaterial == false)
            {
                _craftItemState = CraftItemStates.CraftUnavailableNotEnoughConsumables;
            }
            else
            {
                _craftItemState = CraftItemStates.CraftAvailable;
            }

            GuiEffect.DesaturateEnable(_craftItemState != CraftItemStates.CraftAvailable, _craftButton.gameObject, this);
        }

        /// <summary>
        /// UpdateItemState runs before _isRecipeAvailable is cleared, because it returns early for
        /// unavailable recipes and would otherwise skip showing the label. The row is also moved to
        /// the end of its parent and desaturated as a whole.
        /// </summary>
        private void LockRecipe()
        {
            _craftItemState = CraftItemStates.ClanMaterialCraftUnavailable;
            UpdateItemState("idle");
            _isRecipeAvailable = false;
            gameObject.transform.SetAsLastSibling();
            GuiEffect.DesaturateEnable(true, gameObject, this, true);
        }

        /// <summary>
        /// With a discount, the discounted price is shown beside the struck old price and a percent
        /// badge, e.g. SpeedUpDiscount 20 shows "20%". Without one, only SpeedUpPrice is shown.
        /// </summary>
        public void UpdateSpeedUpPrice(WorkshopModel model)
        {
            var discounted = model.SpeedUpDiscountAvailable(_blueprintId);
            _speedupOldPriceLabel.gameObject.SetActive(discounted);
            _discountItem.gameObject.SetActive(discounted);
            _speedupPriceLabel.text = Formatter.SplitNumber(discounted ? model.DiscountedSpeedUpPrice : model.SpeedUpPrice);

            if (discounted)
            {
                _discountText.text = string.Format("{0}%", model.SpeedUpDiscount);
                _speedupOldPriceLabel.text = Formatter.SplitNumber(model.SpeedUpPrice);
            }
        }

        /// <summary>
        /// Must run before any other update, since it creates _group and _requiredElements. The
        /// craft button's tutorial name becomes "Craft" plus defId, e.g. "Craftaxe". The result
        /// icon loads asynchronously through OnIconLoaded.
        /// </summary>
        public void Init(string defId, CraftBlueprintDef def, List<ConsumableEntry> requiredConsumables, HeroBoostConsumableDef result, bool isEnough, bool isRecipeAvailable, string state, HeroBoostConsumableDefExtension.SpecialMatirials specialMatirial)
        {
            _specialMatirial = specialMatirial;
            _craftButton.GetComponent<SpecialButton>().TutorialName = "Craft" + defId;
            _group = new GameObjectsGroup(_price.gameObject, _speedupButtonsSlot.gameObject, _craftButtonsSlot.gameObject, _speedupPriceContainer.gameObject, _timeProgressBar.gameObject, _notAvailableLabel.gameObject);
            _resultTooltip.Text = result.desc;
            _isRecipeAvailable = isRecipeAvailable;
            _blueprintId = defId;
            _requiredElements = new List<WorkshopDialogItemElement>();
            _iconLoader = ResourceStorage.Instance.Get<Sprite>(result.largeIcon);
            _iconLoader.GetAsset(OnIconLoaded);

            _resultConsumableId = def.resultConsumable;
            // Only the first cost entry is shown: its key picks the icon and its value is the
            // amount. The price is marked when isEnough is false.
            _price.Init(_icons[def.cost.Keys.First()], def.cost.Values.First(), isEnough == false);
            _durationValue.text = Converter.MsToFormatedString(def.duration);

            var requiredElementsAvailable = true;

            foreach (var entry in requiredConsumables)
            {
                var itemInstance = _requiredConsumablePrefab.gameObject.InstantiateInParent<WorkshopDialogItemElement>(_requiredConsumableContainer, false);
                itemInstance.Init(entry, isRecipeAvailable, specialMatirial);
                _requiredElements.Add(itemInstance);
                // The initial state uses each entry's own counts rather than a player inventory,
                // which is used only in UpdateAvailability.
                requiredElementsAvailable &= entry.AvailableCount >= entry.RequairedCount;
            }

            if (state != "idle")
            {
                _craftItemState = CraftItemStates.CraftUnavailableWorkshopBusy;
            }
            else if (requiredElementsAvailable == false && IsClanHhMaterial == false)
            {
                _craftItemState = CraftItemStates.CraftUnavailableNotEnoughConsumables;
            }
            else
            {
                _craftItemState = CraftItemStates.CraftAvailable;
            }

            GuiEffect.DesaturateEnable(!(_craftItemState == CraftItemStates.CraftAvailable), _craftButton.gameObject, this);


            // Unavailable recipes hide both button slots and desaturate the whole row. Only clan
            // war and clan HH materials get a label here.
            if (isRecipeAvailable == false)
            {
                _craftButtonsSlot.gameObject.SetActive(false);
                _speedupButtonsSlot.gameObject.SetActive(false);
                GuiEffect.Desaturate(gameObject, this, true);

                if (IsClanWarMaterial)
                {
                    SetNotAvailableLabelForClanWarMaterial();
                }
                else if (IsClanHhMaterial)
                {
                    SetNotAvailableLabelForClanHhMaterial();
                }
            }
        }

        /// <summary>
        /// Shows levelRequired + 1 in the upgrade message, e.g. 2 shows 3.
        /// </summary>
        public void SetNotAvailableLabel(int levelRequired)
        {
            _notAvailableLabel.gameObject.SetActive(true);
            _notAvailableLabel.text = LocaleDictionary.WorkshopLocale.WorkshopUpgradeRequired.GetValueWithArgs(levelRequired + 1);
        }

        private void SetNotAvailableLabelForClanWarMaterial()
        {
            _notAvailableLabel.gameObject.SetActive(true);
            _notAvailableLabel.text = LocaleDictionary.WorkshopLocale.AvailableOnlyDuringClanWar.Value;
        }

        private void SetNotAvailableLabelForClanHhMaterial()
        {
            _notAvailableLabel.gameObject.SetActive(true);
            _notAvailableLabel.text = LocaleDictionary.WorkshopLocale.AvailableOnlyDuringClanHh.Value;
        }

        /// <summary>
        /// Passes this row to the listener so it knows which blueprint to craft.
        /// </summary>
        public void CraftClick()
        {
            CraftButtonClicked(this);
        }

        public void FinishClick()
        {
            FinishButtonClicked(this);
        }

        private void OnIconLoaded(Sprite sprite)
        {
            _resultConsumableImage.sprite = sprite;
            _resultConsumableImage.SetNativeSize();
        }

        /// <summary>
        /// The loader is disposed and nulled, so a second call skips it.
        /// </summary>
        private void OnDestroy()
        {
            CraftButtonClicked = null;
            FinishButtonClicked = null;
            if (_iconLoader != null)
            {
                _iconLoader.Dispose();
                _iconLoader = null;
            }
        }

        public enum CraftItemStates
        {
            CraftAvailable,
            CraftUnavailableWorkshopBusy,
            /// <summary>
            /// The craft has finished and the button offers collect.
            /// </summary>
            Done,
            CraftUnavailableNotEnoughConsumables,
            /// <summary>
            /// Set only by LockRecipe, and checked by the "idle" branch of UpdateItemState.
            /// </summary>
            ClanMaterialCraftUnavailable,
        }
    }
}
