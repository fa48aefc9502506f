/*
 * Builds the battle restriction panel for an NPC chain event: the hero rank and level
 * requirements, the allowed units and the allowed actions. Init first resets every section to
 * visible and hides the whole panel. Each builder then hides its own section when it has nothing
 * to show. At the end the panel is made visible only through the GetChildren callback, which is
 * given a filter for active children.
 */
using System;
using System.Linq;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class NpcChainScreenRestrictions : MonoBehaviour
    {
        [SerializeField]
        private AnimatedHeroStars _stars;

        [SerializeField]
        private Text _levelRestrictionValue;

        [SerializeField]
        private RectTransform _unitsContainer;

        [SerializeField]
        private RectTransform _actionsContainer;

        [SerializeField]
        private RectTransform _heroesContainer;

        [SerializeField]
        private RewardElement _unitItemPrefab;

        [SerializeField]
        private RewardElement _actionItemPrefab;

        [SerializeField]
        private Text _unitsLabel;

        [SerializeField]
        private Text _heroLabel;

        [SerializeField]
        private Text _actionsLabel;

        private string _eventId;
        private ISharedLogic _logic;

        public void Init(ISharedLogic logic, string eventId)
        {
            // Resetting first matters because the builders only ever hide sections; otherwise a
            // section hidden for one event would stay hidden for the next.
            ClearAndHide();
            _eventId = eventId;
            _logic = logic;

            var records = _logic.Queries.NpcChain.GetEventBattleRestriction(_eventId);
            InitHeroRequirements(records);
            InitAvailableUnits();
            InitAvailableActions();

            gameObject.transform.GetChildren((z) => z.activeSelf, (_) => { gameObject.SetActive(true); });
        }

        public void ClearAndHide()
        {
            // Only children whose objects are active are removed; inactive children stay in the
            // containers.
            _unitsContainer.RemoveAllChildren((z) => z.gameObject.activeSelf);
            _actionsContainer.RemoveAllChildren((z) => z.gameObject.activeSelf);
            _unitsContainer.gameObject.SetActive(true);
            _unitsLabel.gameObject.SetActive(true);
            _actionsContainer.gameObject.SetActive(true);
            _actionsLabel.gameObject.SetActive(true);
            _heroesContainer.gameObject.SetActive(true);
            _heroLabel.gameObject.SetActive(true);
            _stars.gameObject.SetActive(true);
            _levelRestrictionValue.gameObject.SetActive(true);
            gameObject.SetActive(false);
        }

        private void InitAvailableUnits()
        {
            var availableUnits = _logic.Queries.NpcChain.GetAvailableUnits(_eventId);
            var units = _logic.Defs.units.Where(z => availableUnits.Contains(z.Key));
            
            // The unit list is hidden when the available count is one less than the number of unit
            // definitions, e.g. 12 definitions and 11 available. Otherwise one icon is added per
            // available unit, in definition order.
            if (_logic.Defs.units.Count() - 1 == availableUnits.Length)
            {
                _unitsContainer.gameObject.SetActive(false);
                _unitsLabel.gameObject.SetActive(false);
                return;
            }

            foreach (var record in units)
            {
                var item = _unitItemPrefab.gameObject.InstantiateInParent<RewardElement>(_unitsContainer);
                item.Init(record.Value.icon, 0, null);
            }
        }

        private void InitAvailableActions()
        {
            var availableActions = _logic.Queries.NpcChain.GetAvailableActions(_eventId);
            var actions = _logic.Defs.actions.Where(z => availableActions.Contains(z.Key));

            // Forbidden actions without an icon are left out, so they cannot make the section
            // appear.
            var forbiddenVisibleActions = _logic.Queries.NpcChain.GetForbiddenActions(_eventId)
                .Where(z => !string.IsNullOrEmpty(_logic.Defs.actions[z].icon));
            
            // The section shows only when some action with an icon is forbidden; it then lists the
            // available actions that have icons.
            if (forbiddenVisibleActions.Count() <= 0)
            {
                _actionsContainer.gameObject.SetActive(false);
                _actionsLabel.gameObject.SetActive(false);
                return;
            }

            foreach (var record in actions)
            {
                if (string.IsNullOrEmpty(record.Value.icon))
                {
                    continue;
                }

                var item = _actionItemPrefab.gameObject.InstantiateInParent<RewardElement>(_actionsContainer);
                item.Init(record.Value.icon, 0, null);
            }
        }

        private void InitHeroRequirements(NpcChainRestrictionRecord restrictionRecords)
        {
            // Zero means no restriction; over all records the largest rank and the largest level
            // are kept, e.g. levels 9 and 14 give 14.
            int maxRank = 0;
            int minLevel = 0;
            if (restrictionRecords != null && restrictionRecords.heroRestrictions != null)
            {
                foreach (var requirement in restrictionRecords.heroRestrictions)
                {
                    if (requirement.HeroLevelGreaterThanRestriction != null)
                    {
                        minLevel = Math.Max(minLevel, requirement.HeroLevelGreaterThanRestriction.level);
                    }

                    if (requirement.HeroRankGreaterThanRestriction != null)
                    {
                        maxRank = Math.Max(maxRank, requirement.HeroRankGreaterThanRestriction.rank);
                    }
                }
            }

            if (maxRank != 0)
            {
                // The highest required rank is drawn as stars.
                _stars.Init(maxRank, TextAnchor.MiddleLeft);
            }
            else
            {
                _stars.gameObject.SetActive(false);
            }

            if (minLevel != 0)
            {
                // The restriction is "greater than", so one is added: a level 14 restriction
                // displays 15.
                _levelRestrictionValue.text = Elravan.Locale.Locale.TryGet("boost_hero_dialog_progress_level", minLevel + 1);
            }
            else
            {
                _levelRestrictionValue.gameObject.SetActive(false);
            }

            // With neither rank nor level, the hero section and its label are hidden.
            if (minLevel == 0 && maxRank == 0)
            {
                _heroesContainer.gameObject.SetActive(false);
                _heroLabel.gameObject.SetActive(false);
            }
        }
    }
}
