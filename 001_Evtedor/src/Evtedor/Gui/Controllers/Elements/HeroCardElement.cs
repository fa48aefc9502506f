/*
 * Hero slot card that shows either an owned hero, an unowned hero preview, or an empty slot, and
 * forwards button clicks as events. Init chooses the layout from the Data subtype and fills the
 * info mediator. For owned heroes it subscribes to the model's expertise events, which raise
 * warnings while the hero info dialog is not open. Re-initializing or destroying the card first
 * unsubscribes from the previous hero. Other methods adjust the card after Init: stat-increase
 * previews, the disabled state, hints and animations.
 */
using System;
using System.Collections.Generic;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.defData;
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class HeroCardElement : MonoBehaviour
    {
        [SerializeField] private GameObject  _heroContent = null;
        [SerializeField] private GameObject _noHeroContent = null;

        [SerializeField] private Text   _disabledText   = null;
        [SerializeField] private Button _changeHeroButton = null;
        [SerializeField] private Button _infoButton = null;
        [SerializeField] private Text   _emptyText = null;
        [SerializeField] private Text   _hintText = null;
        [SerializeField] private Transform _hint = null;

        [SerializeField] private HeroCardInfoMediator _heroInfo = null;
        [SerializeField] private AnimatedHeroStars _stars = null;

        [SerializeField] private Text _healthIncreaseText = null;
        [SerializeField] private Text _damageIncreaseText = null;

        [SerializeField] private Image      _backImage = null;
        [SerializeField] private SpritesMap _backSprites = null;
        [SerializeField] private ColorsMap _colorsMap = null;

        /// <summary>
        /// Set only for owned heroes; the unsubscribe at the start of Init leaves it null for
        /// unowned and empty cards.
        /// </summary>
        public HeroModel Hero { get; set; }
        /// <summary>
        /// Set only on the unowned path. UpdateBackground uses it when Hero is null.
        /// </summary>
        public HeroDef Def { get; set; }
        private bool _animateStars;

        private int _health;
        private int _damage;

        private IGuiManager _guiManager;

        public event Action AddHeroClicked;
        public event Action ChangeHeroClicked;
        public event Action HeroInfoClicked;
        public event Action EmptyAdditionalSkillClicked;

        ISharedLogic _logic;
        private bool _emptyIsRare;

        public void Init(IDataCenter dataCenter, ISharedLogic logic, Data heroData,
            IGuiManager guiManager, bool showChangeButton = true, bool showInfoButton = true, bool emptyIsRare = false)
        {
            // Detaches handlers from the previously shown hero before the card is rebuilt, so an
            // old model cannot keep raising warnings through this card.
            UnsubscribeHero();

            _logic = logic;

            _guiManager = guiManager;
            _logic = logic;

            _emptyIsRare = emptyIsRare;


            // Clears any disabled state left from earlier use of this card.
            SetDisableReason(null);

            if (heroData != null)
            {
                _heroContent.SetActive(true);
                _noHeroContent.SetActive(false);

                var owned = heroData as Data.Owned;

                if (owned != null)
                {
                    Hero = dataCenter.HeroesModel.Heroes[owned.HeroId];
                    Hero.ExpertiseLevelChanged += OnExpertiseLevelChanged;
                    Hero.ExpertisePointsChanged += OnExpertisePointsChanged;
                    _animateStars = owned.AnimateStars;

                    var action = dataCenter.HeroesModel.GetHeroAction(owned.HeroId);
                    // The last argument is true when the hero's current action is of type
                    // NpcChain.
                    _heroInfo.InitOwnedHero(logic, dataCenter, owned.HeroId, _animateStars, action.Type == HeroActionType.NpcChain);

                    if (owned.PrevRareSkill != null)
                    {
                        _heroInfo.SetRareSkill(owned.PrevRareSkill);
                    }

                    if (_animateStars)
                        _stars.SetStarsFill();
                }
                else
                {
                    var unowned = (Data.Unowned)heroData;

                    Def = _logic.Defs.heroes[unowned.DefId];
                    // With a boost, its level and fusion counter (defaulting to 0) are previewed.
                    // Without one, level 0 and the fuse count are shown, and the change button is
                    // forced off even when the caller asked for it.
                    if(unowned.boost != null)
                        _heroInfo.InitUnownedHero(logic, unowned.DefId, unowned.boost.level.GetValueOrDefault(), unowned.boost.fusionCounter.GetValueOrDefault(), -1);
                    else
                    {
                        showChangeButton = false;
                        _heroInfo.InitUnownedHero(logic, unowned.DefId, 0, unowned.FuseCount, -1);
                    }
                }

                UpdateBackground();

                // Compares zero against the current stats, so non-negative stats hide both
                // increase labels.
                SetIncrease(0,0);

                ShowHint(Locale.TryGet("choose_hero"), null);
            }
            else
            {
                Hero = null;
                _heroContent.SetActive(false);
                _noHeroContent.SetActive(true);

                // The empty slot uses rare or common styling, set by emptyIsRare.
                UpdateRareEmptyLayout();
            }


            _infoButton.gameObject.SetActive(showInfoButton);
            _changeHeroButton.gameObject.SetActive(showChangeButton);
        }

        private void UpdateRareEmptyLayout()
        {
            _backImage.sprite = _backSprites.GetSprite(_emptyIsRare ? "rare" : "common");
            _hintText.color = _colorsMap.GetColor(_emptyIsRare ? "rare_hint_color" : "common_hint_color");
            _emptyText.color = _colorsMap.GetColor(_emptyIsRare ? "rare_empty_color" : "common_empty_color");
        }

        private void UpdateBackground()
        {
            if(_backSprites == null)
                return;

            if(Hero != null)
                _backImage.sprite = _backSprites.GetSprite(Hero.HeroRareType);
            else
                _backImage.sprite = _backSprites.GetSprite(DefTools.GetHeroRareType(Def));
        }

        /// <summary>
        /// The warning is suppressed while the hero info dialog is open.
        /// </summary>
        private void OnExpertisePointsChanged(int points)
        {
            if (!_guiManager.TryGet<InfoHeroDialog>())
            {
                _guiManager.ShowWarning(Locale.TryGet("expertise_points_changed", points));
            }
        }

        private void OnExpertiseLevelChanged(int level)
        {
            if (!_guiManager.TryGet<InfoHeroDialog>())
            {
                HeroExpertiseController.ShowHeroExpertiseLevelChangedWarning(level, Hero.Data, _guiManager, _logic);
            }
        }

        /// <summary>
        /// Shows only positive differences from the displayed stats. Example: health 1200 against a
        /// current 1000 shows "+200" (number formatted by SplitNumber); a zero or negative
        /// difference hides the label.
        /// </summary>
        public void SetIncrease(int health, int damage)
        {
            SetIncreaseValue(_damageIncreaseText, damage - _heroInfo.Damage);
            SetIncreaseValue(_healthIncreaseText, health - _heroInfo.Health);
        }

        private void SetIncreaseValue(Text label, int value)
        {
            if (value <= 0)
            {
                label.gameObject.SetActive(false);
            }
            else
            {
                label.gameObject.SetActive(true);
                label.text = "+" + Formatter.SplitNumber(value);
            }
        }

        /// <summary>
        /// A null reason means enabled. Effects are always reset first so desaturation does not
        /// stack; a non-null reason desaturates the card and shows the reason.
        /// </summary>
        public void SetDisableReason(string reason)
        {
            bool disabled = reason != null;

            if (!disabled)
            {
                GuiEffect.Reset(gameObject, this);
            }
            else
            {
                GuiEffect.Reset(gameObject, this);
                GuiEffect.Desaturate(gameObject, this);
                _disabledText.text = reason;
            }

            _disabledText.gameObject.SetActive(disabled);

            // Includes inactive children, so the add button in the empty layout is found even
            // while that layout is hidden.
            _noHeroContent.GetComponentInChildren<Button>(true).interactable = !disabled;
        }

        /// <summary>
        /// A null emptyText keeps the existing text; a null hintText hides the hint.
        /// </summary>
        public void ShowHint(string emptyText, string hintText)
        {
            if (emptyText != null)
            {
                _emptyText.text = emptyText;
            }

            if (hintText == null)
            {
                _hint.gameObject.SetActive(false);
            }
            else
            {
                _hint.gameObject.SetActive(true);
                _hintText.text = hintText;
            }
        }

        public void GlowRareSkill(bool glow)
        {
            _heroInfo.GlowRareSkill(glow);
        }

        public void OnEmptyAdditionalSkillClicked()
        {
            if (EmptyAdditionalSkillClicked != null)
            {
                EmptyAdditionalSkillClicked();
            }
        }

        public void DispatchHeroInfoClicked()
        {
            if (HeroInfoClicked != null)
            {
                HeroInfoClicked();
            }
        }

        public void DispatchChangeHeroClicked()
        {


            if (ChangeHeroClicked != null)
            {
                ChangeHeroClicked();
            }
        }

        public void DispatchAddHeroClicked()
        {
            if (AddHeroClicked != null)
            {
                AddHeroClicked();
            }
        }

        public void SpeedUpClicked()
        {
            GuiManagerTools.ShowHeroSpeedupDialog(_guiManager, Hero);
        }

        public void AnimateStats()
        {
            // Stars animate only when the owned data asked for it.
            if(_animateStars)
                _stars.AnimateStarFill();

            _heroInfo.AnimateStatsProgress();
        }

        private void UnsubscribeHero()
        {
            if (Hero != null)
            {
                Hero.ExpertiseLevelChanged -= OnExpertiseLevelChanged;
                Hero.ExpertisePointsChanged -= OnExpertisePointsChanged;
                Hero = null;
            }
        }

        void OnDestroy()
        {
            UnsubscribeHero();
        }


        /// <summary>
        /// The protected constructor and the two nested subclasses give the payloads Init
        /// understands: Owned points at a model by HeroId, and Unowned previews a hero def.
        /// </summary>
        public abstract class Data
        {
            protected Data()
            {
            }

            public class Owned : Data
            {
                public int HeroId;
                public string PrevRareSkill;
                public bool AnimateStars = false;
            }

            public class Unowned : Data
            {
                public string DefId;
                /// <summary>
                /// Optional; when it is null, FuseCount and level 0 are used instead.
                /// </summary>
                public HeroBoostData boost;
                public int FuseCount;
            }
        }
    }
}
