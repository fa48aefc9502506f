/*
 * Defines the contract and shared base for the tab contents of the hero-selection screen. The
 * owning screen hands each content its hero action data and the heroDisabler function through
 * SetHeroActionData, then calls Init, which applies the grid layout settings before the base
 * carousel initialization runs. Contents signal the owner through two parameterless events,
 * ReturnHome and Refresh, which ConfirmReturningHome and OnRefresh raise. Clear drops all
 * subscribers of both events, so an owner must subscribe again after each Clear. Subclasses use
 * SetTitle and SetSelectText to fill the header and to switch to the no-items message when the
 * carousel has no entries.
 */
using System;
using System.Linq;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data.Heroes;
using Evtedor.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Heroes.Select
{
    interface IScreenHeroSelectContent : IScreenCarouselContent
    {
        bool IsClosing { get; set; }
        event Action ReturnHome;
        event Action Refresh;
        void SetHeroActionData(HeroActionData data, Func<HeroData, string> heroDisabler);
        void UpdateElement(string elementName);
    }

    abstract class ScreenHeroSelectContent<T> : ScreenCarouselContent<T>, IScreenHeroSelectContent where T : ScreenHeroSelectData
    {
        public event Action Refresh;

        public bool IsClosing { get; set; }

        public event Action ReturnHome;

        [SerializeField]
        protected Text _noItemsText;

        [SerializeField]
        private GridLayoutSettings _layoutSettings;

        [SerializeField]
        private Text _heroesLabelText;

        [SerializeField]
        private Text _heroesSelectText;

        protected HeroActionData _targetHeroActionData;

        protected Func<HeroData, string> _heroDisabler;

        public void SetHeroActionData(HeroActionData data, Func<HeroData, string> heroDisabler) {
            _heroDisabler = heroDisabler;
            _targetHeroActionData = data;
        }

        public override void Init() {
            // The layout settings are applied to the content's GridLayoutGroup before base.Init
            // runs.
            _layoutSettings.Apply(_scrollRect.Content.GetComponent<GridLayoutGroup>());
            base.Init();
        }

        public void UpdateElement(string elementName) {
            // Matches every HeroSelectItem under the scroll content whose GameObject name contains
            // elementName, so "Hero_1" also matches "Hero_12", and calls UpdateContent on each
            // match.
            _scrollRect.Content.GetChildren<HeroSelectItem>(item => item.name.Contains(elementName) || item.name == elementName, item => item.UpdateContent());
        }

        public override void Clear() {
            base.Clear();
            if (_noItemsText != null) {
                _noItemsText.gameObject.SetActive(false);
            }
            // Nulling both events detaches every subscriber, including the handlers the owning
            // screen adds in InitContent, which subscribes again each time it sets up a content.
            ReturnHome = null;
            Refresh = null;
        }

        public void ShowHeroItemById(int id, bool higlight = true, Action callback = null) {
            // Entries are tested through a cast to HeroData; if no entry is a HeroData with this
            // HeroId, nothing is highlighted or scrolled.
            var item = _entries.FirstOrDefault(z => {
                var heroData = (object)z as HeroData;
                return heroData != null && heroData.HeroId == id;
            });
            if (item != null) {
                item.Highlight = higlight;
                _carousel.ScrollTo(item, callback);
            }
        }

        protected void SetTitle(string title) {
            _heroesLabelText.text = title.ToUpperInvariant();
        }

        protected void SetSelectText(string selectKey, string noItemsKey, bool showGotoButton = true) {
            // With no entries, the select prompt is hidden and the no-items text shows the
            // localized message, and the Button found under that text is shown only when
            // showGotoButton is true. The else branch leaves _noItemsText as it is, and Clear is
            // what hides it.
            if (_entries.Count == 0) {
                _heroesSelectText.gameObject.SetActive(false);
                _noItemsText.gameObject.SetActive(true);
                _noItemsText.text = Locale.TryGet(noItemsKey);
                _noItemsText.gameObject.GetComponentInChildren<Button>().gameObject.SetActive(showGotoButton);
            }
            else {
                _heroesSelectText.gameObject.SetActive(true);
                _heroesSelectText.text = Locale.TryGet(selectKey);
            }
        }

        protected void ConfirmReturningHome() {
            if (ReturnHome != null) {
                ReturnHome();
            }
        }

        protected void OnRefresh() {
            if (Refresh != null) {
                Refresh();
            }
        }
    }
}
