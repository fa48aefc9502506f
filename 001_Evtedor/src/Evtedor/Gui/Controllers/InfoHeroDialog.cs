/*
 * Shows one hero in a dialog: a grid of stat rows with perk and ability bonuses, skill texts,
 * skill slots, expertise and ability slots, a lock icon and a 3D preview. There are two entry
 * points. Init with an id shows a live hero, taken from the player's own heroes or from a supplied
 * collection. Init with a def id and a boost leaves _heroId at -1 and fills only general data.
 * Both paths end in InitWithGeneralData, which rebuilds every section from _generalData. For own
 * heroes, SetHero moves map and expertise listeners from the previous hero to the new one.
 * RefreshExistingHeroContent copies the live hero's fields into _generalData before rebuilding.
 * The action buttons close this dialog and open the boost, workshop or ability dialogs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Elravan.Common;
using Elravan.Gui;
using Locale = Elravan.Locale;
using Elravan.Server;
using Evtedor;
using Evtedor.Common;
using Evtedor.Extension;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes.Info;
using Evtedor.Gui.Data;
using Evtedor.HeroAbilities;
using Evtedor.Models;
using Evtedor.Perks;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;
using lanvetor.evtedor.client.queries;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using evtedor.modules.perks;

namespace Evtedor.Gui.Controllers {
    /// <summary>
    /// IScrollLockable is served by LockScroll, which turns the ScrollRect off while scrolling is
    /// locked.
    /// </summary>
    [Resource ("Gui/InfoHeroDialog")]
    public class InfoHeroDialog: GuiController, IScrollLockable
    {
        /// <summary>
        /// Holds the minimum fields the grid and the expertise views are built from. It is filled
        /// from a boost in Init(string, HeroBoostData), or from a live hero in
        /// RefreshExistingHeroContent, so heroes without an id can still be shown.
        /// </summary>
        private struct HeroGeneralData
        {
            public string defId;

            public int level;

            public int fusion;

            public int expertisePoints;
        }

        private const float _cameraMoveDuration = 0.12f;
        /// <summary>
        /// OnTopChanged adds this to the preview's Y while another view is on top, and adds 0 when
        /// this dialog is the top view.
        /// </summary>
        private const int additionalYPos = 1000; // additional Y position path for preview image.

        [SerializeField]
        private Vector3 _previewItemRotation;

        [SerializeField]
        private GridLayoutGroup _grid;

        [SerializeField]
        private GameObject _statsItemPrefab;

        [SerializeField]
        private GameObject _fusionItemPrefab;

        [SerializeField]
        private Text _title;

        [SerializeField]
        private Image _icon;

        [SerializeField]
        private Image _skillBackground;

        [SerializeField]
        private Text _skillDescription;

        [SerializeField]
        private Image _rareSkillBackground;

        [SerializeField]
        private Text _rareSkillDescription;

        [SerializeField]
        private GameObject _prevButton;

        [SerializeField]
        private GameObject _nextButton;

        [SerializeField]
        private GameObject _previewRendererPrefab;

        [SerializeField]
        private RectTransform _imageRect;

        [SerializeField]
        private UnityEngine.UI.Button _levelButton;

        [SerializeField]
        private UnityEngine.UI.Button _placeButton;

        [SerializeField]
        private GameObject _spinner;

        [SerializeField]
        private SpritesMap _spritesMap;

        [SerializeField]
        private global::SkillSlotItem[] _skillSlots;

        [SerializeField]
        private HeroExpertiseController _expertiseController;

        [SerializeField]
        private HeroAbilitiesSlotsController _abilitiesController;

        [SerializeField]
        private HeroAbilityBonusesController _bonusesController;

        [SerializeField]
        private Button[] _slotButtons;

        [SerializeField]
        private ButtonHelpTooltip[] _slotTooltips;

        [SerializeField]
        private Image _lockIcon;

        [SerializeField]
        private ScrollRect _scrollRect;

        /// <summary>
        /// -1 means no live hero: the view is built from _generalData alone, and every
        /// hero-specific section checks for this value.
        /// </summary>
        private int _heroId = -1;
        private PreviewRenderer _previewRenderer;
        private Vector3 _previewOriginalPos;

        /// <summary>
        /// Set from whether the live hero has a map item; when true, InitButtons hides the place
        /// button.
        /// </summary>
        private bool _isLocaltedOnMap = false;
        private bool _isOwnHero = false;

        private IEnumerable<Hero> _heroes;
        private HeroActionData _heroActionData;
        /// <summary>
        /// Owned hero ids in HeroItemsComparer order, filled only when next and previous navigation
        /// is enabled and there is more than one hero.
        /// </summary>
        private List<int> _sortedHeroes;

        // for boost
        private int? _replacingHeroId;

        // general hero data used for preview like non-localy created heroes
        private HeroGeneralData _generalData;

        /// <summary>
        /// Both a real id and the own flag are needed, so a hero shown only from a def id never
        /// counts as owned.
        /// </summary>
        private bool IsOwnHero { get { return _heroId != -1 && _isOwnHero; } }

        /// <summary>
        /// Re-evaluated on every access, so it always follows the current _heroId. Own heroes are
        /// indexed in the player's hero table; other heroes are searched in _heroes, and the result
        /// is null when none matches.
        /// </summary>
        private Hero hero { get {return IsOwnHero ? _logic.Data.self.heroes[_heroId] : _heroes.FirstOrDefault(h => h.heroId == _heroId); } }

        /// <summary>
        /// The flags and the hero collection are stored before SetHero because the hero and
        /// IsOwnHero properties read them. The TopChanged subscription is removed again in
        /// OnDispose.
        /// </summary>
        public void Init(int heroId, IEnumerable<Hero> heroes, bool isOwnHero = true, bool showNextPrevButtons = false, int? replacingHeroId = null, bool scrollToAbilities = false)
        {
            _isOwnHero = isOwnHero;

            _heroes = heroes;

            _replacingHeroId = replacingHeroId;

            _guiManager.TopChanged += OnTopChanged;
            
            InitializeScrollButtons(showNextPrevButtons);

            // On the first call _heroId is still -1, so SetHero has no previous listeners to
            // remove.
            SetHero(heroId);

            if (isOwnHero)
            {
                TryStartLockHeroTutor();
            }

            if (scrollToAbilities)
            {
                ScrollToAbilities(instant: false);
            }
        }

        /// <summary>
        /// Starts the lock tutorial only when no tutorial stage is active and none is queued.
        /// </summary>
        private void TryStartLockHeroTutor()
        {
            if (_logic.Data.self.tutorialStage != null)
                return;

            if (_logic.Data.self.tutorialStageQueue != null)
                return;

            _logic.Commands.StartLockHeroTutorial();
        }

        /// <summary>
        /// _heroId stays -1 here, so all hero-specific sections are skipped. A missing boost, or
        /// any unset boost value, becomes 0. For example, a null level shows the level row as
        /// "1/max".
        /// </summary>
        public void Init(string defId, HeroBoostData boost) {
            _prevButton.SetActive(false);
            _nextButton.SetActive(false);
            _generalData.defId = defId;
            _generalData.level = boost == null ? 0 : boost.level.GetValueOrDefault();
            _generalData.fusion = boost == null ? 0 : boost.fusionCounter.GetValueOrDefault();
            _generalData.expertisePoints = boost == null ? 0 : boost.expertisePoints.GetValueOrDefault();
            // false marks the hero as not placed on a map; the place button stays hidden anyway,
            // because IsOwnHero is false.
            InitWithGeneralData (false);
        }

        /// <summary>
        /// The instant path sets the content's Y to half its height at once. The animated path
        /// defers the same target by a frame.
        /// </summary>
        public void ScrollToAbilities(bool instant = false)
        {
            if (!instant) 
                StartCoroutine(DoScrollToAbilities());            
            else
                _scrollRect.content.anchoredPosition = new Vector3(_scrollRect.content.anchoredPosition.x, _scrollRect.content.rect.height / 2);
        }

        private IEnumerator DoScrollToAbilities()
        {
            // Waiting until the end of the frame lets the content rect include the grid items
            // created during this frame before its height is used as the target.
            yield return new WaitForEndOfFrame();

            var content = _scrollRect.content;

            var scrollAnimationHelper = new MovementAnimation(this);

            // Animates from the current position to Y = half the content height, passing 2f as the
            // duration. Each step writes the interpolated position back to the content.
            scrollAnimationHelper.MoveAnimated(
                content.anchoredPosition,
                new Vector3(content.anchoredPosition.x, content.rect.height / 2), 2f,
                (Vector3 newPos) =>
                {
                    content.anchoredPosition = newPos;
                }
            );
        }

        public void LockScroll(bool value)
        {
            _scrollRect.enabled = !value;
        }
        
        /// <summary>
        /// Skips null levels and calls arriving after this Unity object has been destroyed; the
        /// this == null check relies on Unity's overloaded equality.
        /// </summary>
        private void OnExpertiseLevelChanged(int? level)
        {
            if (!level.HasValue || this == null)
                return;

            if (hero == null)
                return;

            HeroExpertiseController.ShowHeroExpertiseLevelChangedWarning(level.Value, hero, _guiManager, _logic);
        }
        
        /// <summary>
        /// Rebuilds the stat grid from _generalData and picks a perk provider and hero action. It
        /// also sets the title, the skill texts and the optional rare skill panel.
        /// </summary>
        private void UpdateHeroMainInfo()
        {
            // destroy items from grid
            foreach(Transform child in _grid.transform) {
                // Unity defers Destroy until the end of the frame. DetachChildren therefore
                // removes the old rows from the grid at once, so layout and later child lookups
                // only see the new rows.
                Destroy(child.gameObject);
            }

            _grid.transform.DetachChildren();

            var heroDef = _logic.Defs.heroes[_generalData.defId];
            bool isClanDefender = false;

            // The hero counts as a clan defender only when the clan's hero table has an entry for
            // the current user and this hero id on the current clan map.
            if (_logic.Clan != null && _logic.Clan.heroes != null && _logic.Clan.map != null && _logic.Clan.heroes.Any(hero => hero.Value.mapId == _logic.Clan.map.id && hero.Value.heroId == _heroId && hero.Key == _logic.Data.self.userId))
                isClanDefender = true;

            IPerksProvider perkProvider;

            // The perk source is chosen in priority order: clan defender first, then own hero,
            // otherwise the target's perks.
            if(isClanDefender) {
                perkProvider = _dataCenter.PerkManager.GetClanPerkProvider();
            } else if (IsOwnHero) {
                perkProvider = _dataCenter.PerkManager.GetSelfPerkProvider();
            } else {
                perkProvider = _dataCenter.PerkManager.GetTargetPerkProvider();
            }

            // Only own heroes have an action. For any other hero it is null, so the attack and
            // defence bonus branches below run only for clan defenders.
            if (IsOwnHero)
                _heroActionData = _dataCenter.HeroesModel.GetHeroAction(_heroId);
            else
                _heroActionData = null;

            _title.text = Locale.Locale.TryGet(heroDef.name).ToUpper();

            // The fusion row shows the current fusion counter against the number of fuse
            // definitions.
            CreateFusionItem (Locale.Locale.TryGet("fusion"), _generalData.fusion, _logic.Defs.heroFuses.Length);

            // The level is stored zero-based and shown plus one, against the max level of the fuse
            // at the current fusion index. For example, level 4 with maxHeroLevel 20 displays
            // "5/20".
            int maxLevel = _logic.Defs.heroFuses[_generalData.fusion].maxHeroLevel;
            CreateStatsItem (Locale.Locale.TryGet("level"), _spritesMap.GetSprite("level"), (_generalData.level + 1) + "/" + maxLevel, Locale.Locale.TryGet ("tooltip_hero_level", _generalData.level + 1, maxLevel), null);

            // By default the expertise level is derived from points. A live hero overrides it with
            // its stored level, or with -1 when that level is null.
            var expertiseLevel = _logic.Queries.Heroes.GetExpertiseLevel(_generalData.expertisePoints);

            if (_heroId != -1)
                expertiseLevel = hero.expertiseLevel.HasValue ? hero.expertiseLevel.Value : -1;

            ReturnType_calculateHeroStats stats = _logic.Queries.CalculateHeroStats(_generalData.defId, _generalData.level, _generalData.fusion, expertiseLevel);

            // Health
            InfoDetailsIncreaseData healthInc = null;
            // Defensive case: a clan defender, or a hero assigned to the base or a mine.
            if (isClanDefender ||
                (_heroActionData != null &&
                    (_heroActionData.Type == HeroActionType.Base || 
                        _heroActionData.Type == HeroActionType.Mine
                    )
                )) {
                // Extra health from the defender modifier. For example, a modifier of 1.5 on 1000
                // health gives (1.5 - 1) * 1000 = 500.
                float railGunBasicMulty = ((float)_logic.Defs.commonVariables.defenderHeroHealthModifier - 1.0f) * stats.health;

                float abilityDefendMultiplier = GetAbilityBonus(stats.health, false);
                float defenseHeroPerkBonus = 0;
                // GetPerks writes a summed factor through ref and returns per-source pairs. Both
                // the factor and each pair are scaled by health to give absolute amounts.
                var heroDefenseHealthPerk = PerkSource.GetPerks(ref defenseHeroPerkBonus, perkProvider.getHeroDefendHealthPerk);
                defenseHeroPerkBonus *= stats.health;

                float perkBonus = railGunBasicMulty + defenseHeroPerkBonus + abilityDefendMultiplier;

                // The increase row is shown only when the total absolute bonus is positive.
                if(perkBonus > 0) {
                    List<Pair<string, float>> incPerks = null;
                    if (heroDefenseHealthPerk != null) {
                        incPerks = heroDefenseHealthPerk.Select(inc => new Pair<string, float>(inc.Key, inc.Value * stats.health)).ToList();
                    }
                    healthInc = new HeroSkillIncreaseData(Formatter.SmartRound(perkBonus), railGunBasicMulty, abilityDefendMultiplier, incPerks);
                }

            } else if(_heroActionData != null && _heroActionData.Type == HeroActionType.Squad) {
                float abilityAttackHealthMultiplier = GetAbilityBonus(stats.health, false);
                float heroAttackPerkBonus = 0;
                var heroAttackHealthPerk = PerkSource.GetPerks(ref heroAttackPerkBonus, perkProvider.getHeroAttackHealthPerk);
                heroAttackPerkBonus *= stats.health;

                float perkBonus = heroAttackPerkBonus + abilityAttackHealthMultiplier;

                if(perkBonus > 0) {
                    List<Pair<string, float>> incPerks = null;
                    if (heroAttackHealthPerk != null) {
                        incPerks = heroAttackHealthPerk.Select(inc => new Pair<string, float>(inc.Key, inc.Value * stats.health)).ToList();
                    }
                    healthInc = new HeroSkillIncreaseData(Formatter.SmartRound(perkBonus), 0, abilityAttackHealthMultiplier, incPerks);
                }
            }
            

            // The value shows base health only; the bonus travels separately in healthInc.
            var healthInfoDetailsElement = CreateStatsItem(Locale.Locale.TryGet("health"), _spritesMap.GetSprite("health"), Formatter.SplitNumber((long)stats.health), Locale.Locale.TryGet ("tooltip_unit_health"), healthInc);

            // Damage
            InfoDetailsIncreaseData damainc = null;
            // The attack row shows the value from CalculateDPS. The tooltip uses stats.damage,
            // divided by burst when burst is set.
            int damage = DefTools.CalculateDPS(heroDef, stats.damage);
            List<Pair<string, float>> perks = null;
            float perkBonusLocal = 0;

            if (isClanDefender ||
                (_heroActionData != null &&
                    (_heroActionData.Type == HeroActionType.Base ||
                        _heroActionData.Type == HeroActionType.Mine
                    )
                )
            ) {
                perks = PerkSource.GetPerks(ref perkBonusLocal, perkProvider.getHeroDefendDamagePerk);
            } else if(_heroActionData != null && _heroActionData.Type == HeroActionType.Squad) {
                perks = PerkSource.GetPerks(ref perkBonusLocal, perkProvider.getHeroAttackDamagePerk);
            }

            // With a base of 1 this gives the pure ability factor, used by the tooltip. The next
            // line gives the absolute ability bonus on damage.
            float attackAbilityMultiplier = GetAbilityBonus(1, true);
            float abilityAttackMultiplier = GetAbilityBonus(damage, true);

            // For example, a perk factor of 0.1, damage of 200 and an ability bonus of 10 give 0.1
            // * 200 + 10 = 30.
            var absoluteBonusSum = perkBonusLocal * damage + abilityAttackMultiplier;

            // Unlike the health row, an increase is created whenever a perk list exists, even if
            // the bonus sums to zero.
            if(perks != null || abilityAttackMultiplier > 0f) {
                var incPerks = perks == null ? null : perks.Select(inc => new Pair<string, float>(inc.Key, inc.Value * damage)).ToList();
                damainc = new HeroSkillIncreaseData(Formatter.SmartRound(absoluteBonusSum), 0, abilityAttackMultiplier, incPerks);
            }

            var damageTooltipStr = string.Empty;
            // Appends "+x" only when either factor exceeds 0.001 and the extra on d is at least
            // 0.1. For example, d = 50 with a perk factor of 0.1 and no ability factor gives "+5".
            Func<float, string> calcAbsoluteFunc = d => ((perkBonusLocal > 0.001f || attackAbilityMultiplier > 0.001f) && d * attackAbilityMultiplier + d * perkBonusLocal >= 0.1f) ? "+" + Formatter.FloatToString(d * perkBonusLocal + d * attackAbilityMultiplier) : "";
            var dps = stats.damage;

            // Burst heroes split damage over the burst count and show the reload in seconds; other
            // heroes show attackTime in seconds. Both values are stored in milliseconds.
            if(heroDef.burst.HasValue) {
                dps = dps / heroDef.burst.Value;
                damageTooltipStr = Locale.Locale.TryGet("tooltip_damage_per_second_burst", Formatter.FloatToString(dps), heroDef.burst.Value, Formatter.FloatToString(heroDef.burstReload.Value / 1000f), calcAbsoluteFunc(dps));
            } else {
                damageTooltipStr = Locale.Locale.TryGet("tooltip_damage_per_second", Formatter.FloatToString(dps), Formatter.FloatToString(heroDef.attackTime / 1000f), calcAbsoluteFunc(dps));
            }

            CreateStatsItem (Locale.Locale.TryGet ("attack"), _spritesMap.GetSprite("attack"),
                Formatter.SplitNumber (damage),
                damageTooltipStr, damainc);

            // Heroes with a squad speed percent show a squad position row in place of a movement
            // speed row.
            if(heroDef.squadSpeedPercent != null) {
                // Squad Position
                CreateStatsItem(Locale.Locale.TryGet ("squad_position"), _spritesMap.GetSprite("speed"), HeroRatingsHelper.GetSquadPosition(heroDef.squadSpeedPercent.Value), Locale.Locale.TryGet ("tooltip_hero_squad_position"), null);
            }
            else {
                // Speed
                CreateStatsItem(Locale.Locale.TryGet ("movement_speed"), _spritesMap.GetSprite("speed"), HeroRatingsHelper.GetMoveSpeedDescription(heroDef.moveSpeed), Locale.Locale.TryGet ("tooltip_speed"), null);

            }

            // Attack range is formatted with the same helper as movement speed.
            var attackRangeValue = HeroRatingsHelper.GetMoveSpeedDescription(heroDef.attackRange);
            CreateStatsItem (Locale.Locale.TryGet ("attack_range"), _spritesMap.GetSprite("range"), attackRangeValue, Locale.Locale.TryGet ("tooltip_attack_range"), null);

            // Hero type
            var skillDef = _logic.Defs.heroSkills [heroDef.skillId];

            // good_for / recommended_for
            CreateStatsItem (Locale.Locale.TryGet("recommended_for"), null, Locale.Locale.TryGet("recommended_for_" + skillDef.type), Locale.Locale.TryGet("tooltip_hero_recommend"), HeroSkillType.Create(skillDef.type).TextColor);

            // Hero skill
            _skillBackground.sprite = _spritesMap.GetSprite("skill_"+skillDef.type);
            // The hero's fusion counter is passed as the skill level for the main skill
            // description.
            _skillDescription.text = HeroSkillsExtension.GetSkillDescription(heroDef.skillId, _generalData.fusion, false, _logic);

            // The rare skill panel appears only for a live hero that has a rare skill, and it
            // reuses the main skill's background sprite.
            _rareSkillBackground.gameObject.SetActive (_heroId != -1 && hero.rareSkillId != null);
            if (_heroId != -1 && hero.rareSkillId != null) {
                var rareSkillDef = _logic.Defs.heroSkills [hero.rareSkillId];
                _rareSkillBackground.sprite = _skillBackground.sprite;
                _rareSkillDescription.text = HeroSkillsExtension.GetSkillDescription(hero.rareSkillId, _generalData.fusion, false, _logic);
            }
            
        }

        /// <summary>
        /// Rebuilds every section in order: stat grid, preview, buttons, the hero select screen
        /// entry, skill slots, lock icon and expertise. InitButtons reads the map flag set first.
        /// </summary>
        private void InitWithGeneralData(bool isLocaltedOnMap) {
            _isLocaltedOnMap = isLocaltedOnMap;

            var heroDef = _logic.Defs.heroes [_generalData.defId];

            UpdateHeroMainInfo ();
            

            InitializePreview(heroDef.prefabId);

            InitButtons ();

            // If the hero select screen is open, its entry for this def is refreshed to match.
            var heroesDialog = _guiManager.TryGet<Evtedor.Gui.Controllers.Heroes.Select.ScreenHeroSelect>();
            if (heroesDialog != null)
            {
                heroesDialog.UpdateElement(_generalData.defId);
            }

            UpdateSlotSkills();

            UpdateLockedIcon();

            InitExpertiseData();
        }

        /// <summary>
        /// Sums boostAttack or boostHealth over the hero's active ability effects, each multiplied
        /// by baseValue. It returns 0 when there is no live hero. For example, effects of 0.1 and
        /// 0.05 on a base of 1000 give 150.
        /// </summary>
        private float GetAbilityBonus(float baseValue, bool attack)
        {
            float retValue = 0;

            if (_heroId != -1)
            {
                string[] effectsId = HeroAbilitiesHelper.GetHeroAbilityEffects(hero, IsOwnHero, _logic);

                foreach (var eId in effectsId)
                {
                    var effectDef = _logic.Defs.heroAbilityEffects[eId];

                    if (attack)
                    {
                        if (effectDef.effect.boostAttack.HasValue)
                            retValue += (float)((double)effectDef.effect.boostAttack.Value * baseValue);
                    }
                    else
                    {
                        if (effectDef.effect.boostHealth.HasValue)
                            retValue += (float)((double)effectDef.effect.boostHealth.Value * baseValue);
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Three passes share the counter i: filled slots, then unlocked but empty slots up to the
        /// fusion-based count, then locked slots up to maxSkillSlots. With no live hero, every slot
        /// is shown as locked.
        /// </summary>
        private void UpdateSlotSkills()
        {
            int i = 0;

            if (_heroId != -1)
            {
                if (hero.skillSlots != null)
                {
                    for (; i < hero.skillSlots.Length; i++)
                    {
                        var skillDef = _logic.Defs.heroSkills[hero.skillSlots[i].skillId];

                        string skillDesc = HeroSkillsExtension.GetSkillDescription(hero.skillSlots[i].skillId, hero.skillSlots[i].level, slotSkill: true, logic: _logic);

                        _skillSlots[i].SetLayout(skillDesc, hero.skillSlots[i].level, _logic.Queries.GeHeroSkillMaxLevel(hero.skillSlots[i].skillId), skillDef.type);

                        // Filled slots hide their add button. Only own heroes get a tooltip, which
                        // offers to jump to the skill slots tab.
                        _slotButtons[i].gameObject.SetActive(false);

                        _slotTooltips[i].enabled = IsOwnHero;

                        if (_slotTooltips[i].enabled)
                        {
                            List<ButtonCallbackEntry> tooltipButtons = new List<ButtonCallbackEntry>();
                            tooltipButtons.Add(new ButtonCallbackEntry(Locale.Locale.TryGet("goto_button"), GoToSlotSkillsClicked));

                            _slotTooltips[i].OnTooltipCreated += (HelpTooltip tooltip) =>
                            {
                                tooltip.GetTooltipBehaviour<HelpTooltipButton>().Init(Locale.Locale.TryGet("change_talant"), tooltipButtons);
                            };
                        }
                    }
                }

                // Slots unlocked by the current fusion but still empty show the add button only
                // for own heroes.
                for (; i < _logic.Queries.GetHeroSlotsCount(hero.fusionCounter); i++)
                {
                    _skillSlots[i].SetLayout(Locale.Locale.TryGet("new_skill_slot_available"), -1, -1);

                    _slotButtons[i].gameObject.SetActive(IsOwnHero);

                    _slotTooltips[i].enabled = false;
                }
            }

            var maxSlots = _logic.Defs.skillSlotsSettings.maxSkillSlots;
            var fuseDefs = _logic.Defs.heroFuses;

            // Every remaining slot is locked. Its fuse level is the index of the first fuse
            // definition whose skillSlots equals i + 1, or the number of definitions if none does.
            // For example, skillSlots values [1,1,2,3] give slot i = 2 a fuse level of 3.
            for (; i < maxSlots; i++)
            {
                int fuseLevel = 0;

                foreach (var fuse in fuseDefs)
                {
                    if (fuse.skillSlots == i + 1)
                        break;

                    fuseLevel += 1;
                }

                _skillSlots[i].SetLayout(string.Empty, -1, -1, string.Empty, fuseLevel);

                _slotButtons[i].gameObject.SetActive(false);

                _slotTooltips[i].enabled = IsOwnHero;

                if (_slotTooltips[i].enabled)
                {
                    List<ButtonCallbackEntry> tooltipButtons = new List<ButtonCallbackEntry>();
                    tooltipButtons.Add(new ButtonCallbackEntry(Locale.Locale.TryGet("goto_button"), GoToFuseClicked));

                    _slotTooltips[i].OnTooltipCreated += (HelpTooltip tooltip) =>
                    {
                        tooltip.GetTooltipBehaviour<HelpTooltipButton>().Init(Locale.Locale.TryGet("boost_hero_dialog_too_low_fuse"), tooltipButtons);
                    };
                }
            }
        }

        /// <summary>
        /// Opens the boost tab when boosting is possible, otherwise the fuse tab when fusing is
        /// possible, otherwise the skill slots tab.
        /// </summary>
        public void UpgradeClicked()
        {
            ReturnType_getMaxHeroLevel maxHeroLevel;
            HeroModel npc = _dataCenter.HeroesModel.GetOwnHero(_heroId);
            BoostHeroDialog.DialogTab dialogTab = BoostHeroDialog.DialogTab.Boost;

            if (!npc.CanBoost(out maxHeroLevel))
            {
                dialogTab = npc.CanFuse() ? BoostHeroDialog.DialogTab.Fuse : BoostHeroDialog.DialogTab.SkillSlots;
            }

            GoToBar(dialogTab);
        }

        public void GoToFuseClicked()
        {
            GoToBar(BoostHeroDialog.DialogTab.Fuse);
        }

        public void GoToSlotSkillsClicked()
        {
            GoToBar(BoostHeroDialog.DialogTab.SkillSlots);
        }

        /// <summary>
        /// Sorts only when there are two or more heroes; with fewer, both navigation buttons are
        /// hidden.
        /// </summary>
        private void InitializeScrollButtons(bool showNextPrevButtons) {
            if (showNextPrevButtons) {
                _sortedHeroes = new List<int>(_dataCenter.HeroesModel.Heroes.Keys);
                if (_sortedHeroes.Count > 1) {
                    _sortedHeroes.Sort(new HeroItemsComparer(_dataCenter));
                }
                else {
                    showNextPrevButtons = false;
                }
            }
            
            _prevButton.SetActive (showNextPrevButtons);
            _nextButton.SetActive (showNextPrevButtons);
        }

        /// <summary>
        /// Listeners are removed from the old id before _heroId changes and added for the new one,
        /// so only the shown own hero stays subscribed.
        /// </summary>
        private void SetHero(int heroId)
        {
            if (IsOwnHero)
            {
                RemoveHeroListener(_heroId);
            }

            _heroId = heroId;

            if (IsOwnHero)
            {
                AddHeroListener(_heroId);
            }

            RefreshExistingHeroContent();
        }

        /// <summary>
        /// A live hero initialises the controllers from the hero itself. Removing the handler
        /// before adding it keeps a single subscription across repeated calls.
        /// </summary>
        private void InitExpertiseData()
        {
            if (_heroId != -1)
            {
                _abilitiesController.Init(hero, _logic);
                _expertiseController.Init(hero, IsOwnHero, _logic, _guiManager);
                _expertiseController.OnExpertiseLevelChanged -= OnExpertiseLevelChanged;
                _expertiseController.OnExpertiseLevelChanged += OnExpertiseLevelChanged;
            }
            else
            {
                // The general-data path refreshes the slots here. The live path relies on
                // RefreshExistingHeroContent calling UpdateExpertiseData afterwards.
                _expertiseController.Init(_generalData.fusion, _generalData.expertisePoints, _logic);
                _abilitiesController.Init(_generalData.defId, _logic.Queries.Heroes.GetExpertiseLevel(_generalData.expertisePoints), _logic);
                UpdateExpertiseData();
            }
        }

        /// <summary>
        /// Refreshes the expertise and ability views, rebinds the slot click handlers, and for a
        /// live hero fills the bonus list.
        /// </summary>
        private void UpdateExpertiseData()
        {
            _expertiseController.UpdateContent();
            _abilitiesController.UpdateSlots();

            var slots = _abilitiesController.GetSlots();

            for (var i = 0; i < slots.Count; i++)
            {
                InitAbilitySlotClickHandlers(i, slots[i]);
            }

            if (_heroId != -1)
            {
                _bonusesController.Init(hero, IsOwnHero, _logic);
            }
        }

        /// <summary>
        /// Tooltips are enabled for every slot of an own hero, and only for filled slots of other
        /// heroes. Other heroes' tooltips show information but no buttons.
        /// </summary>
        private void InitAbilitySlotClickHandlers(int slotIdx, AbilitiesSlot slot)
        {
            ButtonHelpTooltip tooltip = slot.GetComponent<ButtonHelpTooltip>();

            if (IsOwnHero || slot.State == AbilitiesSlot.SlotState.Filled)
            {
                tooltip.enabled = true;

                tooltip.OnTooltipCreated += delegate(HelpTooltip t) {

                    ExpertiseSlotTooltip behaviour = t.GetTooltipBehaviour<ExpertiseSlotTooltip>();
                    behaviour.Init(_logic, hero, slotIdx, IsOwnHero);

                    if (!IsOwnHero)
                        return;

                    Action closeTooltip = () => {
                        tooltip.Close();
                    };

                    switch (slot.State)
                    {
                        case AbilitiesSlot.SlotState.Empty:
                            
                            behaviour.InitGreenButton(
                                new ButtonCallbackEntry(Locale.Locale.TryGet("insert_ability"), () => {
                                    GoToHeroAbilitiesDialog(slotIdx);
                                    closeTooltip();
                                }), 
                                true);
                            
                            behaviour.InitChangeTypeButton(
                                new ButtonCallbackEntry(_logic.Defs.expertiseSettings.slotRerandomCost.First().Value.ToString(), () => {
                                    ChangeHeroAbilitySlotType(slotIdx);
                                    closeTooltip();
                                })
                            );
                            break;

                        case AbilitiesSlot.SlotState.Filled:

                            // Levels are zero-based. For example, a card with 5 levels is at max
                            // at level 4, and then no boost button is added.
                            bool isMaxLevel = slot.SlotItem.Level >= _logic.Defs.heroAbilityCards[slot.SlotItem.DefId].levels.Length - 1;

                            if(!isMaxLevel) {                    
                                behaviour.InitGreenButton(
                                    new ButtonCallbackEntry(Locale.Locale.TryGet("boost_tooltip"), () => {
                                        ImproveAbility(hero.heroId, slot.SlotItem, slotIdx);
                                        closeTooltip();
                                    }), 
                                    true);
                            }

                            behaviour.InitOrangeButton(
                                new ButtonCallbackEntry(Locale.Locale.TryGet("options_change_name_button"), () => {
                                    GoToHeroAbilitiesDialog(slotIdx);
                                    closeTooltip();
                                }));                            

                            break;
                    }
                };

            }
            else
            {
                tooltip.enabled = false;
            }
        }

        /// <summary>
        /// Back from the ability dialog reopens this dialog; closing it also closes this one.
        /// </summary>
        private void GoToHeroAbilitiesDialog(int slotIdx)
        {
            var dialog = _guiManager.ShowDialog<Heroes.HeroAbilitySelectionDialog>();
            dialog.OnBack += OnBack;
            dialog.OnClose += Close;
            dialog.Init(_heroId, slotIdx);
        }

        /// <summary>
        /// Outside a location, a yes/no dialog asks first and returns home before continuing.
        /// OnInBase then opens the workshop's abilities tab with the slot and hero data it
        /// captured.
        /// </summary>
        private void ImproveAbility(int heroId, AbilitiesSlot.AbilitiesSlotItem abilityItem, int slotIndex)
        {
            if (!GameStateTools.IsLocation(GameStateManager.GameState)) {

                var dialogSimple = _guiManager.ShowDialog<SimpleDialog> ();
                dialogSimple.InitYesNoDialog ("goto_base_title", "goto_base_question", "goto_button", "cancel_button");
                dialogSimple.OnYesCallback += () => {                    
                    dialogSimple.DisableAnimation();
                    GameStateManager.ReturnHome(OnInBase);
                };

            } else {
                OnInBase();
            }

            void OnInBase() {
                TransitHandler.GoToWorkshop<InfoHeroDialog>(_dataCenter, _guiManager, null, WorkshopDialog.WorkshopTabs.Abilities, new HeroAbilitySlotTransitData(abilityItem, heroId, slotIndex));
            }
        }

        /// <summary>
        /// The content is rebuilt after the slot type has changed.
        /// </summary>
        private void ChangeHeroAbilitySlotType(int slotIdx)
        {
            HeroAbilitiesHelper.ShowChangeSlotTypeDialog(_logic, _guiManager, _heroId, slotIdx, () => {
                RefreshExistingHeroContent();
            });
        }
        
        /// <summary>
        /// This parameterless overload handles the hero's expertiseLevelChanged event. The int?
        /// overload handles the expertise controller's event.
        /// </summary>
        private void OnExpertiseLevelChanged()
        {
            UpdateHeroMainInfo();
            UpdateExpertiseData();
        }

        /// <summary>
        /// Reopens a fresh dialog for the same hero as an own hero, scrolled instantly to the
        /// abilities section.
        /// </summary>
        private void OnBack()
        {
            Close();
            var newDialog = _guiManager.ShowDialog<InfoHeroDialog>();
            newDialog.Init(_heroId, _logic.Data.self.heroes.Values, true);
            newDialog.ScrollToAbilities(instant: true);
        }

        /// <summary>
        /// Needs a non-null hero. A null expertisePoints counts as 0, and a non-null map item id
        /// marks the hero as placed on a map.
        /// </summary>
        public void RefreshExistingHeroContent()
        {
            _generalData.defId = hero.defId;
            _generalData.level = hero.level;
            _generalData.fusion = hero.fusionCounter;
            _generalData.expertisePoints = hero.expertisePoints.HasValue ? hero.expertisePoints.Value : 0;
            InitWithGeneralData(hero.mapItemId != null);

            UpdateExpertiseData();
        }
        
        /// <summary>
        /// Closes this dialog. If the hero select screen exists, it and all other dialogs are
        /// closed too. The boost dialog is initialised only when TryCreate returns one.
        /// </summary>
        private void GoToBar(BoostHeroDialog.DialogTab TabIndx = BoostHeroDialog.DialogTab.Boost)
        {
            Close();

            _guiManager.TryGet<Evtedor.Gui.Controllers.Heroes.Select.ScreenHeroSelect>(screen => {
                screen.Close();
                _guiManager.CloseAllDialogs();
            });
            
            var dialog = BoostHeroDialog.TryCreate (_dataCenter, _guiManager);
            
            if (dialog != null)
                dialog.Init (_heroId, TabIndx);
        }

        /// <summary>
        /// The default action is a base placement on the current map. In an own mine it gets the
        /// mine's cell id and no add-hero prompt; in a carrier state the type becomes Carrier.
        /// </summary>
        public void Place()
        {
            var heroesSelectScreen = _guiManager.TryGet<Evtedor.Gui.Controllers.Heroes.Select.ScreenHeroSelect>();
            if (heroesSelectScreen != null) heroesSelectScreen.Close();

            var heroAction = new HeroActionData {
                Type = HeroActionType.Base,
                MapId = _logic.Data.map.id,
                ReplacingHeroId = _replacingHeroId
            };

            if (GameStateTools.IsOurMine(GameStateManager.GameState)) {
                heroAction.CellId = _logic.Queries.GetCellIdByMapId(heroAction.MapId);
                heroAction.ShowAddHero = false;
            } else if (GameStateTools.IsCarrier(GameStateManager.GameState)) {
                heroAction.Type = HeroActionType.Carrier;
            }
            
            PlacingHeroController.PlaceHero(_logic, _dataCenter, _guiManager, _heroId, _heroActionData, heroAction, null, onClose: () => _guiManager.CloseAllDialogs());
        }

        public void LeftClicked()
        {
            OpenNextOrPrevHeroInfoDialog(false);
        }

        public void RightClicked()
        {
            OpenNextOrPrevHeroInfoDialog(true);
        }

        /// <summary>
        /// Wraps at both ends. With 5 heroes, next from index 4 gives 0, and previous from 0 gives
        /// 4. An id missing from the list has index -1, so next goes to 0 and previous goes to the
        /// last hero.
        /// </summary>
        private void OpenNextOrPrevHeroInfoDialog(bool next) {
            var currIndex = _sortedHeroes.IndexOf(_heroId);
            var newIndex = next ? ++currIndex : --currIndex;
            if (newIndex >= _sortedHeroes.Count) {
                newIndex = 0;
            }
            else if (newIndex < 0) {
                newIndex = _sortedHeroes.Count - 1;
            }
            
            SetHero(_sortedHeroes[newIndex]);
        }

        public void FolderClicked()
        {
        }

        /// <summary>
        /// A null lock flag counts as unlocked. The toggle is sent to the server behind a blocking
        /// overlay, and the icon is refreshed when the command completes.
        /// </summary>
        public void LockClicked()
        {
            var newLockedVal = hero.locked.HasValue ? hero.locked.Value : false;
            ServerCommandTask commandTask = _logic.ServerCommands.SetHeroLocked(_heroId, !newLockedVal);
            _guiManager.ShowTaskBlockingOverlay(commandTask);
            commandTask.Complete += OnLockedChanged;
        }

        private void OnLockedChanged(IProcessingTask task)
        {
            UpdateLockedIcon();
        }

        private void UpdateLockedIcon()
        {
            // The lock icon appears only for own heroes, with a sprite matching the hero's lock
            // flag.
            _lockIcon.gameObject.SetActive(IsOwnHero);

            if (IsOwnHero)
            {
                bool lockVal = hero.locked.HasValue ? hero.locked.Value : false;
                _lockIcon.sprite = _spritesMap.GetSprite(lockVal ? "locked" : "unlocked");
            }
        }

        /// <summary>
        /// Undoes the subscriptions made in Init, SetHero and InitExpertiseData, destroys the
        /// preview and drops the hero lists before the base cleanup.
        /// </summary>
        protected override void OnDispose() {
            DestroyPreview();

            _guiManager.TopChanged -= OnTopChanged;

            if (IsOwnHero) {
                hero.expertiseLevelChanged -= OnExpertiseLevelChanged;
            }

            if (_heroId != -1)
            {
                _expertiseController.OnExpertiseLevelChanged -= OnExpertiseLevelChanged;
            }

            if (IsOwnHero)
            {
                RemoveHeroListener(_heroId);
            }

            if (_sortedHeroes != null) {
                _sortedHeroes.Clear();
                _sortedHeroes = null;
            }

            _heroes = null;

            base.OnDispose();
        }

        private void OnHeroMapIdChanged(string mapId) {
            RefreshExistingHeroContent();
        }

        private void AddHeroListener(int heroId)
        {
			if (_logic.Data.self.heroes.ContainsKey(heroId))
			{
				this._logic.Data.self.heroes[heroId].mapIdChanged += OnHeroMapIdChanged;
			}
            if (hero != null)
            {
                this.hero.expertiseLevelChanged += OnExpertiseLevelChanged;
            }
        }
        
        private void RemoveHeroListener(int heroId)
		{
			if (_logic.Data.self.heroes.ContainsKey(heroId))
			{
				this._logic.Data.self.heroes[heroId].mapIdChanged -= OnHeroMapIdChanged;
			}

            if (hero != null)
            {
                this.hero.expertiseLevelChanged -= OnExpertiseLevelChanged;
            }
		}

        /// <summary>
        /// The preview is a separate object, so it is destroyed before the base close.
        /// </summary>
        public override void Close() {
            DestroyPreview();

            base.Close();
        }

        /// <summary>
        /// Clearing the field stops ShowPreview and later calls from touching the destroyed
        /// renderer.
        /// </summary>
        private void DestroyPreview()
        {
            if (_previewRenderer != null && _previewRenderer.gameObject != null)
            {
                Destroy(_previewRenderer.gameObject);
                _previewRenderer = null;
            }
        }

        /// <summary>
        /// The renderer's starting position is kept so OnTopChanged can shift the preview and
        /// restore it. The renderer toggles the spinner while it loads.
        /// </summary>
        private void InitializePreview(string prefabId)
        {
            DestroyPreview();

            _previewRenderer = _previewRendererPrefab.InstantiateInParent<PreviewRenderer>();
            _previewRenderer.Init(prefabId, _imageRect, _previewItemRotation, true, _spinner.SetActive, OnPreviewLoaded);
            _previewOriginalPos = _previewRenderer.transform.position;
        }

        private void OnPreviewLoaded(GameObject go)
        {
            ShowPreview();
        }

        protected override void OnOpened() {
            ShowPreview();
        }

        /// <summary>
        /// Called both when the dialog opens and when loading finishes; the call that arrives
        /// second shows the preview. It does nothing before the dialog is open, and it hides the
        /// spinner once loading is done.
        /// </summary>
        private void ShowPreview()
        {
            if (!_isDialogOpened)
                return;

            if (_previewRenderer != null)
            {
                _previewRenderer.Show(true);
                _spinner.SetActive(!_previewRenderer.IsLoaded);
            }
        }

        private void CreateFusionItem(string label, int counter, int max)
        {
            var myInstance = _fusionItemPrefab.InstantiateInParent<FusionDetailsElement>(_grid.transform);
            myInstance.Init(label, counter, max);
        }

        /// <summary>
        /// Each row is a new instance of the stats prefab, parented under the grid.
        /// </summary>
        private InfoDetailsElement CreateStatsItem(string label, Sprite icon, string value, string hint, InfoDetailsIncreaseData increase = null) {

            var myInstance = _statsItemPrefab.InstantiateInParent<InfoDetailsElement>(_grid.transform);
            myInstance.Init(label, icon, value, hint, increase);
            return myInstance;
        }

        /// <summary>
        /// The same as the row builder above, with no increase and a custom value color.
        /// </summary>
        private void CreateStatsItem(string label, Sprite icon, string value, string hint, Color valueColor)
        {
            var myInstance = CreateStatsItem(label, icon, value, hint);
            myInstance.SetValueColor(valueColor);
        }

        /// <summary>
        /// Any change of the top view hides open row tooltips. Outside map preview, the preview is
        /// moved up by additionalYPos while another view is on top, and returned when this dialog
        /// is top again.
        /// </summary>
        private void OnTopChanged(IGuiView view)
        {
            var tooltips = _grid.GetComponentsInChildren<InfoDetailsElement>();
            if (tooltips != null)
            {
                foreach (var tooltip in tooltips)
                {
                    tooltip.HideTooltip();
                }
            }

            if (_previewRenderer != null)
            {
                if (GameStateManager.GameState != GameState.MapPreview)
                    _previewRenderer.transform.position = new Vector3(_previewOriginalPos.x, _previewOriginalPos.y + (ReferenceEquals(view, this) ? 0 : additionalYPos), _previewOriginalPos.z);
            }
        }
        
        private void InitAttackerPerks()
        {
            
        }

        private void InitDefencePerks()
        {            
        }

        /// <summary>
        /// The level button is desaturated when the player has no mercenaryCenter level. Placing is
        /// offered only for own heroes that are not on a map and not in an NPC chain, outside
        /// preview states.
        /// </summary>
        private void InitButtons()
        {
            if (!this._logic.Data.self.levels.Keys.Contains("mercenaryCenter"))
            {
                Evtedor.Utils.GuiEffect.GuiEffect.Desaturate(_levelButton.gameObject, this, true, null);
            }

            _placeButton.gameObject.SetActive(!_isLocaltedOnMap && IsOwnHero && !_dataCenter.HeroesModel.IsInNpcChain(_heroId) && !Evtedor.GameStateTools.IsPreview(GameStateManager.GameState));
            _levelButton.interactable = IsOwnHero;
        }

        /// <summary>
        /// Does nothing when no free slot of the given type exists (-1). Otherwise it tags the slot
        /// for the tutorial, routes its click to the abilities dialog and turns its tooltip off.
        /// </summary>
        public void TrySetTutorialNameForSlot(string newTutorialName, string slotType)
        {
            int indx = _abilitiesController.GetFreeSlotIndxWithTypeForTutorial(slotType);

            if (indx == -1)
                return;

            var slot = _abilitiesController.GetSlot(indx);
            slot.GetComponent<Tutorial.SpecialButton>().TutorialName = newTutorialName;

            slot.ActionClicked += delegate (AbilitiesSlot clickedSlot) {
                GoToHeroAbilitiesDialog(indx);
            };

            ButtonHelpTooltip tooltip = slot.GetComponent<ButtonHelpTooltip>();

            if (tooltip != null)
                tooltip.enabled = false;
        }
    }
}
