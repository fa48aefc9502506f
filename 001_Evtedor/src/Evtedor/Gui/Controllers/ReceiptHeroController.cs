/*
 * Shows the recipe for creating a rare hero as a carousel of slots, one per rareReceipt entry of
 * the definition held in _defId. Heroes the player selects are matched to these slots.
 * _receiptSatisfactionList pairs each filled slot with the hero filling it. The availability
 * checks count only owned heroes that are not already in that list. UpdateItemsSelection keeps the
 * pairs and the slot selection in step, and UpdateItemsState then enables or desaturates every
 * slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes;
using Evtedor.Gui.Data.Heroes;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Utils.GuiEffect;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
  /// <summary>
  /// The controller is its own carousel factory, so slot elements are created through Create and
  /// tracked in _receiptElements.
  /// </summary>
  public class ReceiptHeroController : HeroBoostDialogContent, ICarouselFactory<SacrificeEntry>
  {
    [SerializeField]
    private GameObject _sacrificeHeroPrefab;
    [SerializeField]
    private CarouselHorizontalScroller _scrollRect;
    private HeroDisabler _heroDisabler;
    private Carousel<SacrificeEntry> _carousel;

    private readonly List<BoostHeroDialogSacrificeElement> _receiptElements = new List<BoostHeroDialogSacrificeElement>();
    private List<SacrificeEntry> _receiptData = new List<SacrificeEntry>();
    /// <summary>
    /// Each pair links a recipe slot (Key) to the selected hero filling it (Value).
    /// </summary>
    private List<Pair<SacrificeEntryHeroDef, SacrificeEntryHero>> _receiptSatisfactionList = new List<Pair<SacrificeEntryHeroDef, SacrificeEntryHero>>();

    public event Action<List<BoostHeroDialogSacrificeElement>> SelectionChanged;

    public override void InitContent(int HeroId)
    {
    }

    public void InitContent(string defId)
    {
      InitReceiptElements();
    }

    /// <summary>
    /// defReceiptIndex is the 1-based count of slots so far that need this defId. A slot is
    /// permanently unfillable when fewer free heroes match it than that count; a match needs the
    /// same defId and at least the slot's fusionCounter. For example, a recipe may ask for hero X
    /// twice while the player owns one matching X. The first slot gets index 1 against a count of 1
    /// and stays usable, while the second gets 2 against 1 and is marked sureDisabled.
    /// </summary>
    private bool CheckReceiptItemSureDisabled(int defReceiptIndex, string defId, int fusionCounter)
    {
      int freeMatchingHeroCount = _dataCenter.HeroesModel.Heroes.Where((KeyValuePair<int, Models.HeroModel> x) => !_receiptSatisfactionList.Exists((Pair<SacrificeEntryHeroDef, SacrificeEntryHero> y) => y.Value.HeroId == x.Key) && x.Value.Data.defId == defId && x.Value.Data.fusionCounter >= fusionCounter).Count();
      if (freeMatchingHeroCount < defReceiptIndex)
      {
        return true;
      }

      return false;
    }

    public void InitReceiptElements()
    {
      // Clear empties the satisfaction list first, so the sureDisabled checks below count every
      // owned hero as free.
      Clear();
      List<SacrificeEntry> receiptEntries = new List<SacrificeEntry>();
      lanvetor.evtedor.defData.HeroDef heroDef = _logic.Defs.heroes[_defId];
      // Running counter per defId that gives each slot its index among the slots sharing that
      // defId.
      Dictionary<string, int> slotCountByDefId = new Dictionary<string, int>();
      foreach (lanvetor.evtedor.defData.HeroDef_rareReceipt_element item in heroDef.rareReceipt)
      {
        if (slotCountByDefId.ContainsKey(item.defId))
        {
          slotCountByDefId[item.defId]++;
        }
        else
        {
          slotCountByDefId.Add(item.defId, 1);
        }

        receiptEntries.Add(new SacrificeEntryHeroDef
        {
          ButtonId = "hero-" + receiptEntries.Count,
          DefId = item.defId,
          FusionCounter = item.fusionCounter,
          AcceptorId = -1,
          sureDisabled = CheckReceiptItemSureDisabled(slotCountByDefId[item.defId], item.defId, item.fusionCounter)
        });
      }

      _receiptData = receiptEntries;
      _carousel = new Carousel<SacrificeEntry>(_scrollRect, this);
      _carousel.ResetScroller();
      // Removing the handler before adding it keeps UpdateItemsState subscribed only once.
      _carousel.swapUpdate -= UpdateItemsState;
      _carousel.swapUpdate += UpdateItemsState;
      _carousel.Init(_receiptData);
      UpdateItemsState();
      HideNotAvailable();
    }

    public void Clear()
    {
      foreach (BoostHeroDialogSacrificeElement sacrificeElement in _receiptElements)
      {
        // Detaching first takes the element out of the layout at once, because Destroy only takes
        // effect at the end of the frame.
        sacrificeElement.transform.SetParent(null);
        UnityEngine.Object.Destroy(sacrificeElement.gameObject);
      }

      _receiptElements.Clear();
      _receiptData.Clear();
      _receiptSatisfactionList.Clear();
    }

    /// <summary>
    /// Selecting a hero pairs it with the first unselected slot it satisfies and selects that slot;
    /// if no slot fits, nothing is recorded. Deselecting looks up the hero's existing pair,
    /// deselects the slot it points to and drops the pair.
    /// </summary>
    public void UpdateItemsSelection(SacrificeEntryHero entry)
    {
      if (entry.Selected)
      {
        foreach (BoostHeroDialogSacrificeElement sacrificeElement in _receiptElements)
        {
          if (!sacrificeElement.Data.Selected && CheckEntrySatisfaction(entry, sacrificeElement.Data as SacrificeEntryHeroDef))
          {
            sacrificeElement.OnSelectClick();
            _receiptSatisfactionList.Add(new Pair<SacrificeEntryHeroDef, SacrificeEntryHero>(sacrificeElement.Data as SacrificeEntryHeroDef, entry));
            break;
          }
        }
      }
      else
      {
        Pair<SacrificeEntryHeroDef, SacrificeEntryHero> pair = _receiptSatisfactionList.First((Pair<SacrificeEntryHeroDef, SacrificeEntryHero> x) => x.Value.HeroId == entry.HeroId);
        foreach (BoostHeroDialogSacrificeElement sacrificeElement in _receiptElements)
        {
          // Slots are compared by reference, so the exact slot recorded at selection time is the
          // one released.
          if (sacrificeElement.Data.Selected && (sacrificeElement.Data as SacrificeEntryHeroDef) == pair.Key)
          {
            sacrificeElement.OnSelectClick();
            _receiptSatisfactionList.Remove(pair);
            break;
          }
        }
      }

      UpdateItemsState();
    }

    public void UpdateItemsState()
    {
      foreach (BoostHeroDialogSacrificeElement sacrificeElement in _receiptElements)
      {
        // A slot is active only when it is not permanently unfillable and a free matching hero
        // still exists for it.
        SetItemActive(sacrificeElement, !(sacrificeElement.Data as SacrificeEntryHeroDef).sureDisabled && !checkElementDisabled(sacrificeElement.Data));
      }
    }
    
    /// <summary>
    /// Selected slots are never disabled. An unselected slot is disabled when no unpaired owned
    /// hero has its defId and at least its fusionCounter.
    /// </summary>
    private bool checkElementDisabled(SacrificeEntry data)
    {
      bool isDisabled = false;
      if (!data.Selected)
      {
        SacrificeEntryHeroDef dataReceipt = data as SacrificeEntryHeroDef;
        isDisabled = _dataCenter.HeroesModel.Heroes.Where((KeyValuePair<int, Models.HeroModel> x) => !_receiptSatisfactionList.Exists((Pair<SacrificeEntryHeroDef, SacrificeEntryHero> y) => y.Value.HeroId == x.Key) && x.Value.Data.defId == dataReceipt.DefId && x.Value.Data.fusionCounter >= dataReceipt.FusionCounter).Count() == 0;
      }

      return isDisabled;
    }

    private void SetItemActive(BoostHeroDialogSacrificeElement elm, bool active)
    {
      // When active is true the button becomes non-interactable and the desaturation is reset; when
      // false it stays interactable but is desaturated.
      elm.GetComponent<UnityEngine.UI.Button>().interactable = !active;
      if (active)
      {
        GuiEffect.Reset(elm.gameObject, this);
      }
      else
      {
        GuiEffect.Desaturate(elm.gameObject, this);
      }
    }

    private bool CheckEntrySatisfaction(SacrificeEntryHero sacrificeEntry, SacrificeEntryHeroDef reciptEntry)
    {
      lanvetor.evtedor.gameData.Hero hero = _logic.Data.self.heroes[sacrificeEntry.HeroId];
      return hero.defId == reciptEntry.DefId && hero.fusionCounter >= reciptEntry.FusionCounter;
    }

    public override void SetEnv(string defId, IGuiManager guiManager, IDataCenter data, ISharedLogic logic, HeroSelectionDialog heroSelectionDialog)
    {
      _heroDisabler = new BoostTabHeroDisabler(logic);
      base.SetEnv(defId, guiManager, data, logic, heroSelectionDialog);
    }

    public override HeroDisabler GetHeroDisabler()
    {
      return _heroDisabler;
    }

    public ICarouselItem<SacrificeEntry> Create(RectTransform parent)
    {
      BoostHeroDialogSacrificeElement elm = _sacrificeHeroPrefab.InstantiateInParent<BoostHeroDialogSacrificeElement>(parent);
      // Each element reports selection changes through OnSelectionChanged.
      elm.SetEnvironment(_dataCenter, OnSelectionChanged);
      _receiptElements.Add(elm);
      return elm;
    }

    /// <summary>
    /// Subscribers always receive the full slot list, not only the element that changed.
    /// </summary>
    private void OnSelectionChanged(BoostHeroDialogSacrificeElement element)
    {
      if (SelectionChanged != null)
      {
        SelectionChanged(_receiptElements);
      }
    }

    /// <summary>
    /// Clicking a slot that cannot be filled opens a preview of the required hero. The selection
    /// dialog is expected to be a CreateRareHeroDialog.
    /// </summary>
    public void OnItemClicked(BoostHeroDialogSacrificeElement element)
    {
      if ((element.Data as SacrificeEntryHeroDef).sureDisabled || checkElementDisabled(element.Data))
      {
        SacrificeEntryHeroDef reciptEntry = element.Data as SacrificeEntryHeroDef;
        (_heroSelectionDialog as CreateRareHeroDialog).ShowReceiptHeroPreview(reciptEntry.DefId);
      }
    }
    public override IComparer<ScreenHeroSelectData> GetHeroComparer()
    {
      // The predicate is true only for a hero id that is present and marked disabled by the
      // boost-tab disabler.
      return new Heroes.Select.BoostHeroComparer((int? heroId) => heroId.HasValue && GetHeroDisabler().IsDisabled(heroId));
    }
  }
}
