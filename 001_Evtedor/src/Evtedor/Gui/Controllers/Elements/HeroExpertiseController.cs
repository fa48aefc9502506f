/*
 * Drives the expertise panel of a hero screen: a level caption, a staged progress bar, current and
 * max level labels, and two help tooltips. One Init takes a live Hero and, for the player's own
 * hero, wires tooltips that can spend an expertise card or jump to rank and upgrade actions on
 * InfoHeroDialog; the other takes a bare fusion count and point total and shows a read-only
 * preview. Both build the bar's stage thresholds from the fuse definition before calling
 * UpdateContent, which reads from _hero when it is set and from the stored fusion and points
 * otherwise.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Gui.Data;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using lanvetor.evtedor.client.queries;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class HeroExpertiseController : MonoBehaviour
    {
        #region Inspector fields

        [SerializeField] private Text _levelText;
        [SerializeField] private BoostHeroDialogProgressBar _expProgress;
        [SerializeField] private Text _maxLevelLabel;
        [SerializeField] private Text _currentLevelLabel;
        [SerializeField] private ButtonHelpTooltip _spendCardTooltip;
        [SerializeField] private ButtonHelpTooltip _expertiseLevelTooltip;
        
        #endregion

        #region Inner data
        /// <summary>
        /// Set by both Init overloads; only the hero overload sets _guiManager, _hero and
        /// _isOwnHero, so the tooltip and spend paths depend on that overload.
        /// </summary>
        ISharedLogic _logic;
        IGuiManager _guiManager;
        private bool _isOwnHero;
        private Hero _hero;
        /// <summary>
        /// Only used when _hero is null, by the preview overload.
        /// </summary>
        private int _fusion;
        private int _expertisePoints;
        
        #endregion

        #region Events

        public event Action OnExpertiseLevelChanged;
        #endregion
        
        #region Public methods

        public void Init(Hero hero, bool isOwnHero, ISharedLogic logic, IGuiManager guiManager)
        {
            _logic = logic;
            _guiManager = guiManager;
            _hero = hero;
            _isOwnHero = isOwnHero;

            // Drops every earlier subscriber so a panel reused for another hero does not notify
            // old listeners.
            OnExpertiseLevelChanged = null;

            int[] stages = GetExpertiseStages(_hero.fusionCounter);
            _expProgress.Init(stages);
            // Removing before adding keeps a single subscription when Init runs again on the same
            // bar.
            _expProgress.OnLevelChanged -= OnLevelChanged;
            _expProgress.OnLevelChanged += OnLevelChanged;

            // Clears handlers from a previous Init before the new lambdas are attached.
            _spendCardTooltip.Unsubscribe();
            _expertiseLevelTooltip.Unsubscribe();

            if (_isOwnHero)
            {
                List<ButtonCallbackEntry> tooltipButtons = new List<ButtonCallbackEntry>();
                tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet("use"), SpendExpertiseCard));
                // Both navigation entries share the same label but route to different dialog
                // actions.
                tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet("go_to"), UpgradeRank));
                tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet("go_to"), Upgrade));
                _spendCardTooltip.OnTooltipCreated += (tooltip) =>
                    tooltip.GetTooltipBehaviour<SpendExpertiseCardTooltip>().Init(_hero.heroId, _guiManager, logic, tooltipButtons);
                _expertiseLevelTooltip.OnTooltipCreated += (tooltip) =>
                    tooltip.GetTooltipBehaviour<ExpertiseLevelTooltip>().UpdateContent(_hero.heroId, _logic);
            }
            else
            {
                _spendCardTooltip.enabled = false;
                _expertiseLevelTooltip.enabled = false;
            }

            UpdateContent();
        }

        /// <summary>
        /// Builds cumulative point thresholds: index 0 is zero and each later entry is the
        /// requiredPoints of one expertise level. The count is capped by both the global level
        /// table and the fuse's maxExpertiseLevel; e.g. 5 level defs and maxExpertiseLevel 2 give
        /// min(6, 4) = 4 stages: [0, req0, req1, req2].
        /// </summary>
        private int[] GetExpertiseStages(int fusion)
        {
            HeroFuseLevelDef heroFuse = _logic.Defs.heroFuses[fusion];
            int maxLevel = heroFuse.maxExpertiseLevel;

            int count = Math.Min(_logic.Defs.heroExpertiseLevels.Length + 1, maxLevel + 2);
            int[] stages = new int[count];
            stages[0] = 0;
            for (int i = 0; i < count - 1; i++)
            {
                stages[i + 1] = _logic.Defs.heroExpertiseLevels[i].requiredPoints;
            }
            return stages;
        }

        public void Init(int fusion, int expertisePoints, ISharedLogic logic)
        {
            _logic = logic;
            _fusion = fusion;
            _expertisePoints = expertisePoints;
            _spendCardTooltip.Unsubscribe();
            _expertiseLevelTooltip.Unsubscribe();
            _spendCardTooltip.enabled = false;
            _expertiseLevelTooltip.enabled = false;

            int[] stages = GetExpertiseStages(_fusion);
            _expProgress.Init(stages);
            UpdateContent();
        }

        public void UpdateContent()
        {
            // Level -1 means no expertise yet, so the caption shows level + 1, e.g. -1 shows as 0.
            int expertiseLevel = _hero != null ? _hero.expertiseLevel.GetValueOrDefault(-1) : _logic.Queries.Heroes.GetExpertiseLevel(_expertisePoints);
            _levelText.text = Locale.TryGet("expertise_level", expertiseLevel + 1);

            int expertisePoints = _hero != null ? _hero.expertisePoints.GetValueOrDefault(0) : _expertisePoints;
            // Points are used both as the bar value and as the second value passed to SetValue.
            _expProgress.SetValue(expertisePoints, expertisePoints);

            HeroFuseLevelDef heroFuse = _logic.Defs.heroFuses[_hero != null ? _hero.fusionCounter : _fusion];
            int maxLevel = heroFuse.maxExpertiseLevel;
            int overallMaxLevel = _logic.Defs.heroExpertiseLevels.Length - 1;
            // The level counts as maxed when it hits either the last global level index or the cap
            // allowed by the hero's current fusion.
            bool isMaxExpertiseLevel = expertiseLevel == overallMaxLevel || expertiseLevel == maxLevel;
            _currentLevelLabel.gameObject.SetActive(!isMaxExpertiseLevel);
            _maxLevelLabel.gameObject.SetActive(isMaxExpertiseLevel);
        }

        private void OnLevelChanged(int newLevel)
        {
            _levelText.text = Locale.TryGet("expertise_level", newLevel);

            // Refreshes an open level tooltip only; the ToolTip check skips tooltips that have not
            // been created.
            if (_isOwnHero && _expertiseLevelTooltip.ToolTip != null)
            {
                _expertiseLevelTooltip.ToolTip.GetTooltipBehaviour<ExpertiseLevelTooltip>().UpdateContent(_hero.heroId, _logic);
            }

            if (OnExpertiseLevelChanged != null)
            {
                OnExpertiseLevelChanged();
            }
        }

        public void SpendExpertiseCard()
        {
            var evt = StatisticSystem.CreateEvent<HeroUpgradeEvent>();
            evt.ReasonType = "Expertise";
            // Records the level being reached, so a hero at level -1 reports 0.
            evt.ReasonSubType = (_hero.expertiseLevel.GetValueOrDefault(-1) + 1).ToString();
            evt.SetData(_hero);

            Action callback = () =>
            {
                // Runs after the command finishes, so the panel may already be destroyed; Unity's
                // null comparison catches that.
                if (_expProgress == null)
                    return;
                int expertisePoints = _hero.expertisePoints.GetValueOrDefault(0);
                _expProgress.SetValueAnimated(expertisePoints, expertisePoints, 0.5f);

                if (_spendCardTooltip.ToolTip != null)
                    _spendCardTooltip.ToolTip.GetTooltipBehaviour<SpendExpertiseCardTooltip>().UpdateContent();

                // Written inside the callback so the event carries the level after the card was
                // spent.
                evt.ExpertiseLevel = _hero.expertiseLevel.GetValueOrDefault(-1) + 1;
                StatisticSystem.SendEvent(evt);
            };

            // Spends exactly one card per call; UI and statistics update only through the
            // callback.
            _logic.Commands.SpendExpertiseCards(_hero.heroId, 1, callback);
        }

        /// <summary>
        /// Shows a sequence of half-second warnings for reaching a level: the level itself, an
        /// unlocked slot, and damage or health gains. Gains are found by calculating hero stats at
        /// the previous and new level and subtracting.
        /// </summary>
        public static void ShowHeroExpertiseLevelChangedWarning(int level, Hero hero, IGuiManager guiManager, ISharedLogic logic)
        {
            HeroDef heroDef = logic.Defs.heroes[hero.defId];

            guiManager.ShowWarning(Locale.TryGet("expertise_level_changed", level + 1), 0.5f);

            ExpertiseLevelDef levelDef = logic.Defs.heroExpertiseLevels[level];
            if (levelDef.additionalAbilitySlots != null)
            {
                guiManager.ShowWarning(Locale.TryGet("hero_expertise_level_slot_unlocked_message"), 0.5f);
            }

            if (levelDef.damageBonus != null || levelDef.healthBonus != null)
            {
                // The previous level is level - 1, floored at -1, so reaching level 0 compares
                // against the no-expertise stats.
                int prevLvl = level - 1 > -1 ? level - 1 : -1;
                ReturnType_calculateHeroStats prevStats = logic.Queries.CalculateHeroStats(hero.defId, hero.level, hero.fusionCounter, prevLvl);
                ReturnType_calculateHeroStats stats = logic.Queries.CalculateHeroStats(hero.defId, hero.level, hero.fusionCounter, level);
                if (levelDef.damageBonus != null)
                {
                    int deltaDps = DefTools.CalculateDPS(heroDef, stats.damage - prevStats.damage);
                    // A damage gain that converts to zero or negative DPS shows no message, while
                    // the health gain is shown whenever a health bonus exists.
                    if (deltaDps > 0)
                    {
                        guiManager.ShowWarning(Locale.TryGet("hero_expertise_level_damage_bonus_message", deltaDps), 0.5f);
                    }
                }

                if (levelDef.healthBonus != null)
                {
                    guiManager.ShowWarning(Locale.TryGet("hero_expertise_level_health_bonus_message", stats.health - prevStats.health), 0.5f);
                }
            }
        }

        public void UpgradeRank()
        {
            InfoHeroDialog dialog = _guiManager.TryGet<InfoHeroDialog>();
            // Does nothing when no InfoHeroDialog is open.
            if (dialog)
            {
                dialog.GoToFuseClicked();
            }
        }

        public void Upgrade()
        {
            InfoHeroDialog dialog = _guiManager.TryGet<InfoHeroDialog>();
            if (dialog)
            {
                dialog.UpgradeClicked();
            }
        }
        #endregion
    }
}
