/*
 * Fills the tooltip for one hero ability slot. The hero-based Init reads the slot's state, type
 * and ability and the hero's set bonuses, then calls the general Init. That Init shows the slot
 * type for slots that are not filled, the expertise level that opens a blocked slot, the effects
 * and set bonus of a filled slot, or a default text otherwise. InitWorkshopTooltip reuses the
 * general Init without the bonus and replaces the description. The button methods add buttons
 * after an init.
 */
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using static Evtedor.Gui.Controllers.Elements.AbilitiesSlot;
using Evtedor.Gui.Data;
using Evtedor.HeroAbilities;
using Evtedor.SharedLogic;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers.Heroes.Info
{
    public class ExpertiseSlotTooltip : MonoBehaviour
    {
        [SerializeField] private GameObject _slotTypeObject;
        [SerializeField] private Text _slotType;
        [SerializeField] private Text _description;
        [SerializeField] private ColorsMap _colorsMap;
        [SerializeField] private GameObject _effects;
        [SerializeField] private GameObject _effectPrefab;
        [SerializeField] private AbilityBonusTooltip _bonus;
        [SerializeField] private Text _abilityDescription;
        [SerializeField] private TextButton _greenButtonPrefab;
        [SerializeField] private TextButton _orangeButtonPrefab;
        [SerializeField] private TextButton _changeTypeButton;

        private Hero _hero;
        /// <summary>
        /// This value is passed on to the bonus tooltip. The general Init does not set it, so it
        /// keeps the value from the hero-based Init, or true if that Init never ran.
        /// </summary>
        private bool _isOwnHero = true;

        public void Init(ISharedLogic logic, Hero hero, int slotId, bool isOwnHero)
        {
            _hero = hero;
            _isOwnHero = isOwnHero;

            // slotId must be a key present in the hero's abilitySlots.
            SlotAbilityItem slot = _hero.abilitySlots[slotId];
            SlotState state = ParseSlotState(slot.state);
            SlotAbilityType type = ParseSlotAbilityType(slot.type);
            AbilitiesSlotItem item = null;
            // An ability item is made only when the slot holds an ability. Otherwise null is
            // passed on, and the general Init treats the slot as having no effects.
            if (slot.ability != null)
            {
                item = new AbilitiesSlotItem(slot.ability.id, slot.ability.level);
            }

            HeroAbilityBonusData[] setBonuses = HeroAbilitiesHelper.getHeroAbilitySetBonuses(hero, _isOwnHero, logic);

            Init(logic, slotId, state, type, item, setBonuses);
        }

        public void Init(ISharedLogic logic, int slotId, SlotState slotState, SlotAbilityType slotType, AbilitiesSlotItem abilityItem, HeroAbilityBonusData[] abilityBonuses, bool showBonus = true, bool showEffects = true)
        {
            // Both keys come from the enum name: a type named X uses color key X and locale key
            // ability_type_X.
            _slotType.color = _colorsMap.GetColor(slotType.ToString());
            _slotType.text = Locale.TryGet("ability_type_" + slotType);
            _slotTypeObject.SetActive(slotState != SlotState.Filled);

            bool isBlocked = slotState == SlotState.Blocked;
            // Effects show only for a Filled state with an item. A Filled slot without an item is
            // not Blocked either, so it falls to the default text branch.
            bool hasEffects = slotState == SlotState.Filled && abilityItem != null;
            _description.gameObject.SetActive(!hasEffects);
            _effects.SetActive(hasEffects);

            if (isBlocked)
            {
                // Walks the expertise levels, adding up the extra slots each opens until the total
                // covers slotId + 1. Example: slots added 1, 0, 2 with slotId 2 give totals 1, 1,
                // 3, stopping at i = 2 and showing level 3. If the total never gets there,
                // currentExpertise stays 0 and level 1 is shown.
                int currentOpenSlots = 0;
                int currentExpertise = 0;
                for (int i = 0; i < logic.Defs.heroExpertiseLevels.Length; i++)
                {
                    currentOpenSlots += logic.Defs.heroExpertiseLevels[i].additionalAbilitySlots ?? 0;
                    if (currentOpenSlots >= slotId + 1)
                    {
                        currentExpertise = i;
                        break;
                    }
                }
                
                _description.text = Locale.TryGet("get_expertise_level_to_open", currentExpertise + 1);
            }
            else if (hasEffects)
            {
                HeroAbilityCardDef abilityDef = logic.Defs.heroAbilityCards[abilityItem.DefId];
                // The ability's level is used directly as the index into the def's levels array.
                HeroAbilityCardLevelDef levelInfo = abilityDef.levels[abilityItem.Level];
                _abilityDescription.text = Locale.TryGet(abilityDef.name);
                if (showEffects)
                {
                    for (int i = 0; i < levelInfo.effects.Length; i++)
                    {
                        string effect = levelInfo.effects[i];
                        List<Pair<string, string>> descriptions = HeroAbilitiesHelper.GetHeroAbilityEffectDescriptions(logic, effect);
                        foreach (Pair<string, string> pair in descriptions)
                        {
                            // Each description pair becomes one row: the prefab's first Text gets
                            // the key and the second gets the value, so the prefab needs at least
                            // two Text components.
                            GameObject newObj = _effectPrefab.gameObject.InstantiateInParent(_effects);
                            Text[] texts = newObj.GetComponentsInChildren<Text>();
                            texts[0].text = pair.Key;
                            texts[1].text = pair.Value;
                        }
                    }
                }

                // The set bonus block shows the given bonus of the ability's set, when asked for and
                // among the bonuses.
                HeroAbilityBonusData setBonus = showBonus && abilityBonuses != null ? System.Array.Find(abilityBonuses, bonus => bonus.id == abilityDef.setId) : null;
                _bonus.gameObject.SetActive(setBonus != null);
                if (setBonus != null)
                {
                    _bonus.Init(logic, setBonus.id, setBonus.rank, _isOwnHero, false, true);
                }
            }
            else
            {
                _description.text = Locale.TryGet("hero_abilities_dialog_desc");
            }
        }

        public void InitWorkshopTooltip(ISharedLogic logic, AbilitiesSlotItem abilityItem, string descriptionText)
        {
            HeroAbilityCardDef abilityDef = logic.Defs.heroAbilityCards[abilityItem.DefId];
            // slotId -1 is never read, because it is only used for blocked slots and this call
            // passes Filled. With null bonuses and showBonus false, the set bonus block is hidden.
            Init(logic, -1, SlotState.Filled, ParseSlotAbilityType(abilityDef.abilityType), abilityItem, null, false);

            // The general Init hid the description for a filled slot. It is shown again with the
            // given text, or stays hidden when the text is null.
            _description.gameObject.SetActive(true);
            if (descriptionText != null)
            {
                _description.text = descriptionText;
            }
            else
            {
                _description.gameObject.SetActive(false);
            }
        }

        public void InitGreenButton(ButtonCallbackEntry buttonSettings, bool enabled = true)
        {
            // The desaturation is applied to the whole tooltip object, not only to the new button.
            GuiEffect.DesaturateEnable(!enabled, gameObject, this);
            InitButtonFromPrefab(_greenButtonPrefab, buttonSettings);
        }

        public void InitOrangeButton(ButtonCallbackEntry buttonSettings)
        {
            InitButtonFromPrefab(_orangeButtonPrefab, buttonSettings);
        }

        private void InitButtonFromPrefab(TextButton prefab, ButtonCallbackEntry buttonSettings)
        {
            // Buttons are parented to the tooltip itself, so each call adds another button.
            TextButton newButton = prefab.gameObject.InstantiateInParent<TextButton>(gameObject);
            newButton.InitWithSprite(null, buttonSettings.Text, () =>
            {
                buttonSettings.Action.Invoke();
            });
        }

        public void InitChangeTypeButton(ButtonCallbackEntry buttonSettings)
        {
            _changeTypeButton.gameObject.SetActive(true);
            // Moving the button to the last sibling places it after any buttons that were added
            // before this call.
            _changeTypeButton.gameObject.transform.SetAsLastSibling();
            _changeTypeButton.InitWithSprite(null, buttonSettings.Text, () =>
            {
                buttonSettings.Action.Invoke();
            });
        }
    }
}
