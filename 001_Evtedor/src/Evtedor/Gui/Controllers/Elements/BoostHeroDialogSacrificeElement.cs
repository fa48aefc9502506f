/*
 * Displays one candidate in a sacrifice or reward carousel: a consumable, an owned hero or a hero
 * definition. It shows the icon, experience or level text, fusion count, lock state and selection
 * frame. SetEnvironment must run before Init, since Init reads the data center and selection
 * callback it stores. Init picks a branch from the runtime type of the SacrificeEntry; for owned
 * heroes it subscribes to the hero model, so a change of NPC chain slot re-runs Init, and Clear
 * and OnDestroy undo that subscription. The InitDrumElement overloads reuse the same visuals for
 * chest results and rewards.
 */
namespace Evtedor.Gui.Controllers.Elements
{
    using System;
    using Gui;
    using Gui.Controllers.Heroes;
    using Elravan.Locale;
    using Elravan.Resources;
    using Evtedor.Extension;
    using Evtedor.Models;
    using Evtedor.Services.ModelServices;
    using Evtedor.SharedLogic;
    using Evtedor.Tutorial;
    using Evtedor.Utils;
    using Evtedor.Utils.GuiEffect;
    using lanvetor.evtedor.defData;
    using UnityEngine;
    using UnityEngine.UI;

