/*
 * Drives the tooltip for spending a hero's expertise cards. UpdateContent reads the shared logic
 * state and decides which of these to show: a spend button, a get button, a go-to button or a
 * max-level message. It also picks the action the main button triggers. Init must run first,
 * because UpdateContent reads the logic, hero id and callbacks that Init stores. Holding the
 * button down repeats the spend action through coroutines: OnButtonDown queues the first delayed
 * press, and each UpdateContent call made during an active hold, while cards remain, queues the
 * next press with a shorter delay, until a click or exit ends the chain.
 */
using Elravan.Resources;
using Evtedor.SharedLogic;
using Evtedor.Services.ViewServices;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using lanvetor.evtedor.defData;
using Elravan.Locale;
using Elravan.Common.Resources;
using Evtedor.Gui.Data;
using Evtedor.Tutorial;

namespace Evtedor.Gui.Controllers.Elements
{
    public class SpendExpertiseCardTooltip : MonoBehaviour
    {
        /// <summary>
        /// Hold timing in seconds: the first repeat fires after the start delay, then each repeat
        /// subtracts 0.03 from the delay, going from 0.6 down to no less than 0.3.
        /// </summary>
        private const float _startHoldingButtonDelay = 0.4f;
        private const float _maxHoldingButtonDelay = 0.6f;
        private const float _minHoldingButtonDelay = 0.3f;
        private const float _holdingButtonDelayStep = 0.03f;

        [SerializeField] private GameObject _cardObject;
        [SerializeField] private Text _cardsNumber;
        [SerializeField] private Text _description;
        [SerializeField] private GameObject _Button;
        [SerializeField] private SpecialButton _goToButton;
        [SerializeField] private Text _goToButtonText;
        [SerializeField] private Text _ButtonText;
        [SerializeField] private Image _expertiseCard;

        private ISharedLogic _logic;
        private int _heroId;
        private UnityAction _buttonClickedAction;
        /// <summary>
        /// Indexed by ButtonCallbackEntryType values cast to int, so the list order must match that
        /// enum.
        /// </summary>
        private List<ButtonCallbackEntry> _callbacks;
        private IResource<Sprite> _expertiseCartResource;

        /// <summary>
        /// Non-zero only while a hold repeat chain is running; UpdateContent reads it to decide
        /// whether to queue another press.
        /// </summary>
        private float _holdingButtonDelay;

        public void Init(int heroId, IGuiManager guiManager, ISharedLogic logic, List<ButtonCallbackEntry> callbacks)
        {
            // Only the first call takes effect; later calls keep the original hero, logic and
            // callbacks.
            if (_logic != null)
                return;

            _heroId = heroId;
            _logic = logic;
            _callbacks = callbacks;
            UpdateContent();
        }

