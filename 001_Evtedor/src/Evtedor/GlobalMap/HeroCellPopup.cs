/*
 * Extends the cell popup for hero cells: it lists the possible rewards and the current reward, and
 * sets up the buttons according to the popup state. Init stores the state and callbacks, runs the
 * base Init, applies the layout for the state, then fills the reward lists for either abilities or
 * hero parts. SetCooldownTimer switches to the cooldown layout and starts a coroutine that
 * restores the normal layout once the remaining time has passed. The click handlers run the
 * callback registered for their CanvasButtonType.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Elravan.Locale;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Locales;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.GlobalMap
{
    public class HeroCellPopup : CellPopup
    {
        public enum HeroCellRewardType
        {
            Abilities,
            HeroParts
        }

        public enum HeroCellPopUpType
        {
            Ready,
            Locked,
            OnCooldown
        }

        [SerializeField] private RewardElement _heroIconPrefab;
        [SerializeField] private WorkshopAbilitiesCardElement _cardPrefab;

        [SerializeField] private RectTransform _heroContainerLeft;
        [SerializeField] private RectTransform _mainElementContainer;
        [SerializeField] private SpecialButton _startButton;
        [SerializeField] private SpecialButton _previewButton;
        [SerializeField] private Text _priceButtonText;

        [SerializeField] private TimeProgressBar _cooldownTimer;
        [SerializeField] private Text _cooldownTimerTitle;
        [SerializeField] private RectTransform _cooldownTimerContainer;
        [SerializeField] private RectTransform _buttonsContainer;
        [SerializeField] private Text _currentRewardTitle;
        [SerializeField] private Text _availableRewardTitle;

        [SerializeField] private Image _delimiter;

        /// <summary>
        /// Read by ShowAttackTooltipInfo, so it must be set before that method runs; Init assigns
        /// it first.
        /// </summary>
        HeroCellPopUpType _type;

        public void Init(ISharedLogic logic, HeroCellRewardType rewardType, List<HeroPartsCell.HeroPartsCellAvailableRewardData> items, KeyValuePair<string, int>? mainItem, PlayerResources cost, Action clickCallback, Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> entries = null, HeroCellPopUpType type = HeroCellPopUpType.Locked, int? attackCost = null, string restrictionMessage = null)
        {
            _type = type;
            // Stored before ShowAttackTooltipInfo runs, because that method reads these callbacks
            // to decide whether ChangeEnemy is shown.
            _callbacks = entries;
            // The base Init also activates the popup and sets the price label from cost["bucks"].
            Init(cost, clickCallback);
            // Stays hidden until SetCooldownTimer shows it through ShowAttackTooltipInfo(false).
            _cooldownTimerContainer.gameObject.SetActive(false);
            // Without an attack cost, the price button keeps its prefab text.
            if (attackCost != null)
            {
                _priceButtonText.text = Formatter.SplitNumber((long)attackCost.Value);
            }

            // Sets button visibility for the stored type in the normal, non-cooldown layout;
            // InitLocked runs after this and hides the buttons container again.
            ShowAttackTooltipInfo(true);

            // OnCooldown has no case here and keeps the layout set just above.
            switch (type)
            {
                case HeroCellPopUpType.Locked:
                    InitLocked(restrictionMessage);
                    break;
                case HeroCellPopUpType.Ready:
                    InitReady();
                    break;
            }

            // Any other rewardType value throws, after the layout for the state has already been
            // applied.
            switch (rewardType)
            {
                case HeroCellRewardType.Abilities:
                    InitAbilitiesReward(logic, items, mainItem);
                    break;

                case HeroCellRewardType.HeroParts:
                    InitHeroPartsReward(items, mainItem);
                    break;
                default:
                    throw new InvalidEnumArgumentException("Unknown reward type");
            }

            // Shows the container again when any button is active. In the Locked state, for
            // example, a ShowTooltip button that is present is active, so the container InitLocked
            // hid is shown once more.
            if (_buttons.Any(z => z.Button.gameObject.activeSelf))
            {
                _buttonsContainer.gameObject.SetActive(true);
            }
        }

        private void InitAbilitiesReward(ISharedLogic logic, List<HeroPartsCell.HeroPartsCellAvailableRewardData> items, KeyValuePair<string, int>? mainCardDefIdWithLevel)
        {
            _currentRewardTitle.text = Elravan.Locale.Locale.TryGet("herocell_popup_current_abil_reward_title");
            _availableRewardTitle.text = Elravan.Locale.Locale.TryGet("herocell_popup_available_abil_reward_title");
            // Creates one card per available ability, each showing its def id and minimum value.
            foreach (var workshopAbilityData in items)
            {
                _cardPrefab.gameObject.InstantiateInParent<WorkshopAbilitiesCardElement>(_heroContainerLeft, false)
                    .Init(logic, workshopAbilityData.DefId, workshopAbilityData.MinValue);
            }
            // A null main item means there is no current reward, and the main container stays
            // empty.
            var hasCard = mainCardDefIdWithLevel != null;
            if (hasCard)
            {
                var card = _cardPrefab.gameObject.InstantiateInParent<WorkshopAbilitiesCardElement>(_mainElementContainer, false);
                card.Init(logic, mainCardDefIdWithLevel.Value.Key, mainCardDefIdWithLevel.Value.Value);
                // A top-left pivot at zero offset pins the card to the container's top-left
                // corner.
                card.RectTransform().pivot = new Vector2(0f, 1f);
                card.RectTransform().anchoredPosition = new Vector2(0f, 0f);
            }   
            // The cooldown title depends on the reward type, so it is set here rather than in
            // SetCooldownTimer.
            _cooldownTimerTitle.text = Elravan.Locale.Locale.TryGet("herocell_popup_cooldown_abilities_hint");
        }

        private void InitHeroPartsReward(List<HeroPartsCell.HeroPartsCellAvailableRewardData> availableHeroes, KeyValuePair<string, int>? mainHero)
        {
            _currentRewardTitle.text = Elravan.Locale.Locale.TryGet("herocell_popup_current_hero_reward_title");
            _availableRewardTitle.text = Elravan.Locale.Locale.TryGet("herocell_popup_available_heroes_reward_title");

            foreach (var hero in availableHeroes)
            {
                // Each available hero shows its min–max range with the "x" marker.
                _heroIconPrefab.gameObject.InstantiateInParent<RewardElement>(_heroContainerLeft, false)
                    .InitWithRangeValue(hero.DefId, hero.MinValue, hero.MaxValue, "x");
            }
            var hasHero = mainHero != null;
            if (hasHero)
            {
                // The current hero passes the same value as both min and max, so a single amount
                // is shown.
                _heroIconPrefab.gameObject.InstantiateInParent<RewardElement>(_mainElementContainer, false)
                .InitWithRangeValue(mainHero.Value.Key, mainHero.Value.Value, mainHero.Value.Value, "x");
            }
            
            _cooldownTimerTitle.text = Elravan.Locale.Locale.TryGet("herocell_popup_cooldown_hint");
        }

        public void SetCooldownTimer(long totalTime, long elapsed)
        {
            // Times are in milliseconds, and integer division gives whole seconds: 90000 total and
            // 30500 elapsed give 59.
            var time = (totalTime - elapsed) / 1000;
            ShowAttackTooltipInfo(false);
            // The coroutine waits that many seconds and then restores the normal layout; because
            // the leftover fraction is dropped, the switch can come up to a second before the
            // timer ends.
            StartCoroutine(UpdateButtonsState(time));
            _cooldownTimer.StartTick(totalTime, elapsed);
        }

        private IEnumerator UpdateButtonsState(long time)
        {
            yield return new WaitForSeconds(time);
            ShowAttackTooltipInfo(true);
        }

        /// <summary>
        /// The parameter only switches the layout: true shows the delimiter, title, buttons and
        /// main element and hides the timer, and false does the reverse. Each button's own
        /// visibility depends only on _type and the callbacks.
        /// </summary>
        private void ShowAttackTooltipInfo(bool enabled )
        {
            _buttons.ForEach(button =>
            {
                if (button.ButtonType == CanvasButtonType.ShowTooltip)
                {
                    // The tooltip button appears only when Locked, ChangeEnemy only when it has a
                    // callback, and every other button only when not Locked.
                    button.Button.gameObject.SetActive(_type == HeroCellPopUpType.Locked);
                }
                else if (button.ButtonType == CanvasButtonType.ChangeEnemy)
                {
                    var modeHasChosen = _callbacks != null && _callbacks.ContainsKey(CanvasButtonType.ChangeEnemy);
                    button.Button.gameObject.SetActive(modeHasChosen);
                }
                else
                {
                    button.Button.gameObject.SetActive(_type != HeroCellPopUpType.Locked);
                }
            });

            _delimiter.gameObject.SetActive(enabled);
            _currentRewardTitle.gameObject.SetActive(enabled);
            _buttonsContainer.gameObject.SetActive(enabled);
            _mainElementContainer.gameObject.SetActive(enabled);
            _cooldownTimerContainer.gameObject.SetActive(!enabled);
        }

        private void InitLocked(string restrictionMessage)
        {
            _buttonsContainer.gameObject.SetActive(false);
            _description.gameObject.SetActive(true);

            // With a restriction message, the open button is hidden and the message replaces the
            // description; without one, the description keeps its existing text.
            if (restrictionMessage != null)
            {
                _openButton.gameObject.SetActive(false);
                _description.text = restrictionMessage;
            }
        }

        private void InitReady()
        {
            _description.gameObject.SetActive(false);
            _mainElementContainer.gameObject.SetActive(true);
            // Sets the hero title even for ability rewards, but InitAbilitiesReward runs later in
            // Init and overwrites it.
            _currentRewardTitle.text = Elravan.Locale.Locale.TryGet("herocell_popup_current_hero_reward_title");
        }


        public void OnPreviewClicked()
        {
            // Each handler runs only the callback for its own type and does nothing when none is
            // registered.
            if (_callbacks != null && _callbacks.ContainsKey(CanvasButtonType.PreviewBase))
            {
                _callbacks[CanvasButtonType.PreviewBase]();
            }
        }

        public void OnAttackClicked()
        {
            if (_callbacks != null && _callbacks.ContainsKey(CanvasButtonType.StartBattle))
            {
                _callbacks[CanvasButtonType.StartBattle]();
            }
        }

        public void OnChangeClicked()
        {
            if (_callbacks != null && _callbacks.ContainsKey(CanvasButtonType.ChangeEnemy))
            {
                _callbacks[CanvasButtonType.ChangeEnemy]();
            }
        }
    }
}