    public class BoostHeroDialogSacrificeElement : MonoBehaviour,
                                                   ICarouselItem<SacrificeEntry>, 
                                                   IDisposable
    {
        /// <summary>
        /// Boost shows the _boostData panel; every other value shows the _skillSlotData panel.
        /// </summary>
        public enum SacrificeLayout
        {
            Boost,
            SkillSlot
        }

        [SerializeField]
        private Image _frameImage;
        [SerializeField] 
        private GameObject _consumableContainer;
        [SerializeField] 
        private Image _consumableImage;
        [SerializeField] 
        private Image _heroImage;
        [SerializeField]
        private GameObject _boostData;
        [SerializeField]
        private GameObject _skillSlotData;
        [SerializeField] 
        private Text _levelText;
        [SerializeField]
        private Text _fusionCountText;
        [SerializeField]
        private GameObject _doublePanel;
        [SerializeField]
        private SpecialButton _mainButton;
        [SerializeField]
        private HeroStarsProgressBar _heroStarsProgressBar;
        [SerializeField]
        private Image _lockImage;

        private Action<BoostHeroDialogSacrificeElement> _onSelect;
        private Elravan.Common.Resources.IResource<Sprite> _iconLoader;
        /// <summary>
        /// Target image for the pending icon load, because OnIconLoaded receives only the sprite.
        /// </summary>
        private Image _iconImage;
        private IDataCenter _dataCenter;
        private bool _npcChainUsed;
        private HeroModel _hero;

        /// <summary>
        /// Starts as an empty hero entry so Data is non-null before the first Init.
        /// </summary>
        public Evtedor.Gui.Controllers.Heroes.SacrificeEntry Data { get; private set; } = new SacrificeEntryHero();

        public RectTransform Rect
        {
            get { return (RectTransform) transform; }
        }

        public bool IsLocked
        {
            // activeInHierarchy also turns false when a parent is inactive, so an element inside
            // an inactive parent reads as unlocked.
            get { return _lockImage != null && _lockImage.gameObject.activeInHierarchy; }
        }

        public bool IsNpcChainUsed
        {
            get { return _npcChainUsed; }
        }

        public void Init(SacrificeEntry data)
        {
            // Drops the subscription to any previous hero before the entry is replaced.
            Clear();
            Data = data;

            if (_mainButton != null)
            {
                _mainButton.SetButtonName(data.ButtonId);
            }

            var consumableData = data as SacrificeEntryConsmable;
            // Consumable entries don't call SetLayout, so whichever layout panel was active before
            // stays active.
            if (consumableData != null)
            {
                InitConsumable(_dataCenter, consumableData.ConsumableId);
            }

            var heroData = data as SacrificeEntryHero;
            if (heroData != null)
            {
                InitHero();
                var sameHeroDef = false;

				// An AcceptorId of -1 skips the comparison. Otherwise the double panel shows when
				// the sacrificed hero has the same definition as the hero receiving it.
				if (data.AcceptorId != -1)
                {
					var localModel = _dataCenter.Data.self.heroes[heroData.AcceptorId];
					var sacrificeModel = _dataCenter.Data.self.heroes[heroData.HeroId];
					sameHeroDef = (localModel.defId == sacrificeModel.defId);
                }

                if (_doublePanel != null)
                {
                    _doublePanel.SetActive(sameHeroDef);  
                }
                
                if (heroData.ShowFuseData)
                {
                    SetLayout(SacrificeLayout.SkillSlot);
                }
                else
                {
                    SetLayout(SacrificeLayout.Boost);
                }
            }

            var heroDefData = data as SacrificeEntryHeroDef;
            if (heroDefData != null)
            {
                InitHeroDef();
                SetLayout(SacrificeLayout.SkillSlot);
            }

            // The frame mirrors the entry's Selected flag, so a re-run of Init keeps the selection
            // visible.
            _frameImage.gameObject.SetActive(Data.Selected);
        }

        public void SetEnvironment(
            IDataCenter dataCenter, 
            Action<BoostHeroDialogSacrificeElement> onSelect)
        {
            _onSelect = onSelect;
            _dataCenter = dataCenter;
        }

        public void SetLayout(SacrificeLayout Layout)
        {
            _boostData.SetActive(Layout == SacrificeLayout.Boost);
            _skillSlotData.SetActive(Layout != SacrificeLayout.Boost);
        }

        /// <summary>
        /// Handler for the hero model's NPC chain slot change. It re-renders with the same entry,
        /// and because Init calls Clear first and then InitHero, the handler is subscribed again.
        /// </summary>
        private void Reinit()
        {
            Init(Data);
        }

        public void Clear()
        {
            if (_hero != null)
            {
                _hero.HeroNpcChainSlotIdChanged -= Reinit;
                _hero = null;
            }
        }

        /// <summary>
        /// Has no work to do; the hero subscription and icon loader are released in Clear and
        /// OnDestroy.
        /// </summary>
        public void Dispose()
        {

        }

        private void InitConsumable(IDataCenter dataCenter, string consumableId)
        {
            // A consumable never shows a lock or NPC chain state, so both are reset here.
            _heroImage.gameObject.SetActive(false);
            if (_lockImage != null)
            {
                _lockImage.gameObject.SetActive(false);
            }
            _consumableContainer.SetActive(true);
            var consumable = dataCenter.Defs.heroBoostConsumables[consumableId];
            // A null exp becomes 0, which leaves the level text empty.
            InitCommon(consumable.icon, consumable.exp ?? 0, _consumableImage);
            _npcChainUsed = false;
            GuiEffect.Reset(gameObject, this);
            if (_doublePanel != null)
            {
                _doublePanel.SetActive(false);
            }
            // Runs after InitCommon so the equipment label replaces the exp text.
            if (consumable.IsMaterial())
            {
                _levelText.text = Locale.TryGet("equipment");
            }
        }

        private void InitHero()
        {
            var data = Data as SacrificeEntryHero;
            _consumableContainer.SetActive(false);
            _heroImage.gameObject.SetActive(true);
            // Looks the hero up in the live model so its event can be followed; the subscription
            // is removed in Clear.
            _hero = _dataCenter.HeroesModel.Heroes[data.HeroId];
            _hero.HeroNpcChainSlotIdChanged += Reinit;
            // Shows fusionCounter plus one, e.g. a counter of 0 displays 1.
            _fusionCountText.text = (_hero.Data.fusionCounter + 1).ToString();
            // The exp shown is computed for the acceptor given by Data.AcceptorId.
            InitCommon(_hero.Def.smallIcon, _hero.CalculateSacrificeExp(Data.AcceptorId), _heroImage); 
            if (_lockImage != null)
            {
                // A null locked flag counts as unlocked.
                var isLocked = (_hero.Data.locked.HasValue) && (_hero.Data.locked.Value);
                _lockImage.gameObject.SetActive(isLocked);
                // _npcChainUsed is refreshed only when a lock image is assigned; without one it
                // keeps its previous value.
                _npcChainUsed = (_hero.Data.npcChainId != null);
                if (isLocked || _npcChainUsed)
                {
                    // The whole element is greyed out, then the lock icon's effect is reset so it
                    // stays in color.
                    GuiEffect.Desaturate(gameObject, this, true, null);
                    GuiEffect.Reset(_lockImage.gameObject, this);
                }
                else
                {
                    GuiEffect.Reset(gameObject, this);
                }
            }
        }

        private void InitHeroDef()
        {
            _consumableContainer.SetActive(false);
            _heroImage.gameObject.SetActive(true);
            var data = (Data as SacrificeEntryHeroDef);
            var def = _dataCenter.Defs.heroes[data.DefId];
            _fusionCountText.text = (data.FusionCounter + 1).ToString();
            // Definition entries carry no experience, so the level text is cleared.
            InitCommon(def.smallIcon, 0, _heroImage);
            if (_lockImage != null)
            {
                _lockImage.gameObject.SetActive(false);
            }
            _npcChainUsed = false;
            GuiEffect.Reset(gameObject, this);
            if (_doublePanel != null)
            {
                _doublePanel.SetActive(false);
            }

        }

        /// <summary>
        /// Sets the level text from exp and starts loading the icon into the given image. A
        /// positive exp gives "+", the SplitNumber-formatted value and " xp"; 0 or less gives empty
        /// text.
        /// </summary>
        private void InitCommon(string icon, int exp, Image image)
        {
            if (exp > 0)
            {
                _levelText.text = "+"+Formatter.SplitNumber(exp)+" xp";
            }
            else
            {
                _levelText.text = string.Empty;
            }
            _iconImage = image;
            _iconLoader = ResourceStorage.Instance.Get<Sprite>(icon);
            if (_iconLoader != null)
            {
                _iconLoader.GetAsset(OnIconLoaded);
            }
        }

        /// <summary>
        /// Shows an opened chest's result. The first non-null of hero, consumable or hero part
        /// wins, and a result with none of them leaves the element unchanged.
        /// </summary>
        public void InitDrumElement(lanvetor.evtedor.gameData.OpenChestResult result, ISharedLogic sharedLogic, IDataCenter dataCenter)
        {
			if (result.hero != null)
            {
                _heroImage.gameObject.SetActive(true);
                _consumableContainer.SetActive(false);
				// The result carries an owned hero id, so the stars come from that hero's current
				// fusion counter.
				var model = sharedLogic.Data.self.heroes[result.hero.Value];
                var heroDef = sharedLogic.Defs.heroes[model.defId];
                InitCommon(heroDef.smallIcon, 0, _heroImage);
				_heroStarsProgressBar.Init(model.fusionCounter, TextAnchor.MiddleCenter, new Vector2(23f, 22f));
            }
            else if (result.heroBoostConsumable != null)
            {
                InitConsumable(dataCenter, result.heroBoostConsumable.defId);
            }
            else if (result.heroPart != null)
            {
                _heroImage.gameObject.SetActive(true);
                _consumableContainer.SetActive(false);
                var heroDef = sharedLogic.Defs.heroes[result.heroPart.defId];
                InitCommon(heroDef.smallIcon, 0, _heroImage);
                // Set after InitCommon, which cleared the text, so the hero-part label stays.
                _levelText.text = Locale.TryGet("hero_part");
            }
        }

        /// <summary>
        /// Same as the overload above, but for a chest reward definition. Here the star count comes
        /// from the reward's boost fusionCounter and defaults to 0 when boost or the counter is
        /// missing.
        /// </summary>
        public void InitDrumElement(lanvetor.evtedor.defData.ChestReward reward, ISharedLogic sharedLogic, IDataCenter dataCenter)
        {
            if (reward.hero != null)
            {
                _heroImage.gameObject.SetActive(true);
                _consumableContainer.SetActive(false);
                var heroDef = sharedLogic.Defs.heroes[reward.hero.defId];
                int fusionCount = 0;
                if (reward.hero.boost != null)
                {
                    if (reward.hero.boost.fusionCounter != null)
                    {
                        fusionCount = (int)reward.hero.boost.fusionCounter;
                    }
                }
                InitCommon(heroDef.smallIcon, 0, _heroImage);
				_heroStarsProgressBar.Init(fusionCount, TextAnchor.MiddleCenter, new Vector2(23f, 22f));
            }
            else if (reward.heroBoostConsumable != null)
            {
                InitConsumable(dataCenter, reward.heroBoostConsumable.defId);
            }
            else if (reward.heroPart != null)
            {
                _heroImage.gameObject.SetActive(true);
                _consumableContainer.SetActive(false);
                var heroDef = sharedLogic.Defs.heroes[reward.heroPart.defId];
                InitCommon(heroDef.smallIcon, 0, _heroImage);
                _levelText.text = Locale.TryGet("hero_part");
            }
        }

        private void OnIconLoaded(Sprite sprite)
        {
            // SetNativeSize resizes the image to the sprite's own pixel size.
            _iconImage.sprite = sprite;
            _iconImage.SetNativeSize();
        }

        private void SetSelected(bool value)
        {
            Data.Selected = value;
            _frameImage.gameObject.SetActive(Data.Selected);
        }

        public void OnSelectClick()
        {
            // Locked or NPC-chain heroes can't change selection, but _onSelect is still called so
            // the owner sees the click.
            if (!IsLocked && !IsNpcChainUsed)
            {
                SetSelected(!Data.Selected);
            }
            if (_onSelect != null)
            {
                _onSelect(this);
            }
        }

        private void OnDestroy()
        {
            // Unsubscribing keeps the hero model from calling Reinit on a destroyed element.
            Clear();
            _onSelect = null;
            if (_iconLoader != null)
            {
                _iconLoader.Dispose();
                _iconLoader = null;
            }
        }
    }
}
