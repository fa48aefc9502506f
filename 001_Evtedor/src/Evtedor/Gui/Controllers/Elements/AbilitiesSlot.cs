/*
 * Drives one ability card slot in the hero UI. A slot is set up either as empty or blocked from
 * type and state strings, or as filled with a card looked up by definition id. Both paths end in
 * SetColor, which picks the frame color from the type and state. Filling loads the card icon, plus
 * a small set icon for cards in a set, asynchronously, so the sprites appear after Init returns.
 * Re-initialising a filled slot first calls RemoveItem.
 */
using System;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class AbilitiesSlot : MonoBehaviour
    {
        /// <summary>
        /// ParseSlotAbilityType matches these member names against type strings, including those
        /// from card definitions. all is the neutral frame used when an item is removed with
        /// defaultSlotTypeFrame.
        /// </summary>
        public enum SlotAbilityType
        {
            attack,
            defend,
            disarm,
            all
        }

        public enum SlotState
        {
            Empty,
            Filled,
            Blocked
        }

		[SerializeField] private Image _slotType;
		[SerializeField] protected Image _icon;
		[SerializeField] protected Image _setIcon;
		[SerializeField] private GameObject _blackOverlay;
		[SerializeField] private GameObject _level;
		[SerializeField] protected Text _levelValue;
		[SerializeField] private GameObject _selected;
		[SerializeField] private SpritesMap _spritesMap;
		[SerializeField] private ColorsMap _colorsMap;
	    [SerializeField] private Material _highlightMaterial;

	    [SerializeField] private bool SetNativeSize = true;

	    private IResource<Sprite> _loader;
        public event Action<AbilitiesSlot> DirectClick;
        public event Action<AbilitiesSlotItem> Inserted;
        public event Action<AbilitiesSlotItem> Removed;
        public event Action<AbilitiesSlot> ActionClicked;
        public event Action<AbilitiesSlot> LongPressed;

        public SlotAbilityType SlotType { get; private set; }
        public SlotState State { get; private set; }
        public AbilitiesSlotItem SlotItem { get; private set; }

        public bool Selected { get; private set; }

		private ISharedLogic _logic;

	    /// <summary>
	    /// Identifies this slot's material override to GuiEffect, so Highlight(false) resets the
	    /// change that Highlight(true) made under the same token.
	    /// </summary>
	    protected readonly object _highlightToken = new object();

        /// <summary>
        /// Sets up a slot without a card. A slot that is not Filled shows the placeholder sprite
        /// mapped to its raw state string. The set icon is shown only for Filled, so calling this
        /// with Filled sets no icon at all.
        /// </summary>
        public void Init(ISharedLogic logic, string slotType, string slotState)
        {
	        _logic = logic;
            if (SlotItem != null)
            {
                RemoveItem();
            }
            SlotType = ParseSlotAbilityType(slotType);
            State = ParseSlotState(slotState);
            SetColor();
            if (State != SlotState.Filled)
                SetIcon(_spritesMap[slotState]);
            if (_setIcon != null)
            {
                _setIcon.gameObject.SetActive(State == SlotState.Filled);
            }
        }

        /// <summary>
        /// Null or empty input falls back to attack. Any other text goes to Enum.Parse, which is
        /// case-sensitive in this overload and throws ArgumentException for a name that is not a
        /// member.
        /// </summary>
        public static SlotAbilityType ParseSlotAbilityType(string slotAbilityType)
        {
            return string.IsNullOrEmpty(slotAbilityType) ? SlotAbilityType.attack : (SlotAbilityType)Enum.Parse(typeof(SlotAbilityType), slotAbilityType);
        }

        public static SlotState ParseSlotState(string slotState)
        {
            return string.IsNullOrEmpty(slotState) ? SlotState.Empty : (SlotState)Enum.Parse(typeof(SlotState), slotState);
        }

        /// <summary>
        /// Fills the slot with a card. The first check uses Unity's overloaded equality, under
        /// which a destroyed object compares equal to null. The card definition supplies both the
        /// slot type and the icon.
        /// </summary>
        public void Init(ISharedLogic logic, string defId, int level)
        {
            if (this == null || gameObject == null)
            {
                return;
            }
            _logic = logic;
            if (SlotItem != null)
            {
                RemoveItem();
            }
            SlotItem = new AbilitiesSlotItem(defId, level);
            var slotType = _logic.Defs.heroAbilityCards[defId].abilityType;
            SlotType = ParseSlotAbilityType(slotType);
            State = SlotState.Filled;
            SetColor();
            // A maxLevel of -1 is below any valid level, so SetLevel shows only the current level
            // numeral.
            SetLevel(SlotItem.Level, -1);

            _loader = ResourceStorage.Instance.Get<Sprite>(_logic.Defs.heroAbilityCards[defId].icon);
            // SetIcon runs when the sprite arrives, and it also sets the overlay from the now
            // Filled state.
            _loader.GetAsset(SetIcon);

			if (_setIcon != null)
			{
				var setId = _logic.Defs.heroAbilityCards[defId].setId;
				var initSetIcon = !string.IsNullOrEmpty(setId);

				// Hidden up front so that a card without a set, or one whose set sprite is still
				// loading, shows no set icon left over from a previous card.
				_setIcon.gameObject.SetActive(false);
				if (initSetIcon)
				{
					var setDef = _logic.Defs.heroAbilitySetBonuses[setId];
					// The set icon uses the set definition's icon name with _small appended.
					_loader = ResourceStorage.Instance.Get<Sprite>(setDef.icon + "_small");
					_loader.GetAsset(s =>
					{
						// Re-checked inside the callback because the slot may be destroyed before
						// the sprite loads.
						if (_setIcon != null)
						{
							_setIcon.sprite = s;
							_setIcon.gameObject.SetActive(true);
						}
					});
				}
			}

            if (Inserted != null)
            {
                Inserted.Invoke(SlotItem);
            }
        }

        /// <summary>
        /// level and maxLevel are zero-based and are shown as Roman numerals of value plus one. A
        /// negative level hides the label. With maxLevel above level the text is current/max, so
        /// level 2 and maxLevel 4 give III/V. Otherwise only the current numeral shows, so level 2
        /// with maxLevel -1 gives III.
        /// </summary>
        public void SetLevel(int level, int maxLevel)
        {
            if (_level == null)
            {
                return;
            }
			if (level >= 0)
			{
				_level.SetActive(true);
				var text = maxLevel > level ? 
					string.Format("{0}/{1}", Formatter.ToRoman(level + 1), Formatter.ToRoman(maxLevel + 1)) :
					Formatter.ToRoman(level + 1);
				
				_levelValue.text = text;
			}
			else
			{
				_level.SetActive(false);
			}
        }

        private void SetIcon(Sprite icon)
        {
            if (_icon == null)
            {
                return;
            }
            _icon.gameObject.SetActive(icon != null);
            _icon.sprite = icon;
			if (SetNativeSize)
				_icon.SetNativeSize();

	        // The dark overlay marks every slot that is not Filled, and the frame color is
	        // re-applied after the icon changes.
	        _blackOverlay.SetActive(State != SlotState.Filled);
	        SetColor();
        }

        private void SetColor()
        {
            // Enum names build the key, so defend and Filled give defend_Filled. _colorsMap
            // therefore needs an entry for each type and state pair in use.
            var state = string.Format("{0}_{1}", SlotType, State);
            var color = _colorsMap[state];
            _slotType.color = color;

            TrySetFrameEffectStateColor(color);
        }

        private void TrySetFrameEffectStateColor(Color color)
        {
            // Only frames carrying a GuiEffectState receive the color as the effect's original
            // color. Other frames keep just the Image color.
            var fx = _slotType.gameObject.GetComponent<GuiEffectState>();
            if (fx == null)
            {
                return;
            }
            fx.SetOriginalColor(color);
        }

        /// <summary>
        /// Does nothing on an empty slot. With defaultSlotTypeFrame the slot is re-initialised as
        /// an all/Empty frame. Init does not loop back here because SlotItem is already null.
        /// Removed fires last, after any re-initialisation.
        /// </summary>
        public void RemoveItem(bool defaultSlotTypeFrame = false)
        {
            if (SlotItem == null)
            {
                return;
            }
            SlotItem = null;
            State = SlotState.Empty;
            if (_icon != null)
            {
                _icon.gameObject.SetActive(false);
            }
            if (_level != null)
            {
                _level.SetActive(false);
            }
	        if (defaultSlotTypeFrame)
	        {
		        Init(_logic, SlotAbilityType.all.ToString(), State.ToString());
	        }

            if (Removed != null)
            {
                Removed.Invoke(SlotItem);
            }
        }

        public void SetSelected(bool value)
        {
            if (Selected == value)
            {
                return;
            }
            Selected = value;
            _selected.SetActive(Selected);
        }

        #region Click processing

        public void OnDirectClick()
        {
            if (DirectClick != null)
            {
                DirectClick.Invoke(this);
            }
        }

        public virtual void OnClick()
        {
            if (ActionClicked != null)
            {
                ActionClicked.Invoke(this);
            }
        }

        public void OnLongPress()
        {
            if (LongPressed != null)
            {
                LongPressed.Invoke(this);
            }
        }

        /// <summary>
        /// Drops every ActionClicked subscriber at once.
        /// </summary>
        public void ClearOnClickCallback()
        {
            ActionClicked = null;
        }

        #endregion

        /// <summary>
        /// Releases the sprite loader and clears the item and several events, then destroys the
        /// GameObject. The this != null check relies on Unity's destroyed-object equality.
        /// </summary>
        public virtual void Dispose()
        {
            if (_loader != null)
            {
                _loader.Dispose();
                _loader = null;
            }
            SlotItem = null;
            ActionClicked = null;
            Inserted = null;
            Removed = null;
            if (this != null)
            {
                UnityEngine.Object.Destroy(gameObject);
            }
        }

	    /// <summary>
	    /// Applies or removes the highlight material on the icon, the optional set icon and the
	    /// frame together, all under _highlightToken.
	    /// </summary>
	    public void Highlight(bool enable)
	    {
			if (enable)
			{
				GuiEffect.SetCustomMaterial(_icon.gameObject, _highlightToken, _highlightMaterial, false);
				if (_setIcon != null)
					GuiEffect.SetCustomMaterial(_setIcon.gameObject, _highlightToken, _highlightMaterial, false);
				GuiEffect.SetCustomMaterial(_slotType.gameObject, _highlightToken, _highlightMaterial, false);
			}
			else
			{
				GuiEffect.Reset(_icon.gameObject, _highlightToken);
				if (_setIcon != null)
					GuiEffect.Reset(_setIcon.gameObject, _highlightToken);
				GuiEffect.Reset(_slotType.gameObject, _highlightToken);
			}
	    }

	    /// <summary>
	    /// Pair of card definition id and zero-based level describing what the slot holds. Both are
	    /// fixed at construction.
	    /// </summary>
	    public class AbilitiesSlotItem
        {
            public AbilitiesSlotItem(string defId, int level)
            {
                DefId = defId;
                Level = level;
            }

            public string DefId { get; private set; }
            public int Level { get; private set; }
        }
    }
}