        public void UpdateContent()
        {
            // Cancels any pending hold press so it cannot fire against outdated state; the chain
            // is requeued below when it should continue.
            base.StopAllCoroutines();

            _description.gameObject.SetActive(false);
            _cardObject.SetActive(false);
            _Button.SetActive(false);

            // Missing free points count as zero.
            var cardsNumber = _logic.Queries.GetExpertiseCards(_logic.Data.self.freeExpertisePoints ?? 0);

            _cardsNumber.text = cardsNumber.ToString();

            var heroData = _logic.Data.self.heroes[_heroId];
            HeroFuseLevelDef fuseLevelDef = _logic.Defs.heroFuses[heroData.fusionCounter];
            int maxExpertiseLevel = fuseLevelDef.maxExpertiseLevel;

            // A hero with no expertise level yet is treated as level -1, so its next level is 0.
            var currHeroExpertiseLevel = heroData.expertiseLevel ?? -1;
            var nextHeroExpertiseLevel = Mathf.Min(currHeroExpertiseLevel + 1, maxExpertiseLevel);
            // True only when the hero is at its fusion cap, since curr >= min(curr + 1, max) holds
            // just when curr >= max; e.g. curr 3, max 3 gives true, while curr 2, max 3 gives
            // false.
            var isLevelReachingNeeded = currHeroExpertiseLevel >= nextHeroExpertiseLevel;

            _description.gameObject.SetActive(isLevelReachingNeeded || cardsNumber == 0);
            // The card and button stay hidden only when the hero is capped and the cap is the last
            // entry of heroExpertiseLevels.
            if (!isLevelReachingNeeded || maxExpertiseLevel != _logic.Defs.heroExpertiseLevels.Length - 1)
            {
                _cardObject.SetActive(true);
                _Button.SetActive(true);

                _expertiseCartResource = ResourceStorage.Instance.Get<Sprite>("expertisecard_icon_large");
                _expertiseCartResource.GetAsset(
                    sprite =>
                    {
                        _expertiseCard.sprite = sprite;
                    }
                ); 
            }

            if (isLevelReachingNeeded)
            {
                // The cap is the overall top level, so only the message is shown.
                if (maxExpertiseLevel == _logic.Defs.heroExpertiseLevels.Length - 1)
                {
                    _description.text = Locale.TryGet("max_expertise_level_reached");
                }
                else
                {
                    // The cap comes from the fusion level, so the player is pointed to the go-to
                    // action instead of the spend button.
                    _goToButton.gameObject.SetActive(true);
                    _Button.gameObject.SetActive(false);
                    _description.text = Locale.TryGet("upgrade_hero_for_new_expertise_level");
                    _goToButtonText.text = _callbacks[(int)ButtonCallbackEntryType.GoTo].Text;
                }
            }
            else if (cardsNumber > 0)
            {
                _ButtonText.text = _callbacks[(int)ButtonCallbackEntryType.Spend].Text;
                _buttonClickedAction = _callbacks[(int)ButtonCallbackEntryType.Spend].Action;

                // A hold is active: the delay shrinks from 0.6 to 0.57, then 0.54, and so on,
                // reaching 0.3 after about ten steps; returning here skips the reset below so the
                // chain continues.
                if (_holdingButtonDelay > 0)
                {
                    _holdingButtonDelay -= _holdingButtonDelayStep;
                    if (_holdingButtonDelay < _minHoldingButtonDelay)
                    {
                        _holdingButtonDelay = _minHoldingButtonDelay;
                    }

                    StartCoroutine(OnPressing(_holdingButtonDelay));
                    return;
                }
            }
            else 
            {
                _description.text = Locale.TryGet("no_expertise_cards");

                _ButtonText.text = _callbacks[(int)ButtonCallbackEntryType.Get].Text;
                _buttonClickedAction = _callbacks[(int)ButtonCallbackEntryType.Get].Action;
            }

            // Every path other than a continued hold ends the repeat chain.
            _holdingButtonDelay = 0;
        }

        public void OnButtonClicked()
        {
            // A click ends any hold chain before firing the single action.
            StopSpendDelay();

            if (_buttonClickedAction != null)
            {
                _buttonClickedAction.Invoke();
            }
        }

        public void OnButtonExit()
        {
            StopSpendDelay();
        }

        public void OnButtonDown()
        {
            var cardsNumber = _logic.Queries.GetExpertiseCards(_logic.Data.self.freeExpertisePoints ?? 0);
            // With no cards there is nothing to spend, so no hold starts.
            if (cardsNumber == 0)
                return;

            // The non-zero delay marks the hold as active; the first press waits only the start
            // delay.
            _holdingButtonDelay = _maxHoldingButtonDelay;
            StartCoroutine(OnPressing(_startHoldingButtonDelay));
        }

        public void OnGoToButtonClicked()
        {
            if (_callbacks[(int) ButtonCallbackEntryType.GoTo].Action != null)
            {
                _callbacks[(int) ButtonCallbackEntryType.GoTo].Action();
            }
        }

        private IEnumerator OnPressing(float delay)
        {
            // The action read after the wait is the current one, not the one set when the press
            // was queued.
            yield return new WaitForSeconds(delay);
            if (_buttonClickedAction != null)
            {
                _buttonClickedAction.Invoke();
            }
        }

        private void StopSpendDelay()
        {
            StopAllCoroutines();
            // Zeroing the delay keeps UpdateContent from queuing another hold press.
            _holdingButtonDelay = 0;
        }

        private void OnDestroy()
        {
            // Releases the sprite resource held from the latest UpdateContent call.
            if (_expertiseCartResource != null)
            {
                _expertiseCartResource.Dispose();
                _expertiseCartResource = null;
            }
        }
    }
}
