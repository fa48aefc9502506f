/*
 * Hosts one hero card inside a dialog and lets subclasses fill it either with an owned hero by id
 * or with an unowned hero definition. Awake creates the card and wires its add, change and info
 * clicks. SetHero or SetDef then initialises the card, and OnDispose removes the handlers.
 * Subclasses supply the change, next, previous and scroll-lock behaviour.
 */
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Extension;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui;

namespace Evtedor.Gui.Controllers {
    public abstract class HeroSelectionDialog : GuiController, IScrollLockable {

        [SerializeField]
        private Transform _heroCardContainer = null;
        
        [SerializeField]
        private GameObject _heroCardPrefab = null;

        [SerializeField]
        protected Text _titleText = null;

        [SerializeField]
        protected Transform _nextButton = null;

        [SerializeField]
        protected Transform _prevButton = null;

        /// <summary>
        /// The card is created in Awake, so it is null until Awake has run, and every member that
        /// reads it depends on that order.
        /// </summary>
        protected HeroCardElement _heroCard;

        private string _defId;

        public HeroCardElement HeroCard { get { return _heroCard; } }

        /// <summary>
        /// Yields -1 when the card holds no hero, for example after SetDef has shown an unowned
        /// definition.
        /// </summary>
        public int HeroId { get { return _heroCard.Hero == null ? -1 : _heroCard.Hero.Id; } }
        
        public string DefId { get { return _defId; } }

        private void Awake () {
            _heroCard = (_heroCardPrefab).InstantiateInParent<HeroCardElement>(_heroCardContainer);
            // Removing each handler before adding it keeps a single subscription even if the
            // handlers are already attached. The add and change clicks both go to the same
            // abstract handler.
            _heroCard.AddHeroClicked -= OnChangeHeroClicked;
            _heroCard.AddHeroClicked += OnChangeHeroClicked;
            _heroCard.ChangeHeroClicked -= OnChangeHeroClicked;
            _heroCard.ChangeHeroClicked += OnChangeHeroClicked;
            _heroCard.HeroInfoClicked -= OnHeroInfoClicked;
            _heroCard.HeroInfoClicked += OnHeroInfoClicked; 
        }

        protected void SetHero(int heroId) {
            var owned = new HeroCardElement.Data.Owned() { HeroId = heroId };
            _heroCard.Init(_dataCenter, _logic, owned, _guiManager);
        }

        protected void SetDef(string defId) {
            // Only SetDef assigns _defId, so a later SetHero leaves the previous value in place.
            _defId = defId;

            var unOwned = new HeroCardElement.Data.Unowned() { DefId = defId };
            _heroCard.Init(_dataCenter, _logic, unOwned, _guiManager);
        }

        public abstract void OnChangeHeroClicked ();

        protected virtual void OnHeroInfoClicked () {
            _guiManager.ShowDialog<InfoHeroDialog>().Init(HeroId, _logic.Data.self.heroes.Values);
        }

        protected override void OnDispose() {
            base.OnDispose();

            _heroCard.AddHeroClicked -= OnChangeHeroClicked;
            _heroCard.ChangeHeroClicked -= OnChangeHeroClicked;
            _heroCard.HeroInfoClicked -= OnHeroInfoClicked;
        }

        public abstract void LockScroll(bool value);

        public abstract void NextHeroClicked();
        public abstract void PrevHeroClicked();
    }
}
