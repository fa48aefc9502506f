/*
 * Lists the player's heroes that can be sacrificed for a rare hero's receipt and shows them in a
 * horizontal carousel. InitSacrificeElements filters heroes against the def's rareReceipt list and
 * builds SacrificeEntryHero data. The carousel then creates elements through Create, which records
 * each one in _sacrificeElements. Clicks return through OnSelectionChanged and are passed on to
 * SelectionChanged subscribers. The owner hands the receipt slot elements to UpdateItemsState,
 * which greys out candidates that no free slot can accept.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

using Elravan.SharedLogic;
using Elravan.Utils;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes;
using Evtedor.Gui.Controllers.Heroes.Select;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;

namespace Evtedor.Gui.Controllers
{
	public class ReceiptHeroSacrificeController : HeroBoostDialogContent, ICarouselFactory<SacrificeEntry>
	{
		[SerializeField]
		private GameObject _sacrificeHeroPrefab;
		[SerializeField]
		private CarouselHorizontalScroller _scrollRect;

		private HeroDisabler _heroDisabler;

		private Carousel<SacrificeEntry> _carousel;
		private List<BoostHeroDialogSacrificeElement> _sacrificeElements = new List<BoostHeroDialogSacrificeElement>();
		/// <summary>
		/// Receipt slot elements supplied through UpdateItemsState; stays null until a call passes
		/// a list, and Clear destroys them too.
		/// </summary>
		private List<BoostHeroDialogSacrificeElement> _receiptElements;
		private List<SacrificeEntry> _sacrificeData = new List<SacrificeEntry>();

		public event Action<SacrificeEntry> SelectionChanged;

		override public void InitContent(int HeroId)
		{
		}

		public int[] GetSelectedSacrifices()
		{
			// Returns only the Value part of the pair that the base helper builds from the current
			// entries.
			return GetSelectedSacrifices(_sacrificeData).Value;
		}

		//InitContent
		public void InitContent(string defId, int[] preselectedHeroes = null)
		{
			// The defId argument is not read; InitSacrificeElements works from the _defId held by
			// the base class.
			InitSacrificeElements(preselectedHeroes);
		}

		public void InitSacrificeElements(int[] preselectedHeroes)
		{
			Clear();

			HeroDef hero = _logic.Defs.heroes[_defId];
			List<int> ll = new List<int>(_logic.Data.self.heroes.Keys);
			// The selection dialog must be a CreateRareHeroDialog, because its victim sorter
			// orders the hero ids.
			ll.Sort(((CreateRareHeroDialog)_heroSelectionDialog).GetVictimHeroSorter());

			List<SacrificeEntry> objects = new List<SacrificeEntry>();
			foreach (int item in ll)
			{
				Hero heroModel = _logic.Data.self.heroes[item];
				bool shouldContain = false;
				// A hero qualifies if any receipt element has its defId and requires at most its
				// fusionCounter; for example, an element needing 2 accepts a hero at 3 but not one
				// at 1.
				foreach (HeroDef_rareReceipt_element reciept in hero.rareReceipt)
				{
					if (reciept.defId == heroModel.defId && reciept.fusionCounter <= heroModel.fusionCounter)
					{
						shouldContain = true;
						break;
					}
				}

				if (shouldContain)
				{ 
					// AcceptorId -1 marks that no target hero receives this sacrifice; Selected
					// comes from the preselected ids.
					SacrificeEntryHero entry = new SacrificeEntryHero()
					{
						ButtonId = "hero-" + item,
						HeroId = item,
						AcceptorId = -1,
						ShowFuseData = true,
						Selected = preselectedHeroes != null && preselectedHeroes.Contains(item)
					};
					objects.Add(entry);
				}
			}

			_sacrificeData = objects;

			_carousel = new Evtedor.Gui.Carousel<SacrificeEntry>(_scrollRect, this, null);
			_carousel.ResetScroller();
			_carousel.swapUpdate -= SwapUpdate;
			_carousel.swapUpdate += SwapUpdate;
			_carousel.Init(_sacrificeData);

			if (_sacrificeData.Count > 0)
			{
				HideNotAvailable();
			}
			else
			{
				ShowNotAvailable("create_rare_hero_dialog_no_heroes");
			}

			// Preselected entries are announced to subscribers one at a time, so the owner learns
			// of them as if they had been clicked.
			if (preselectedHeroes != null && SelectionChanged != null)
			{
				foreach (SacrificeEntry entry in _sacrificeData)
				{
					if (entry.Selected)
						SelectionChanged(entry);
				}
			}
		} 

		private void SwapUpdate()
		{
			UpdateItemsState();
		}

		/// <summary>
		/// Destroys every carousel and receipt element, detaching each from its parent first, and
		/// empties both lists; _sacrificeData is kept until the next build.
		/// </summary>
		public void Clear()
		{
			foreach (BoostHeroDialogSacrificeElement element in _sacrificeElements)
			{
				element.transform.SetParent(null);
				GameObject.Destroy(element.gameObject);
			}
			_sacrificeElements.Clear();

			if (_receiptElements != null)
			{
				foreach (BoostHeroDialogSacrificeElement element in _receiptElements)
				{
					element.transform.SetParent(null);
					GameObject.Destroy(element.gameObject);
				}
				_receiptElements.Clear();
			}
		}

		/// <summary>
		/// An unselected, unlocked candidate stays interactable only if some unselected receipt
		/// slot accepts it. Selected candidates stay interactable, and locked ones are left
		/// untouched.
		/// </summary>
		public void UpdateItemsState(List<BoostHeroDialogSacrificeElement> receiptElements = null)
		{
			// A passed list replaces the stored one; carousel swaps pass none and reuse it, and
			// nothing happens until a list has been stored.
			if (receiptElements != null)
				_receiptElements = receiptElements;

			if (_receiptElements == null)
				return;

			foreach (var item in _sacrificeElements)
			{
				if (item.IsLocked)
					continue;
				if (!item.Data.Selected)
				{
					bool exists = false;
					foreach (var receiptItem in _receiptElements)
					{
						if (!receiptItem.Data.Selected)
						{
							if (CheckEntrySatisfaction(item.Data as SacrificeEntryHero, receiptItem.Data as SacrificeEntryHeroDef))
							{
								exists = true;
								break;
							}
						}
					}
					SetItemActive(item, exists);
				}
				else
				{
					SetItemActive(item, true);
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

		/// <summary>
		/// Same match rule as the filter in InitSacrificeElements, checked against a single receipt
		/// slot.
		/// </summary>
		private bool CheckEntrySatisfaction(SacrificeEntryHero sacrificeEntry, SacrificeEntryHeroDef reciptEntry)
		{
			Hero hero = _logic.Data.self.heroes[sacrificeEntry.HeroId];
			return hero.defId == reciptEntry.DefId && hero.fusionCounter >= reciptEntry.FusionCounter;
		}

		public override void SetEnv(string defId, IGuiManager guiManager, IDataCenter data, Evtedor.SharedLogic.ISharedLogic logic, HeroSelectionDialog heroSelectionDialog)
		{
			// Created before base.SetEnv runs, so the disabler already exists if base setup asks
			// for it.
			_heroDisabler = new BoostTabHeroDisabler(logic);
			base.SetEnv(defId, guiManager, data, logic, heroSelectionDialog);
		}

		public override HeroDisabler GetHeroDisabler()
		{
			return _heroDisabler;
		}

		/// <summary>
		/// Carousel factory callback; each element is recorded so that Clear and UpdateItemsState
		/// can reach it.
		/// </summary>
		public ICarouselItem<SacrificeEntry> Create(RectTransform parent)
		{
			BoostHeroDialogSacrificeElement element = _sacrificeHeroPrefab.InstantiateInParent<BoostHeroDialogSacrificeElement>(parent);
			element.SetEnvironment(_dataCenter, OnSelectionChanged);
			_sacrificeElements.Add(element);
			return element;
		}

		private void OnSelectionChanged(BoostHeroDialogSacrificeElement element)
		{
			// Locked or NPC-chain heroes only show an alert and are not forwarded to subscribers.
			if (element.IsLocked)
			{
				_guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("unlock_hero_for_sacrifice"));
			}
			else if (element.IsNpcChainUsed)
			{
				_guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("hero_used_in_npc_chain"));
			}
			else
			{
				if (SelectionChanged != null)
					SelectionChanged(element.Data);
			}
		}

		public override IComparer<Evtedor.Gui.Data.Heroes.ScreenHeroSelectData> GetHeroComparer()
		{
			// Heroes the disabler marks as disabled are flagged to the comparer; a null id never
			// counts as disabled.
			return new BoostHeroComparer((int? heroId) => heroId.HasValue && GetHeroDisabler().IsDisabled(heroId));
		}
	}
}
