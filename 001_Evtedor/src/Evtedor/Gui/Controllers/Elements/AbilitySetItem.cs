/*
 * Builds a row showing one ability set bonus at a given rank, with its description, its rank label
 * and the ability slots it needs joined by plus separators, and wires a tooltip to each of them.
 * The three-argument Init rebuilds the row from definitions alone. The longer Init calls it first
 * and then matches each slot against the player's card counts, consuming one matching card per
 * slot. Any slot without a card greys out both that slot and the bonus icon, and their tooltips
 * then offer a trip to the market instead of an insert button. A coroutine keeps the rebuilt row
 * invisible until the end of the frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Gui.Controllers.Heroes.Info;
using Evtedor.Gui.Data;
using Evtedor.HeroAbilities;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Component = UnityEngine.Component;

namespace Evtedor.Gui.Controllers.Elements
{
	public class AbilitySetItem : MonoBehaviour
	{
		[SerializeField]
		private Text _desc;

		[SerializeField]
		private AbilitySetBonusItem _abilitySetItem;

		[SerializeField]
		private Text _abilitySetItemRankText;

		[SerializeField]
		private GameObject _plusPrefab;

		[SerializeField]
		private AbilitiesSlot _abilityItemPrefab;

		[SerializeField]
		private Vector3 _abilityItemScale;

		[SerializeField]
		private GameObject _abilityItemContainer;

		private readonly List<GameObject> _items = new List<GameObject>();

		private readonly List<AbilitiesSlot> _abilityItems = new List<AbilitiesSlot>();

		private Coroutine _coroutine;

		public void Init(ISharedLogic logic, IGuiManager guiManager, string bonusId, int rank, Dictionary<string, Dictionary<int, int>> userAbilityCards, Action<string, int> insertBonus = null, Action<string, int> insertAbility = null, Action disabledAction = null, AbilitiesSlot selectedSlot = null)
		{
			// Closes every open dialog before navigating, so the market is not opened underneath
			// them; shared by the slot tooltips and the bonus tooltip.
			UnityAction gotoMarket = delegate
			{
				guiManager.CloseAllDialogs();
				HeroAbilitiesHelper.GotoAbilitiesChestInMarket(logic, guiManager);
			};
			// Must run first, because it fills _abilityItems, which the loop below walks.
			Init(logic, bonusId, rank);
			bool desaturate = false;
			foreach (AbilitiesSlot abilityItem in _abilityItems)
			{
				ButtonHelpTooltip tooltip = abilityItem.GetComponent<ButtonHelpTooltip>();
				// Without a selected slot there is no target to insert into, so the action is
				// disabled.
				bool actionDisabled = selectedSlot == null || selectedSlot.SlotType != abilityItem.SlotType || selectedSlot.State == AbilitiesSlot.SlotState.Blocked;
				// A slot is covered when some owned level is at or above the slot's level and
				// still has a positive count. For example, with cards {"x": {2: 0, 3: 1}}, a
				// level-2 slot is covered by level 3, because level 2 has a count of zero.
				if (!userAbilityCards.ContainsKey(abilityItem.SlotItem.DefId) || !userAbilityCards[abilityItem.SlotItem.DefId].Keys.Any((int lvl) => lvl >= abilityItem.SlotItem.Level && userAbilityCards[abilityItem.SlotItem.DefId][lvl] > 0))
				{
					abilityItem.gameObject.Desaturate(this);
					string defId = abilityItem.SlotItem.DefId;
					int level = abilityItem.SlotItem.Level;
					if (tooltip != null)
					{
						tooltip.Unsubscribe();
						// The insert button is replaced by a go-to-market button, since the player
						// owns no card to insert.
						tooltip.OnTooltipCreated += delegate(HelpTooltip t)
						{
							ExpertiseSlotTooltip tooltipBehaviour = t.GetTooltipBehaviour<ExpertiseSlotTooltip>();
							AbilitiesSlot.SlotAbilityType type = AbilitiesSlot.ParseSlotAbilityType(logic.Defs.heroAbilityCards[defId].abilityType);
							tooltipBehaviour.Init(logic, -1, AbilitiesSlot.SlotState.Filled, type, new AbilitiesSlot.AbilitiesSlotItem(defId, level), null, false, false);
							tooltipBehaviour.InitGreenButton(new ButtonCallbackEntry(Elravan.Locale.Locale.TryGet("goto_button"), gotoMarket), true);
						};
					}
					desaturate = true;
				}
				else
				{
					// Picks the first qualifying key in the dictionary's enumeration order, which
					// need not be the lowest level, and the lambda captures this level so the
					// insert action uses the card actually reserved.
					int level = userAbilityCards[abilityItem.SlotItem.DefId].Keys.First((int lvl) => lvl >= abilityItem.SlotItem.Level && userAbilityCards[abilityItem.SlotItem.DefId][lvl] > 0);
					// Decrements the caller's dictionary, so two slots needing the same card must
					// each find a separate copy. For example, with {"x": {1: 1}} and two level-1
					// "x" slots, the second one is desaturated.
					userAbilityCards[abilityItem.SlotItem.DefId][level]--;
					tooltip.OnTooltipCreated += delegate(HelpTooltip t)
					{
						ExpertiseSlotTooltip expertiseSlotTooltip = t.GetTooltipBehaviour<ExpertiseSlotTooltip>();
						ButtonCallbackEntry entry = new ButtonCallbackEntry(Elravan.Locale.Locale.TryGet("insert_ability"), delegate
						{
							if (insertAbility != null)
							{
								insertAbility(abilityItem.SlotItem.DefId, level);
							}
							// insertAbility is invoked even when the action is disabled; only the
							// closing of the tooltip depends on the action being enabled.
							if (!actionDisabled)
							{
								tooltip.Close();
							}
						});
						expertiseSlotTooltip.InitGreenButton(entry, !actionDisabled);
					};
				}
			}
			// The bonus icon is greyed when at least one slot lacked a card.
			GuiEffect.DesaturateEnable(desaturate, _abilitySetItem.gameObject, this);
			ButtonHelpTooltip setTooltip = _abilitySetItem.GetComponent<ButtonHelpTooltip>();
			if (setTooltip == null)
			{
				return;
			}
			// Drops handlers left over from an earlier Init before adding the one chosen below.
			setTooltip.Unsubscribe();
			if (desaturate)
			{
				setTooltip.OnTooltipCreated += delegate(HelpTooltip t)
				{
					AbilityBonusTooltip tooltipBehaviour = t.GetTooltipBehaviour<AbilityBonusTooltip>();
					tooltipBehaviour.Init(logic, bonusId, rank, true, false, true);
					tooltipBehaviour.InitButton(new ButtonCallbackEntry(Elravan.Locale.Locale.TryGet("goto_button"), gotoMarket), desaturate: true);
				};
			}
			else
			{
				setTooltip.OnTooltipCreated += delegate(HelpTooltip t)
				{
					AbilityBonusTooltip tooltipBehaviour = t.GetTooltipBehaviour<AbilityBonusTooltip>();
					tooltipBehaviour.Init(logic, bonusId, rank, true, false, true);
					// When disabledAction is supplied, the button is drawn desaturated and a click
					// runs disabledAction in place of inserting the bonus.
					tooltipBehaviour.InitButton(new ButtonCallbackEntry(Elravan.Locale.Locale.TryGet("workshop_abilities_insert"), delegate
					{
						if (disabledAction != null)
						{
							disabledAction();
						}
						else if (insertBonus != null)
						{
							insertBonus(bonusId, rank);
							setTooltip.Close();
						}
					}), disabledAction != null);
				};
			}
		}

		public void Init(ISharedLogic logic, string bonusId, int rank)
		{
			// Destroys both the plus separators and the slots from the previous build, because
			// _items holds both kinds while _abilityItems holds only slots.
			foreach (GameObject item in _items)
			{
				UnityEngine.Object.Destroy(item);
			}
			_items.Clear();
			_abilityItems.Clear();
			_desc.text = HeroAbilitiesHelper.GetHeroAbilitySetBonusDetailedDesc(logic, bonusId, rank);
			_abilitySetItem.Init(logic, bonusId, rank, delegate(AbilityBonusTooltip t)
			{
				t.Init(logic, bonusId, rank, true, false, true);
			});
			// The displayed rank is rank + 1, so rank 0 is formatted from 1.
			_abilitySetItemRankText.text = Elravan.Locale.Locale.TryGet("workshop_bonus_ranks_single", Formatter.ToRoman(rank + 1));
			HeroAbilityData[] abilitiesForBonus = logic.Queries.GetAbilitiesForBonus(bonusId, rank);
			for (int i = 0; i < abilitiesForBonus.Length; i++)
			{
				HeroAbilityData ability = abilitiesForBonus[i];
				// Separators go only between slots: three abilities produce slot, plus, slot,
				// plus, slot, which is five entries in _items.
				if (i > 0)
				{
					GameObject gameObject = _plusPrefab.InstantiateInParent(_abilityItemContainer);
					_items.Add(gameObject);
				}
				AbilitiesSlot abilitiesSlot = _abilityItemPrefab.gameObject.InstantiateInParent<AbilitiesSlot>(_abilityItemContainer);
				abilitiesSlot.RectTransform().localScale = _abilityItemScale;
				abilitiesSlot.Init(logic, ability.id, ability.level);
				_items.Add(abilitiesSlot.gameObject);
				_abilityItems.Add(abilitiesSlot);
				ButtonHelpTooltip tooltip = abilitiesSlot.GetComponent<ButtonHelpTooltip>();
				if (tooltip != null)
				{
					AbilitiesSlot.SlotAbilityType type = AbilitiesSlot.ParseSlotAbilityType(logic.Defs.heroAbilityCards[ability.id].abilityType);
					tooltip.OnTooltipCreated += delegate(HelpTooltip t)
					{
						t.GetTooltipBehaviour<ExpertiseSlotTooltip>().Init(logic, -1, AbilitiesSlot.SlotState.Filled, type, new AbilitiesSlot.AbilitiesSlotItem(ability.id, ability.level), null, false, true);
					};
				}
			}
			CanvasGroup cg = base.gameObject.GetComponent<CanvasGroup>();
			HorizontalLayoutGroup layout = base.gameObject.GetComponent<HorizontalLayoutGroup>();
			// Without a CanvasGroup the layout is left enabled and the row shows immediately.
			if (cg != null)
			{
				layout.enabled = false;
				cg.alpha = 0f;
				// Stops a reveal still pending from an earlier Init, so only one is ever
				// outstanding.
				if (_coroutine != null)
				{
					StopCoroutine(_coroutine);
				}
				_coroutine = StartCoroutine(UpdateLayouts(cg, layout));
			}
		}

		private void OnDestroy()
		{
			if (_coroutine != null)
			{
				StopCoroutine(_coroutine);
			}
		}

		/// <summary>
		/// Waits until the end of the frame, then turns the layout back on and makes the row
		/// visible.
		/// </summary>
		private IEnumerator UpdateLayouts(CanvasGroup cg, HorizontalLayoutGroup layout)
		{
			yield return new WaitForEndOfFrame();
			layout.enabled = true;
			cg.alpha = 1f;
		}
	}
}
