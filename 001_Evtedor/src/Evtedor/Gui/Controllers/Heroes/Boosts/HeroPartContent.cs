/*
 * Fills the shared hero-select carousel with the player's hero parts. Init subscribes to part
 * changes, copies every part with a positive count into the entries, sets the title with the total
 * count, and then lets the base class build the view. Any change to the part map triggers a full
 * base refresh instead of an update of the changed entry.
 */
using lanvetor;
using System.Linq;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes.Select;
using Evtedor.Gui.Data.Heroes;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Heroes.Boosts
{
    /// <summary>
    /// Carousel content listing the hero parts the player owns, refreshed when they change.
    /// </summary>
    class HeroPartContent : ScreenHeroSelectContent<HeroPartData>
    {
        public override void Init()
        {
            _logic.Data.self.heroPartsChanged += OnHeroPartsChanged;
            var parts = _logic.Data.self.heroParts;
            if (parts != null)
                _entries.AddRange(parts.Where(part => part.Value > 0).Select(part => new HeroPartData(part.Key, part.Value)));
            SetTitle(Locale.TryGet("heroes_label_text_hero_parts", _entries.Sum(entry => entry.Count)));
            SetSelectText("heroes_select_text_hero_parts", "heroes_select_no_hero_parts", false);
            base.Init();
        }

        public override void Clear()
        {
            base.Clear();
            if (HasContainer)
                _logic.Data.self.heroPartsChanged -= OnHeroPartsChanged;
        }

        public override ICarouselItem<HeroPartData> Create(RectTransform parent)
        {
            var item = _itemPrefab.InstantiateInParent<HeroPartElement>(parent, false);
            item.SetEnvironment(_logic.Defs);
            return item;
        }

        protected override HeroPartData GetScrollEntry(string defId)
        {
            // Looks an entry up by def id; an id the player does not own gives null.
            return _entries.FirstOrDefault(entry => entry.DefId == defId);
        }

        private void OnHeroPartsChanged(DispatchingDictionary<string, int, int?> parts)
        {
            OnRefresh();
        }
    }
}
