/*
 * Shows a scrollable list of hero ability set bonuses in a workshop dialog and switches which help
 * tooltip is active while it is shown. Init stores the services, turns on the bonuses tooltip,
 * empties any earlier carousel content, and builds the carousel once before reusing it. It then
 * fills the carousel with bonus keys that pass an ownership filter. The carousel calls back into
 * Create to make list items, and clicking an item either saves the scroll position and scrolls to
 * that item, or restores the saved position. Hide and Dispose both turn the default tooltip back
 * on, and Hide also deactivates the object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Gui;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Heroes.Info;
using UnityEngine;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers {
    public class WorkshopDialogContentAbilityBonuses : MonoBehaviour, IWorkshopDialogContentAbilitiesAction, ICarouselFactory<string>, IDisposable
    {
        [SerializeField] private CarouselVerticalScroller _scroller;
        [SerializeField] private GameObject _scrollList;
        [SerializeField] private WorkshopAbilityBonusInfoItem _itemPrefab;
        [SerializeField] private ButtonHelpTooltip _defaultTooltip;
        [SerializeField] private ButtonHelpTooltip _bonusesTooltip;

        private ISharedLogic _logic;
        private IGuiManager _guiManager;
		private IDataCenter _dataCenter;
		
        protected readonly List<string> _carouselData = new List<string>();
		private Carousel<string> _carousel;

        public void Init(ISharedLogic logic, IGuiManager guiManager,IDataCenter dataCenter )
        {
            _logic = logic;
            _dataCenter = dataCenter;
            _guiManager = guiManager;
            gameObject.SetActive(true);
            _defaultTooltip.enabled = false;
            _bonusesTooltip.enabled = true;
            // The handler is attached on every Init call and captures the logic passed to that
            // call.
            _bonusesTooltip.OnTooltipCreated += tooltip => tooltip.GetTooltipBehaviour<AbilitySetInfoTooltip>().Init(logic);
            Clear();
            // The carousel is built on the first Init only, and later calls reuse it after Clear
            // has emptied it.
            _carousel = _carousel ?? new Carousel<string>(_scroller,this);
            FillData();
            _carousel.Init(_carouselData);
        }

        /// <summary>
        /// Keeps the keys of bonus definitions that pass CheckLimitedItem, in the dictionary's
        /// enumeration order.
        /// </summary>
        private void FillData()
        {
            _carouselData.Clear();

            var bonusDefs = _logic.Defs.heroAbilitySetBonuses;
            var list = new List<string>();
            foreach (var bonusDef in bonusDefs)
            {
                if (CheckLimitedItem(bonusDef.Value))
                {
                    list.Add(bonusDef.Key);
                }
            }
            
            _carouselData.AddRange(list);
        }

        /// <summary>
        /// Bonuses whose limited flag is null or false always pass. A limited bonus passes only if
        /// one of its abilities, or an ability from any of its ranks, is held as a card with a
        /// count above zero or sits in any hero's slot. For example, with abilities {a} and a rank
        /// adding {b}, a card entry for b with a count of 2 returns true.
        /// </summary>
        bool CheckLimitedItem(HeroAbilitySetBonusDef bonusDef)
        {
            if (!bonusDef.limited.GetValueOrDefault())
            {
                return true;
            }
            
            var abilityIds = new HashSet<string>(bonusDef.abilities.ToList());
            foreach (var rank in bonusDef.ranks)
            {
                if (rank.abilities!=null)
                {
                    abilityIds.UnionWith(rank.abilities);
                }
            }

            // Without a card dictionary, a limited bonus fails even when a hero has one of its
            // abilities slotted, because the slot check is further down.
            if (_logic.Data.self.heroAbilityCards == null)
            {
                return false;
            }
            
            foreach (var abilityId in abilityIds)
            {
                if (_logic.Data.self.heroAbilityCards.ContainsKey(abilityId))
                {
                    if (_logic.Data.self.heroAbilityCards[abilityId].Any(z => z.Value > 0))
                    {
                        return true;
                    }
                }

                // For each ability id, every hero's slots are scanned, and heroes with no slot map
                // and empty slots are skipped.
                foreach (var pair in _logic.Data.self.heroes.Values)
                {
                    if (pair.abilitySlots!=null)
                    {
                        foreach (var slot in pair.abilitySlots)
                        {
                            if (slot.Value!=null)
                            {
                                if (slot.Value.ability != null && slot.Value.ability.id ==abilityId)
                                {
                                    return true;
                                }    
                            }
                        }
                    }
                }
            }
            
            return false;
        }
		
        public void Hide()
        {
            gameObject.SetActive(false);
            _defaultTooltip.enabled = true;
            _bonusesTooltip.enabled = false;
        }
        
        private void Clear()
        {
            if (_carousel != null)
            {
                _carousel.Clear();
            }
            if (_carouselData != null)
            {
                _carouselData.Clear();
            }
        }

        public void Dispose()
        {
            _defaultTooltip.enabled = true;
            _bonusesTooltip.enabled = false;
        }
        
        public Evtedor.Gui.ICarouselItem<string> Create(RectTransform parent)
        {
            // The item is created under _scrollList, and the parent argument is not used.
            var item = _itemPrefab.gameObject.InstantiateInParent<WorkshopAbilityBonusInfoItem>(_scrollList, false);
            item.SetEnvironment(_logic, _dataCenter, _guiManager);
            item.Clicked += itemClicked =>
                {
                    // If the clicked item reports that it is not opened, the scroll position is
                    // saved and the item is scrolled into view; otherwise the saved position is
                    // restored.
                    if (!itemClicked.Opened)
                    {
                        _scroller.SavePosition(true);
                        _scroller.ScrollTo(itemClicked.RectTransform());
                    }
                    else
                    {
                        _scroller.RestorePosition(true);
                    }
                };

            return item;
        }
    }
}
