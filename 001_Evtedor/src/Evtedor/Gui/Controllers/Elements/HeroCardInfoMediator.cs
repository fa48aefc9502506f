/*
 * Fills a hero card from either the hero definitions alone (unowned hero) or a hero model looked
 * up in the data center (owned hero). It shows the portrait, level, stars, health, DPS, main
 * skill, rare skill and slot skills. Both init paths set _logic and _defId and then call
 * InitCommon, which computes stats and ends in UpdateLayout to pick the rare-type backgrounds and
 * text colors. For an owned hero the card listens to the hero's death-end-time event while
 * enabled, and switches between the death timer and the slot-skill container; each init, Clear and
 * OnDisable first drops the previous subscription. AnimateStatsProgress and ShowSlotSkills run
 * coroutines, which OnDisable stops.
 */
using Evtedor.Extension;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using Elravan.Log;
using Elravan.Resources;
using Elravan.Locale;
using Elravan.SharedLogic;
using Evtedor.Services.ModelServices;
using lanvetor.evtedor.client;
using lanvetor.evtedor.defData;
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    class HeroCardInfoMediator : MonoBehaviour
    {
        [SerializeField]
        Image _heroImage;

        [SerializeField]
        Text _levelText;

        [SerializeField]
        AnimatedHeroStars _stars;

        [SerializeField]
        Image _skillDescImage;

        [SerializeField]
        GameObject _skillDescGlow;

        [SerializeField]
        Text _skillDescText;

        [SerializeField]
        Image _rareSkillDescImage;

        [SerializeField]
        Text _rareSkillDescText;

        [SerializeField]
        Text _healthText;

        [SerializeField]
        Text _damageText;

        [SerializeField]
        HeroCardDeathTimer _deathTimer;

        [SerializeField]
        SpritesMap _sprites;

        [SerializeField]
        ColorsMap _colorsMap;

        [SerializeField]
        SpecialButton[] _bottomButton;

        [SerializeField]
        RectTransform _mainSkillSlot;

        [SerializeField]
        SkillSlotItem[] _skillSlotItems;

        /// <summary>
        /// Anchored Y of the slot-skill container when collapsed; InitOwnedHero restores it and
        /// ShowSlotSkills returns to it.
        /// </summary>
        [SerializeField]
        int _defaultSlotSkillsContainerPositionY;

        [SerializeField]
        RectTransform _slotSkillsContainer;

        [SerializeField]
        Image _skillsBackImage;

        [SerializeField]
        Image _detailsBackImage;

        [SerializeField]
        SpecialButton _emptyRareSkillButton;

        [SerializeField]
        GameObject _rareSkillItem;

        [SerializeField]
        GameObject _rareSkilGlow;

        /// <summary>
        /// Height step per visible slot item: the expanded Y is the active item count times this,
        /// e.g. 3 active items with 40 gives Y 120.
        /// </summary>
        [SerializeField]
        int _slotsOffsetY;

        ISharedLogic _logic;

        string _defId;

        /// <summary>
        /// Null for an unowned hero, which disables listeners, slot skills, the death timer and
        /// AnimateStatsProgress.
        /// </summary>
        HeroModel _hero;

        /// <summary>
        /// DPS written by InitCommon; AnimateStatsProgress changes only the text, not this value.
        /// </summary>
        public int Damage { get; private set; }

        public int Health { get; private set; }

        bool _isSlotSkillsShown;

        /// <summary>
        /// True for unowned heroes; blocks the death-time subscription and the death-timer toggle
        /// in BottomAreaClick.
        /// </summary>
        bool _skipDeathTimer;

        public void InitUnownedHero(ISharedLogic logic, string defId, int level = 0, int fusionCount = 0, int expertiseLevel = -1)
        {
            // Must run before _hero is cleared, or the old hero's event keeps calling this card.
            RemoveOwnedHeroListeners();

            _logic = logic;
            _defId = defId;
            _hero = null;
            // With _hero null, UpdateLayout still shows the empty rare-skill button for a rare
            // hero.
            _skipDeathTimer = true;

            InitCommon(level, fusionCount, expertiseLevel);
            _rareSkillItem.SetActive(false);
        }

        /// <summary>
        /// prevFusion shows stats and skill text one fusion lower, so AnimateStatsProgress can then
        /// animate up to the real values; the slot-skill panel is reset to collapsed.
        /// </summary>
        public void InitOwnedHero(ISharedLogic logic, IDataCenter dataCenter, int heroId, bool prevFusion = false, bool skipDeathTimer = false)
        {
            _isSlotSkillsShown = false;
            _skipDeathTimer = skipDeathTimer;
            if (_slotSkillsContainer != null)
            {
                _slotSkillsContainer.anchoredPosition = new Vector2(_slotSkillsContainer.anchoredPosition.x, _defaultSlotSkillsContainerPositionY);
            }
            RemoveOwnedHeroListeners();

            _logic = logic;
            _hero = dataCenter.HeroesModel.Heroes[heroId];
            _defId = _hero.Data.defId;
            // A missing expertise level is passed as -1, the same value InitUnownedHero uses by
            // default.
            int expertiseLevel = _hero.Data.expertiseLevel.HasValue ? _hero.Data.expertiseLevel.Value : -1;
            InitCommon(_hero.Data.level, _hero.Data.fusionCounter, expertiseLevel, prevFusion);
            // Calls UpdateLayout again with an explicit flag, overriding the choice InitCommon
            // just made.
            SetRareSkill(_hero.Data.rareSkillId);

            if (_deathTimer != null && !_skipDeathTimer)
            {
                _deathTimer.Init(_logic.TimeProvider, _hero);
            }

            // When inactive, OnEnable subscribes later; subscribing here as well would add the
            // handler twice.
            if (isActiveAndEnabled)
            {
                AddOwnedHeroListeners();
            }

            // Items map to SlotSkills by index, and surplus items are hidden, e.g. 3 items and 2
            // skills hides item 2; null SlotSkills hides all.
            for (int i = 0; i < _skillSlotItems.Length; i++)
            {
                if (_hero.SlotSkills == null || i >= _hero.SlotSkills.Count)
                {
                    _skillSlotItems[i].gameObject.SetActive(false);
                    continue;
                }

                var def = _logic.Defs.heroSkills[_hero.SlotSkills[i].SkillId];
                var str = _hero.SlotSkills[i].SkillId.GetSkillDescription(_hero.SlotSkills[i].Level, true, _logic);

                _skillSlotItems[i].gameObject.SetActive(true);
                _skillSlotItems[i].SetLayout(str, _hero.SlotSkills[i].Level, _logic.Queries.GeHeroSkillMaxLevel(_hero.SlotSkills[i].SkillId, 0), def.type, 0);
            }
        }

        /// <summary>
        /// The empty-slot button shows only for a rare hero with no rare skill id. The description
        /// uses the hero's fusion counter as level and reads _hero, so a non-empty id needs an
        /// owned hero. It also reuses the main skill's sprite.
        /// </summary>
        public void SetRareSkill(string rareSkillId)
        {
            UpdateLayout(string.IsNullOrEmpty(rareSkillId) && _logic.Queries.Heroes.CheckRareHero(_defId));
            if (_emptyRareSkillButton != null)
            {
                _rareSkillItem.SetActive(!string.IsNullOrEmpty(rareSkillId));
                if (!string.IsNullOrEmpty(rareSkillId))
                {
                    _rareSkillDescImage.sprite = _skillDescImage.sprite;
                    var def = _logic.Defs.heroSkills[rareSkillId];
                    _rareSkillDescText.text = rareSkillId.GetSkillDescription(_hero.Data.fusionCounter, false, _logic);
                }
            }
        }

        void OnEnable()
        {
            AddOwnedHeroListeners();
        }

        void OnDisable()
        {
            RemoveOwnedHeroListeners();
            // Also stops slide, stat and glow coroutines, which can leave text at an intermediate
            // value.
            StopAllCoroutines();
        }

        void AddOwnedHeroListeners()
        {
            if (_hero != null && !_skipDeathTimer)
            {
                _hero.Data.deathEndTimeChanged += OnHeroDeathEndTimeChanged;
                // Called at once so the timer matches the current state without waiting for a
                // change.
                OnHeroDeathEndTimeChanged(_hero.Data.deathEndTime);
            }
        }

        void RemoveOwnedHeroListeners()
        {
            if (_hero != null)
            {
                _hero.Data.deathEndTimeChanged -= OnHeroDeathEndTimeChanged;
            }
        }

        /// <summary>
        /// Leaves the slot-skill container visible and the timer hidden; the event is removed
        /// before _hero is dropped.
        /// </summary>
        public void Clear()
        {
            RemoveOwnedHeroListeners();
            _hero = null;

            ShowDeathTimer(false);
            _stars.Clear();
        }

        void OnHeroDeathEndTimeChanged(double? deathTime)
        {
            if (_deathTimer == null)
            {
                return;
            }

            // Any non-null end time shows the timer; null shows the slot skills again.
            ShowDeathTimer(deathTime.HasValue);
        }

        /// <summary>
        /// First slides the slot skills if the owned hero has any. It then flips the death timer
        /// for a dead hero and forces it hidden otherwise. For example, a dead hero with the timer
        /// hidden shows it, and a second click hides it.
        /// </summary>
        public void BottomAreaClick()
        {
            if (_skillSlotItems.Length > 0 && _hero != null && _hero.SlotSkills != null && _hero.SlotSkills.Count > 0)
            {
                ShowSlotSkills();
            }

            if (_deathTimer == null || _skipDeathTimer)
            {
                return;
            }

            bool deathTimerActive = !_deathTimer.gameObject.activeSelf;

            if (_hero == null || !_hero.Dead)
            {
                deathTimerActive = false;
            }

            ShowDeathTimer(deathTimerActive);
        }

        void ShowDeathTimer(bool show)
        {
            // this == null uses Unity's overloaded equality, which is true once the component is
            // destroyed.
            if (this == null || _deathTimer == null || _deathTimer.gameObject == null || _slotSkillsContainer == null)
            {
                Tracer.LogError("ShowDeathTimer called on destroyed object, wtf?\n" + Environment.StackTrace);
                return;
            }

            _deathTimer.gameObject.SetActive(show);
            // Timer and slot-skill container are never shown together.
            _slotSkillsContainer.gameObject.SetActive(!show);
        }

        void InitCommon(int level, int fusionCount, int expertiseLevel, bool prevFusion = false)
        {
            var def = _logic.Defs.heroes[_defId];

            _heroImage.sprite = ResourceStorage.Instance.Get<Sprite>(def.icon).Asset;
            // With prevFusion, stats and skill text use fusionCount - 1 while the stars still show
            // fusionCount.
            var stats = _logic.Queries.CalculateHeroStats(_defId, level, prevFusion ? fusionCount - 1 : fusionCount, expertiseLevel);

            // Health and Damage are assigned inline so the properties match the displayed text.
            _healthText.text = Formatter.SplitNumber(Health = stats.health);
            _damageText.text = Formatter.SplitNumber(Damage = def.CalculateDPS(stats.damage));
            // Level is stored zero-based: level 0 shows "1".
            _levelText.text = (level + 1).ToString();
            _stars.Init(fusionCount, TextAnchor.MiddleCenter);
            var heroSkillDef = _logic.Defs.heroSkills[def.skillId];
            _skillDescText.text = def.skillId.GetSkillDescription(prevFusion ? fusionCount - 1 : fusionCount, false, _logic);
            _skillDescImage.sprite = _sprites.GetSprite(heroSkillDef.type);

            bool dead = _hero != null && _hero.Dead;

            foreach (var bottom in _bottomButton)
            {
                // Bottom buttons are locked unless an owned hero is dead, so unowned cards always
                // lock them.
                bottom.Lock(!dead, this);
            }

            UpdateLayout();
        }

        void UpdateLayout(bool? _showEmptyRareSkillButton = null)
        {
            var heroDef = _logic.Defs.heroes[_defId];
            // An explicit flag wins. Otherwise a rare hero shows the button when it has no owned
            // model or a null rare skill id, and a non-rare hero hides it.
            bool showEmptyRareSkillButton = _showEmptyRareSkillButton.GetValueOrDefault(false);
            if (_showEmptyRareSkillButton == null && _logic.Queries.Heroes.CheckRareHero(_defId))
            {
                showEmptyRareSkillButton = _hero != null ? _hero.Data.rareSkillId == null : true;
            }

            if (_emptyRareSkillButton != null)
            {
                _emptyRareSkillButton.gameObject.SetActive(showEmptyRareSkillButton);
                string rareType = DefTools.GetHeroRareType(heroDef);
                // Sprite and color keys are the rare type plus a fixed suffix; they are applied
                // only when the empty-slot button is assigned.
                _skillsBackImage.sprite = _sprites.GetSprite(rareType + "_skill_back");
                _detailsBackImage.sprite = _sprites.GetSprite(rareType + "_details_back");
                var color = _colorsMap.GetColor(rareType + "_details_text_color");
                _damageText.color = color;
                _healthText.color = color;
            }
        }
        
        public void GlowRareSkill(bool glow)
        {
            if (_rareSkilGlow != null)
            {
                _rareSkilGlow.SetActive(glow);
            }
        }

        public void ShowSlotSkills()
        {
            var newPos = _slotSkillsContainer.anchoredPosition;
            // Picks the target from the current flag, which is flipped after the slide starts, so
            // successive calls alternate.
            newPos.y = _isSlotSkillsShown ? _defaultSlotSkillsContainerPositionY : _skillSlotItems.Count(z => z.gameObject.activeSelf) * _slotsOffsetY;

            StartCoroutine(GuiEffect.AnimateSlide(_slotSkillsContainer, newPos, 0.4f));
            _isSlotSkillsShown = !_isSlotSkillsShown;
        }

        /// <summary>
        /// Needs an owned hero. It animates stats from fusionCounter - 1 to fusionCounter: damage
        /// after 1 s and health after 1.5 s, each over 0.5 s. The skill text swaps with glow at 2
        /// s, matching InitOwnedHero(prevFusion: true).
        /// </summary>
        public void AnimateStatsProgress()
        {
            var heroDef = _logic.Defs.heroes[_defId];
            int expertiseLevel = _hero.Data.expertiseLevel.HasValue ? _hero.Data.expertiseLevel.Value : -1;
            var stats1 = _logic.Queries.CalculateHeroStats(_defId, _hero.Data.level, _hero.Data.fusionCounter - 1, expertiseLevel);
            var stats2 = _logic.Queries.CalculateHeroStats(_defId, _hero.Data.level, _hero.Data.fusionCounter, expertiseLevel);
            StartCoroutine(AnimationCoroutine(_damageText, heroDef.CalculateDPS(stats1.damage), heroDef.CalculateDPS(stats2.damage), 0.5f, 1.0f));
            StartCoroutine(AnimationCoroutine(_healthText, stats1.health, stats2.health, 0.5f, 1.5f));

            var heroSkillDef = _logic.Defs.heroSkills[heroDef.skillId];
            string skillDesc;
            if (heroSkillDef.effects.Length > 0)
            {
                // For skills with effects, the power at the current fusion count, wrapped in a
                // color tag, fills the localized description.
                skillDesc = Locale.TryGet(heroSkillDef.desc, "<color=" + _colorsMap.GetColor("skill_glow").ColorToHex() + ">" + DefTools.CalculateSkillPowerForView(_logic, heroDef.skillId, _hero.Data.fusionCounter, 0).ToString() + "</color>"); 
            }
            else
            {
                skillDesc = Locale.TryGet(heroSkillDef.desc);
            }

            StartCoroutine(SkillDescGlow(skillDesc, 2));
        }

        IEnumerator SkillDescGlow(string text, float delay)
        {
            yield return new WaitForSeconds(delay);
            
            _skillDescText.text = text;
            _skillDescGlow.SetActive(true);
        }

        /// <summary>
        /// Sets the glow color, then lerps once per frame. Mathf.Lerp clamps, so the last pass,
        /// with progress just over 1, shows newValue; e.g. 100 to 200 at progress 0.5 shows 150,
        /// truncated to int. The color is not restored.
        /// </summary>
        IEnumerator AnimationCoroutine(Text textContainer, int currentValue, int newValue, float time, float delay)
        {
            yield return new WaitForSeconds(delay);
            textContainer.color = _colorsMap.GetColor("stats_glow");
            float timePass = 0;
            float progress = 0;
            while (progress <= 1.0f)
            {
                progress = timePass / time;
                textContainer.text = Formatter.SplitNumber((int)Mathf.Lerp(currentValue, newValue, progress));
                yield return null;
                timePass += Time.deltaTime;
            }
        }
    }
}
