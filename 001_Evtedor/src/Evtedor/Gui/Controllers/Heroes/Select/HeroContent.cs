/*
 * Builds and manages the hero-select carousel entries. These are hero definitions, owned heroes
 * with their disable reasons, chests and an add-hero slot, which are then filtered and sorted.
 * Items come from a pool keyed by the item prefab. Item callbacks are routed to Select for a hero
 * id, SelectDef for a definition id, or SelectDisabled. Init must run before Create, because it
 * fetches the pool and comparer. Lock changes on the player's heroes and finished chest openings
 * trigger OnRefresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using Elravan.Gui;
using Elravan.Locale;
using lanvetor;
using lanvetor.evtedor.gameData;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes.Info;
using Evtedor.Gui.Data.Heroes;
using Evtedor.Models;
using Evtedor.Utils.UIPool;

namespace Evtedor.Gui.Controllers.Heroes.Select
{
    class HeroContent : ScreenHeroSelectContent<ScreenHeroSelectData>
    {
        /// <summary>
        /// Select carries a hero id, while SelectDef carries a hero definition id.
        /// </summary>
        public event Action<int> Select;
        public event Action<string> SelectDef;

        public event Action<HeroSelectItem, HeroModel> SelectDisabled;

		[SerializeField] protected GameObject _chestItemPrefab;
        
		private HeroSelectEntryComparer _comparer;

        /// <summary>
        /// Copied into every HeroData built in CreateHeroEntries, so SetShowInfoButton must be
        /// called before Init to take effect.
        /// </summary>
        private bool _showInfoButton;

        private Pool _pool;

        public HeroContent()
        {

        }

        public override ICarouselItem<ScreenHeroSelectData> Create(RectTransform parent)
        {
            // Pooled items can be spawned again, so Usubscribe is called before this content
            // attaches its own handlers.
            HeroSelectItem item = _pool.SpawnInParent<HeroSelectItem>(parent, false);
            item.SetEnvironment(_logic, _guiManager, _dataCenter, _targetHeroActionData, OnOpenChestComplete, _heroDisabler);
            item.Usubscribe();
            item.OnAddHero += ConfirmReturningHome;
            item.OnHero += OnHero;
            item.OnHeroDef += OnHeroDef;
            // OnDisabled is wired only if SelectDisabled already has a subscriber when the item is
            // created.
            if (SelectDisabled != null)
            {
                item.OnDisabled += OnDisabled;
            }
            return item;
        }

        public override void Clear()
        {
            base.Clear();
            RemoveListeners();
        }

        /// <summary>
        /// Walks the sorted entries and returns the HeroId of the first HeroData. It returns -1 and
        /// logs an error when there is none.
        /// </summary>
        public int GetFirstHeroId()
        {
            foreach (var entry in _entries)
            {
                if (entry is HeroData)
                {
                    return (entry as HeroData).HeroId;
                }
            }

            Debug.LogError("No killers in selection list!");
            return -1;
        }

        public void SetShowInfoButton(bool showInfoButton)
        {
            _showInfoButton = showInfoButton;
        }

        public override void Init()
        {
            _pool = PoolManager.GetPool(_itemPrefab);
			_comparer = new HeroSelectEntryComparer();
			_entries.AddRange(CreateHeroEntries(_targetHeroActionData));

            // A custom title key takes precedence; otherwise the default label shows the number of
            // heroes in HeroesModel, not the number of entries.
            SetTitle(!string.IsNullOrEmpty(_targetHeroActionData.HeroSelectTitle)
                ? Locale.TryGet(_targetHeroActionData.HeroSelectTitle)
                : Locale.TryGet("heroes_label_text", _dataCenter.HeroesModel.Heroes.Count));
            // The empty-list message is only set when definitions are shown; otherwise it is
            // empty.
            var emptyResultMessage = _targetHeroActionData.ShowHeroDefs ? Locale.TryGet("no_rare_hero_defs") : string.Empty;
            SetSelectText(_targetHeroActionData.HeroSelectText ?? "heroes_select_text", emptyResultMessage, !_targetHeroActionData.ShowHeroDefs);
            AddListeners();
            base.Init();
        }

		private List<ScreenHeroSelectData> CreateHeroEntries(HeroActionData settings)
		{
			var list = new List<ScreenHeroSelectData>();

            if (settings.ShowHeroDefs)
            {
                // When definitions are shown, the scroll rect's left offset and the no-items
                // text's left and right offsets are zeroed, keeping their vertical offsets.
                _scrollRect.RectTransform().offsetMin = new Vector2(0, _scrollRect.RectTransform().offsetMin.y);
                _noItemsText.gameObject.RectTransform().offsetMin = new Vector2(0, _noItemsText.gameObject.RectTransform().offsetMin.y);
                _noItemsText.gameObject.RectTransform().offsetMax = new Vector2(0, _noItemsText.gameObject.RectTransform().offsetMax.y);

                foreach (var heroDefKey in _logic.Defs.heroes.Keys)
                {
                    // Definition entries carry no hero info, own hero or action, only the
                    // definition key.
                    list.Add(new HeroData(null, null, null, _showInfoButton, heroDefKey));
                }
            }

			if (settings.ShowHeroes && _logic.Data.self.heroes != null)
			{
				foreach (var heroIdKey in _logic.Data.self.heroes.Keys)
				{
                    // Each owned hero id is looked up in HeroesModel, and its DisableReason comes
                    // from _heroDisabler.
                    var heroInfo = _dataCenter.HeroesModel.Heroes[heroIdKey];
					var ownHero = _dataCenter.HeroesModel.GetOwnHero(heroIdKey);
					var heroAction = _dataCenter.HeroesModel.GetHeroAction(heroIdKey);

				    var entryData = new HeroData(heroInfo, ownHero, heroAction, _showInfoButton);
				    entryData.DisableReason = _heroDisabler(entryData);

				    list.Add(entryData);
				}
			}

            if (settings.ShowChests && _logic.Data.self.chests != null)
            {
                foreach (var chest in _logic.Data.self.chests)
				{
					list.Add(new ChestData(chest.Key, chest.Value));
				}
            }

			if (settings.ShowAddHero)
			{
				list.Add(new AddHeroData());
			}

            // The filter runs after every kind of entry is added, so it also sees chests and the
            // add-hero entry, and it replaces the list with a new one.
            if (settings.HeroFilter != null)
            {
                list = list.Where(settings.HeroFilter).ToList();
            }

            if (settings.HeroComparer != null)
            {
                // The comparer from the settings is added to this content's comparer with
                // AddChildAsFirst before sorting.
                _comparer.AddChildAsFirst(settings.HeroComparer);
            }

			list.Sort(_comparer);
			return list;
		}
        
		protected override ScreenHeroSelectData GetScrollEntry(string defId)
		{
			// First throws InvalidOperationException when nothing matches. Heroes match on their
			// model's defId and chests match on their DefId.
			return _entries.First(e =>
			{
                var heroData = e as HeroData;
				var chestData = e as ChestData;
				return heroData != null && _dataCenter.HeroesModel.GetHero(heroData.HeroId).Data.defId == defId || chestData != null && chestData.DefId == defId;
			});
		}

		private void OnOpenChestComplete(string chestId)
		{
			// Runs only if a ScreenHeroSelect is found. It updates the element named after the
			// chest's definition and then refreshes.
			_guiManager.TryGet<ScreenHeroSelect>(sc => {
				sc.UpdateElement(_logic.Defs.chests[chestId].name);
				OnRefresh();
			});
		}

		private void OnHero(int heroId, HeroActionData heroActionData)
		{
            if (IsClosing) return;

            // Placement receives OnItemSelected for the chosen hero id and a callback that closes
            // the select screen.
            PlacingHeroController.PlaceHero(_logic, _dataCenter, _guiManager, heroId, heroActionData, _targetHeroActionData, OnItemSelected, () => { _guiManager.TryGet<ScreenHeroSelect>(sc => sc.Close()); });
		}

        private void OnHeroDef(string defId)
        {
            // Clicks are ignored while the screen is closing, as in OnHero and OnDisabled.
            if (IsClosing) return;
            OnItemSelected(defId);
        }

        private void OnDisabled(HeroSelectItem item, HeroModel hero)
        {
            if (IsClosing) return;
            if (SelectDisabled != null)
            {
                SelectDisabled(item, hero);
            }
        }

        private void OnHeroChanged(int heroId, lanvetor.evtedor.gameData.Hero hero)
        {
            if (hero != null) return;
        }

        private void OnHeroLocked(bool? locked)
        {
            OnRefresh();
        }

        /// <summary>
        /// Only heroes present at this call get a lockedChanged handler.
        /// </summary>
        private void AddListeners()
        {
            if (_logic.Data.self.heroes == null) return;

            _logic.Data.self.heroes.ItemChanged += OnHeroChanged;
            
            foreach (var hero in _logic.Data.self.heroes)
            {
                _logic.Data.self.heroes[hero.Key].lockedChanged += OnHeroLocked;
            }
        }

        private void RemoveListeners()
        {
            // Nothing is detached when there is no container or no hero dictionary.
            if (!HasContainer || _logic.Data.self.heroes == null) return;

            _logic.Data.self.heroes.ItemChanged -= OnHeroChanged;
            
            foreach (var hero in _logic.Data.self.heroes)
            {
                _logic.Data.self.heroes[hero.Key].lockedChanged -= OnHeroLocked;
            }
        }

        private void OnDestroy()
        {
            // Calls the full Clear, so base.Clear also runs on destroy.
            Clear();
        }

        /// <summary>
        /// The overloads split by id type: an int goes to Select and a string to SelectDef.
        /// </summary>
        private void OnItemSelected(int id)
        {
            if (Select != null) Select(id);
        }

        private void OnItemSelected(string defId)
        {
            if (SelectDef != null) SelectDef(defId);
        }
    }
}
