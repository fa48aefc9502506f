/*
 * Displays one reward or boost item: a consumable, a hero ability card, hero fragments, or a plain
 * resource. It can be used as a carousel entry or as a chest-info row. Both entry points pick a
 * content type from the item's def id and route to one of the overloaded Init methods, which fill
 * the icon, name, description, count and description background. The shared-logic instance must be
 * supplied first through SetEnvironment or the chest-info Init, because every path reads defs from
 * it. Icons load asynchronously and are fitted to the container at the end of the frame; clicks
 * are raised as Clicked with the current data.
 */
using System;
using System.Collections;
using Evtedor.Gui.Controllers.ChestInfo;
using Evtedor.Gui.Data.Heroes;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using Elravan.Locale;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class HeroBoostConsumableElement : MarketElementBase, IChestInfoItem, ICarouselItem<HeroBoostConsumableData>, IDisposable

    {
        /// <summary>
        /// Raised by OnClicked with the current Data; subscribers are cleared in OnDestroy.
        /// </summary>
        public event Action<HeroBoostConsumableData> Clicked;

        [SerializeField] private RectTransform _iconContainer = null;
        [SerializeField] private Image _icon      = null;
        [SerializeField] private Image _iconBack  = null;
        [SerializeField] private Text  _name      = null;
        [SerializeField] private Image _descBack  = null;
        [SerializeField] private Text  _desc      = null;
        [SerializeField] private Text  _amount    = null;
        [SerializeField] private Image _blackout  = null;
        [SerializeField] private SpritesMap _spritesMap = null;
        [SerializeField] private ColorsMap  _colorsMap  = null;

        [SerializeField] private AbilitiesSlot _abilitiesSlot = null;

        public RectTransform Rect
        {
            get { return (RectTransform) transform; }
        }

        public LayoutElement LayoutElement
        {
            get { return GetComponent<LayoutElement>(); }
        }

        /// <summary>
        /// Set by SetEnvironment; the def lookups in every Init path depend on it.
        /// </summary>
        private ISharedLogic _logic = null;

        /// <summary>
        /// When set before a consumable-def Init, this text replaces the item description.
        /// </summary>
        private string _lockedText;

        private string _defId;
        public HeroBoostConsumableData Data { get; private set; }

        public void EnableButton(bool enable)
        {
            var button = GetComponent<Button>();
            if (button != null)
                button.enabled = enable;
        }

        /// <summary>
        /// Shows the overlay with the given alpha when it is positive and hides it otherwise; for
        /// example, 0.5 gives a white tint at half opacity.
        /// </summary>
        public void Blackout(float blackout)
        {
            if (blackout > 0)
            {
                _blackout.gameObject.SetActive(true);
                _blackout.color = new Color(1,1,1, blackout);
            }
            else
            {
                _blackout.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Undoes the ability-card layout: shows the icon back (or the icon if there is no back),
        /// hides the abilities slot and resets scale.
        /// </summary>
        public void Clear()
        {
            if (_iconBack != null)
            {
                _iconBack.gameObject.SetActive(true);
            }
            else if (_icon != null)
            {
                _icon.gameObject.SetActive(true);
            }

            if (_abilitiesSlot != null)
            {
                _abilitiesSlot.gameObject.SetActive(false);
            }
            
            ResetScale();
        }

        private void ResetScale()
        {
            transform.localScale = Vector3.one;
        }
        #region IDisposable implementation

        public void Dispose()
        {
        }

        #endregion

        public void SetEnvironment(ISharedLogic logic)
        {
            _logic = logic;
        }

        #region ICarouselItem<HeroBoostConsumableData> implementation

        /// <summary>
        /// Carousel entry point. Ability-card data goes to the card layout with its level;
        /// everything else goes to the consumable or hero path. Clear is not called here, and the
        /// object is renamed to the resolved def id.
        /// </summary>
        public void Init(HeroBoostConsumableData entry)
        {
            Data = entry;

            var boostAbility = entry as HeroAbilityCardData;
            if (boostAbility != null)
            {
                InitWithHeroAbilityCard(Data.DefId, boostAbility.Level, Data.Count);
            }
            else
            {
                InitWithConsumableData(Data.DefId, Data.Count);
            }
            gameObject.name = _defId;
        }

        #endregion

        #region IChestInfoItem implementation

        /// <summary>
        /// Chest-info entry point: clears the previous layout and stores the logic, then chooses
        /// the card layout when the def id is a hero ability card.
        /// </summary>
        public void Init(ISharedLogic sharedLogic, IGuiManager guiManager, ChestItemData item)
        {
            Clear();

            SetEnvironment(sharedLogic);

            if (_logic.Defs.heroAbilityCards.ContainsKey(item.DefId))
            {
                InitWithHeroAbilityCard(item.DefId, item.HeroLevel, item.FuseCount);
            }
            else
            {
                InitWithConsumableData(item.DefId, item.FuseCount);
            }
        }

        /// <summary>
        /// An id that is not a boost consumable is looked up as a hero and shown as hero fragments,
        /// which ignores count and passes fusion 0.
        /// </summary>
        private void InitWithConsumableData(string defId, int count = 1)
        {
            _defId = defId;

            if (_logic.Defs.heroBoostConsumables.ContainsKey(_defId))
            {
                // Consumables from this path always request the large icon when the def has one.
                Init(_logic.Defs.heroBoostConsumables[_defId], true, count);
            }
            else
            {
                Init(_logic.Defs.heroes[_defId], 0);
            }
        }

        private void InitWithHeroAbilityCard(string defId, int level, int count)
        {
            _defId = defId;
            var def = _logic.Defs.heroAbilityCards[_defId];
            Init(def, defId, level, false, count);
        }

        public void SetLockedState(string chestLockedMessage)
        {
            _lockedText = chestLockedMessage;
        }

        #endregion

        private void SetIcon(Sprite sprite)
        {
            // Unity's overloaded null check: the asset callback can arrive after this component
            // has been destroyed, and the assignment is then skipped.
            if (this == null) return;
            _icon.sprite = sprite;
            StartCoroutine(OnFrameEnded());
        }

        /// <summary>
        /// Waits for the end of the frame so layout sizes are current, then fits the icon into the
        /// container while keeping the sprite's aspect ratio. Example: a 200×100 sprite (ratio 2)
        /// in a 150×100 container gets width min(200, 150) = 150 and height 75.
        /// </summary>
        IEnumerator OnFrameEnded()
        {
            yield return new WaitForEndOfFrame();

            var spriteRatio = _icon.sprite.rect.width / _icon.sprite.rect.height;
            var containerSize = Rect.sizeDelta + _iconContainer.sizeDelta;

            var width = Mathf.Min(containerSize.y * spriteRatio, containerSize.x);

            _icon.rectTransform.sizeDelta = new Vector2(width, width / spriteRatio);
        }
        
        /// <summary>
        /// Hero-fragment layout: the hero's small icon, its skill description for the given fusion
        /// counter, a localized title with the hero name, and a background keyed by the skill type.
        /// No count is shown.
        /// </summary>
        private void Init(HeroDef def, int fusionCounter = 0)
        {
            GetResource(def.smallIcon);
            EnableIconBack(true);

            var skill = _logic.Defs.heroSkills[def.skillId];

            _desc.text = Evtedor.Extension.HeroSkillsExtension.GetSkillDescription(def.skillId, fusionCounter, false, _logic);
            SetName(Locale.TryGet("chest_got_parts_title", Locale.TryGet(def.name)));

            SetDescBack(skill.type);

            UpdateCount(null);
            SetupBlackout();
        }

        private void SetDescBack(string spriteKey)
        {
            if (_descBack != null)
            {
                _descBack.sprite = _spritesMap.GetSprite(spriteKey);
            }
        }

        /// <summary>
        /// Loads the sprite by key; SetIcon runs when the asset arrives, which may be on a later
        /// frame.
        /// </summary>
        private void GetResource(string sprite)
        {
            var resource = ResourceStorage.Instance.Get<Sprite>(sprite);
            resource.GetAsset(SetIcon);
        }

        private void EnableIconBack(bool enable)
        {
            if (_iconBack != null)
            {
                _iconBack.enabled = enable;
            }
        }

        /// <summary>
        /// Gives the overlay its own material instance, so later changes to it do not affect other
        /// users of the shared material.
        /// </summary>
        private void SetupBlackout()
        {
            if (_blackout != null)
            {
                var material = Instantiate(_blackout.material);
                material.name = _blackout.material + "_COPY";
                _blackout.material = material;
            }
        }

        /// <summary>
        /// Plain resource layout: icon and name come from the resource type, and the amount is
        /// shown in the description.
        /// </summary>
        public void Init(string resourceType, int amount)
        {
            Clear();

            EnableIconBack(false);

            SetIcon(_spritesMap.GetSprite(resourceType));
            SetName(Locale.TryGet(resourceType));

            _desc.text = Formatter.ClipThousands(amount);
        }

		/// <summary>
		/// Builds the consumable layout from the card def, then swaps the icon for the abilities
		/// slot showing the card at the given level. Clear reverses this swap.
		/// </summary>
		public void Init(HeroAbilityCardDef def, string defId, int level, bool largeIcon = false, int? count = null)
        {
            Init(def, largeIcon, count);
            SetDescBack(def.abilityType);

            if (_iconBack != null)
            {
                _iconBack.gameObject.SetActive(false);
            }
            else if (_icon != null)
            {
                _icon.gameObject.SetActive(false);
            }

            _abilitiesSlot.gameObject.SetActive(true);
            _abilitiesSlot.Init(_logic, defId, level);
        }

        public void Init(HeroBoostConsumableDef def, bool largeIcon = false, int? count = null)
        {
            // The large icon is used only when it is requested and the def has one.
            GetResource(largeIcon && def.largeIcon != null ? def.largeIcon : def.icon);

            EnableIconBack(false);
            SetName(Locale.TryGet(def.name));

            if (_colorsMap != null)
            {
                _name.color = _colorsMap[def.type];
            }

            SetDescBack(def.type);

            // Passes the def's exp value into the localized description when it is present.
            if (def.exp != null)
            {
                _desc.text = Locale.TryGet(def.desc, def.exp);
            }
            else
            {
                _desc.text = Locale.TryGet(def.desc);
            }

            if (_lockedText != null)
            {
                _desc.text = _lockedText;
            }

            UpdateCount(count);
            SetupBlackout();
        }

        private void SetName(string text)
        {
            _name.text = text.ToUpperInvariant();
        }

        /// <summary>
        /// The count label is shown only for a positive count; null or zero hides it.
        /// </summary>
        private void UpdateCount(int? count)
        {
            if (_amount != null)
            {
                _amount.gameObject.SetActive(count.HasValue && count.Value > 0);
                _amount.text = string.Format("x{0}", count);
            }
        }

        public void OnClicked()
        {
            if (Clicked != null)
                Clicked(Data);
        }

        void OnDestroy()
        {
            Clicked = null;
        }
    }
}
