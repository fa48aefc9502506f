/*
 * Base class for dialog tabs where the player sacrifices other heroes to fill a target hero's star
 * slots. Subclasses set the state through CheckState and supply the required star count and the
 * buy cost. UpdateControllerContent then either rebuilds the candidate carousel and stars panel or
 * shows only the apply-data layout. Each click goes through OnSelectionChanged, which re-derives
 * the selection state and calls UpdateSacrificeResult to recount stars, toggle the buy-slot
 * buttons and enable or grey out candidates. _state, _sacrificeData and _sacrificeElements are
 * shared by all of these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;


using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Gui.Carousel;

using Elravan.Common;
using Elravan.SharedLogic;
using Elravan.Log;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes;
using Evtedor.Gui.Controllers.Heroes.Select;
using Evtedor.Services.ViewServices;


namespace Evtedor.Gui.Controllers
{
	public abstract class SacrificeHeroesForStarsController : HeroBoostDialogContent, ICarouselFactory<SacrificeEntry>
	{
		//----- Inspector asssigment-----
		#region Inspector asssigment
		[SerializeField]
		private GameObject _sacrificeHeroesLayout;
		[SerializeField]
		private GameObject _applyDataLayout;
		[SerializeField]
		private GameObject _sacrificeHeroPrefab;
		[SerializeField]
		private CarouselHorizontalScroller _scrollRect;
		[SerializeField]
		private SpritesMap _spritesData;
		[SerializeField]
		private GameObject _starPrefab;
		[SerializeField]
		private Transform _starsContainer;
		[SerializeField]
		private PriceElement _priceElement;
		[SerializeField]
		private GameObject _buySlotButton;
		[SerializeField]
		private GameObject _buySlotDisabledButton;
		[SerializeField]
		protected ButtonHelpTooltip _disabledTooltip;
		#endregion

		//----- Protected members -----
		#region Protected members
		protected Pair<Dictionary<string, int>, int[]>  _selectedSacrifices;
		#endregion

		//----- Private members -----
		#region Private members
		private	Carousel<SacrificeEntry> _carousel;
        private List<BoostHeroDialogSacrificeElement> _sacrificeElements
            = new List<BoostHeroDialogSacrificeElement>();
        private List<SacrificeEntry> _sacrificeData = new List<SacrificeEntry>();

		private List<Image> _starList;
		/// <summary>
		/// Set by CheckState and CheckSelection, and read by every update step below.
		/// </summary>
		protected ControllerState _state;
		/// <summary>
		/// True while more heroes may still be added; UpdateItemsState reads it.
		/// </summary>
		private bool _enableAdditionalSacrifices;
		private MetaComparer<int> _heroItemsComparer;
		protected HeroDisabler _heroDisabler;
		#endregion
		#region Multiple sacrifices
		public enum ControllerState
		{
			NoHero,      // No hero selected to connect
			InvalidHero, // Hero has inappropriate star count
			NoSelection, // Sacrificed heroes not selected
			HasSelection,// Sacrificed heroes selected
			HasNotAppliedData // Sacrificed data from socket
		}

		public ControllerState State
		{
			get { return _state; }
		} 

		//----- Abstract methods -----
		#region Abstract methods
		protected abstract void GoToNotAvailable();
		protected abstract void CheckState();
		protected abstract void UpdateApplyDataLayout();
		public abstract void SacrificeHeroes();

		protected abstract int GetRequiredStarsCount();
		protected abstract Dictionary<string, int> GetBuyCost();
		protected abstract void ShowNotAvailableText();  
		#endregion

		override public void InitContent(int HeroId)
		{ 
			_disabledTooltip.OnTooltipCreated += OnTooltipCreated;
			// The selection dialog must be a BoostHeroDialog, because its victim sorter orders the
			// candidate list.
			UpdateControllerContent(HeroId, ((BoostHeroDialog)_heroSelectionDialog).GetVictimHeroSorter());
		}

		public override HeroDisabler GetHeroDisabler()
		{
			return _heroDisabler;
		}

		public virtual void OnTooltipCreated(HelpTooltip tooltip)
		{
			if (_state == ControllerState.NoSelection)
			{
				tooltip.GetTooltipBehaviour<BoostHeroNotAvailableTooltip>().Init("boost_hero_dialog_select_heroes_hint");
			}

			// Only InvalidHero gets the low-fuse text; every other state gets the select-hero
			// hint, with GoToNotAvailable as its action.
			var localeKey = _state == ControllerState.InvalidHero
				? "boost_hero_dialog_too_low_fuse"
				: "boost_hero_dialog_select_hero_hint";
			
			tooltip.GetTooltipBehaviour<BoostHeroNotAvailableTooltip>().Init(Elravan.Locale.Locale.TryGet(localeKey), GoToNotAvailable);
		} 
	 
		public void SetScrollLock(bool value)
		{
			// Disabling the scroller component stops the player from scrolling the carousel.
			_scrollRect.enabled = !value;
		}

		public virtual void UpdateControllerContent(int heroId, MetaComparer<int> heroItemsComparer)
		{
			_heroId         = heroId;
			_heroItemsComparer   = heroItemsComparer;

			HideNotAvailable();

			// CheckState must set _state before the layouts and the switch below read it.
			CheckState();

			_sacrificeHeroesLayout.SetActive(_state != ControllerState.HasNotAppliedData);
			_applyDataLayout      .SetActive(_state == ControllerState.HasNotAppliedData);

			switch (_state)
			{
			    case ControllerState.NoHero:
			    case ControllerState.InvalidHero:
			    case ControllerState.NoSelection:
			    case ControllerState.HasSelection:
					InitSacrificeElements();
					UpdateSacrificeResult();
					UpdateStarsPanel();
			        break;

			// Сокет еще не применен, ввиду чего невозможно жертвовать героев.
			// Показываем только интерфейс активации данных - бакс и кнопку.
			    case ControllerState.HasNotAppliedData:
					UpdateApplyDataLayout();
			        break;
			}
		} 

		
		/// <summary>
		/// Destroys old elements and entries, then builds one entry per owned hero except the
		/// target, with the target as acceptor. In the NoHero and InvalidHero states the list stays
		/// empty and no carousel is built.
		/// </summary>
		private void InitSacrificeElements()
		{
			foreach (BoostHeroDialogSacrificeElement element in _sacrificeElements)
			{
                // Destroyed Unity objects compare equal to null, so they are skipped.
                if (element == null) 
                {
                    continue;
                }

				Tracer.Log("Destroy " + element.name, TagType.Tmp);

				element.transform.SetParent(null);
				GameObject.Destroy(element.gameObject);
			}
			_sacrificeElements.Clear();
			_sacrificeData.Clear();

            if (_state == ControllerState.InvalidHero || _state == ControllerState.NoHero)
            {
                return;
            }
 
			var ll = new List<int>(_logic.Data.self.heroes.Keys);
			ll.Sort(_heroItemsComparer);

			var objects = new List<SacrificeEntry>();
			foreach (int item in ll)
			{
				// The target hero cannot be sacrificed to itself.
				if (_heroId == item)
					continue;

				var entry = new SacrificeEntryHero()
				{
					ButtonId = "hero-" + item,
					HeroId = item,
					AcceptorId = _heroId,
					ShowFuseData = true
				};
				objects.Add(entry);
			}

            _sacrificeData = objects; 

			_carousel = new Carousel<SacrificeEntry>(_scrollRect, this, null);
			_carousel.ResetScroller();
			// Each carousel swap re-applies the interactable state.
			_carousel.swapUpdate += UpdateItemsState;
			_carousel.Init(_sacrificeData);

			if (_sacrificeData.Count > 0)
			{
                HideNotAvailable();
			}
			else
			{
				ShowNotAvailable("boost_hero_dialog_no_consumables");
			}
		}

		/// <summary>
		/// While additions are allowed, every unlocked element is active; otherwise only selected
		/// ones stay active, so the player can deselect but not add more.
		/// </summary>
		private void UpdateItemsState()
		{
			foreach (var item in _sacrificeElements)
			{
				if (item == null)
					continue;

                if (item.IsLocked)
                    continue;
				
				if (_enableAdditionalSacrifices)
				{
					SetItemActive(item, true);
				}
				else
				{
					SetItemActive(item, item.Data.Selected);
				}
			}
		}

		private void SetItemActive(BoostHeroDialogSacrificeElement elm, bool val)
		{
			elm.GetComponent<Button>().interactable = val;
			if (val)
				Utils.GuiEffect.GuiEffect.Reset(elm.gameObject, this);
			else
				Utils.GuiEffect.GuiEffect.Desaturate(elm.gameObject, this, true);
		}

		private void UpdateSacrificeResult()
		{
			// Additions stay allowed unless a case below turns them off, and the buy-slot button
			// shows only once the stars are full.
			_enableAdditionalSacrifices = true;
			bool canBuySlot = false;

			// Нельзя жертвовать героев, если герой не выбран
            switch (_state)
            {
			    case ControllerState.NoHero:
			            _enableAdditionalSacrifices = false;
			        break;

			    case ControllerState.InvalidHero:
					ShowNotAvailableText();
			            _enableAdditionalSacrifices = false;
			        break;

			    case ControllerState.NoSelection:
			        break;

			    case ControllerState.HasSelection:
		            _selectedSacrifices = GetSelectedSacrifices(_sacrificeData);
		            int filled = CountFilledStars();
		            
		            
		            int stars = GetRequiredStarsCount();

		            // Example: with 5 required and 3 filled, additions stay on and the buy button
		            // is hidden; with 6 filled, additions turn off and the button shows.
		            _enableAdditionalSacrifices = stars > filled;
		            canBuySlot = !_enableAdditionalSacrifices;

					var cost = GetBuyCost(); 
					// GetBuyCost must contain a bucks entry; the last argument is true when the
					// player holds fewer bucks than the cost.
					_priceElement.Init(null, cost["bucks"], _dataCenter.PlayerModel.Resources["bucks"] < cost["bucks"]);
			       break;
			}

			UpdateStarsPanel();
			_buySlotButton.SetActive(canBuySlot);
			_buySlotDisabledButton.SetActive(!canBuySlot);

			UpdateItemsState();
		}

		/// <summary>
		/// Each selected hero adds its fusionCounter plus one, doubled when it shares its defId
		/// with the acceptor hero; for example, counter 2 gives 3 stars, or 6 for a same-def hero.
		/// </summary>
		private int CountFilledStars()
		{
			int c = 0;
			foreach (var entry in _sacrificeData)
			{
				if (entry.Selected)
				{
					var item = entry as SacrificeEntryHero;

					int fcount = _logic.Data.self.heroes[item.HeroId].fusionCounter + 1;

					bool isInsipration = false;
					// An AcceptorId of -1 means there is no target, so no doubling applies.
					if (item.AcceptorId != -1)
					{
						var towerChildHero = _dataCenter.Data.self.heroes[item.AcceptorId];
						var sacrificeHero = _dataCenter.Data.self.heroes[item.HeroId];
						isInsipration = towerChildHero.defId == sacrificeHero.defId;
					}

					if (isInsipration)
					{
						fcount *= 2;
					}

					c += fcount;

				}
			}

			return c;
		}

		/// <summary>
		/// Rebuilds the stars from scratch: one image per required star, the first c full and the
		/// rest empty. For example, 4 required and 2 filled gives two full and two empty, and a
		/// surplus never adds stars.
		/// </summary>
		private void UpdateStarsPanel()
		{
			//Чистим список звезд
			if (_starList != null)
			{
				foreach (var item in _starList)
				{
					GameObject.Destroy(item.gameObject);
				}
				_starList.Clear();
				_starList = null;
			}

			_starList = new List<Image>();

			//Cчитаем количество звезд
			int c = CountFilledStars();

			//Получаем необходимое количество звезд
			int stars = GetRequiredStarsCount();

			//Создаем и инициализируем спрайт звезды
			for (int i = 0; i < stars; ++i)
			{
				var starElement = _starPrefab.InstantiateInParent<Image>(_starsContainer);
				starElement.sprite = _spritesData.GetSprite(i < c ? "full_star" : "empty_star");
				starElement.gameObject.SetActive(true);

				_starList.Add(starElement);
			}
		}

		/// <summary>
		/// Sets HasSelection if any entry is selected, otherwise NoSelection.
		/// </summary>
		protected void CheckSelection()
		{
			//Проверяем были ли выбраны фьюзы для приношения в жертву
			foreach (var item in _sacrificeData)
			{
				if (item.Selected)
				{
					_state = ControllerState.HasSelection;
					return;
				}
			}
			_state = ControllerState.NoSelection;
		}

		private void OnSelectionChanged(BoostHeroDialogSacrificeElement element)
		{
			// Locked or NPC-chain heroes only show an alert; state and result are not recomputed
			// for them.
			if (element.IsLocked)
			{
				_guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("unlock_hero_for_sacrifice"));
				return;
			}
			else if (element.IsNpcChainUsed)
			{
				_guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("hero_used_in_npc_chain"));
				return;
			}

			CheckSelection();
			UpdateSacrificeResult();
		}

		public ICarouselItem<SacrificeEntry> Create(RectTransform parent)
		{
			BoostHeroDialogSacrificeElement element = _sacrificeHeroPrefab.InstantiateInParent<BoostHeroDialogSacrificeElement>(parent);
			element.SetEnvironment(_dataCenter, OnSelectionChanged);
			_sacrificeElements.Add(element);
			// The counter is never reset, so names stay unique across rebuilds and the Destroy log
			// lines can be traced.
			element.name = "Item-" + (++_count);
			return element;
		} 
		int _count = 0;

		public override IComparer<Evtedor.Gui.Data.Heroes.ScreenHeroSelectData> GetHeroComparer()
		{
			return new BoostHeroComparer((int? heroId) =>
			{
				if (heroId.HasValue)
				{
					var model = _dataCenter.HeroesModel.Heroes[heroId.Value].Data;
					// A hero whose fusionCounter yields zero slots is flagged to the comparer; a
					// null id is not.
					return _logic.Queries.GetHeroSlotsCount(model.fusionCounter) == 0;
				}
				return false;
			});
		}

		public void ScrollToSacrificeButton(string buttonId)
		{
			// Scrolls the carousel to the first entry with this button id.
			_carousel.ScrollTo(_sacrificeData.FirstOrDefault(d => d.ButtonId == buttonId));
		}
    }
    #endregion
}
