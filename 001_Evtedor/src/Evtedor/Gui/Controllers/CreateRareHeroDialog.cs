/*
 * Runs the dialog for creating a rare hero of one def by sacrificing heroes that satisfy that
 * def's receipt. Init sets the def and the sacrifice sorter, fills the receipt and sacrifice
 * controllers, then builds the sorted list of eligible rare defs that the next and previous
 * buttons step through. The two controllers are linked through their SelectionChanged events: a
 * sacrifice change updates receipt selection and the stat increase preview, and a receipt change
 * updates sacrifice item state and the create button. Creating checks war-locked heroes, asks to
 * confirm the cost, sends the command and, once it completes, sends spend events, closes and shows
 * the new hero.
 */
namespace Evtedor.Gui.Controllers
{
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Gui.Controllers.Heroes;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.MapLayouts;
using Evtedor.Gui.Data;
using Evtedor.Gui.Data.Heroes;
using Elravan.Locale;
using Evtedor.Services.ViewServices;
using evtedor.client;
using lanvetor.evtedor.client.queries;
using Evtedor.Services.ModelServices;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Utils;
using UnityEngine.EventSystems;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;

[Resource("Gui/Heroes/CreateRareHeroDialog")]
public class CreateRareHeroDialog : HeroSelectionDialog
{
    #region Private Fields

    //Sorted arrays for next/prev stuff
    private List<string> _sortedDefs;
    /// <summary>
    /// Index into _sortedDefs, sized to its count and moved by NextHeroClicked and PrevHeroClicked.
    /// </summary>
    private CycleCounter _currentDefIdKeeper;

    /// <summary>
    /// Chosen in Init: a def-specific comparer when a def id is passed, a general one otherwise;
    /// handed out through GetVictimHeroSorter.
    /// </summary>
    private MetaComparer<int> _sacrifaceHeroesSorter;
    /// <summary>
    /// Written only by UpdateCreateButton; OnCreateButtonClicked reads it to choose between
    /// creating and showing an alert.
    /// </summary>
    private bool _canCreate;

    #endregion

    #region Inspector Fields

    [SerializeField] private
    ReceiptHeroSacrificeController _receiptSacrificeController;

    [SerializeField] private
    ReceiptHeroController _receiptController;

    [SerializeField] private
    GameObject _createButton;

    [SerializeField] private
    Text _createCostText;

    [SerializeField]
    GameObject _createDisabledButton;

    [SerializeField]
    Text _createCostDisabledText;

    #endregion

    #region Public Methods

    /// <summary>
    /// SetDef runs before the controllers are filled because they read DefId; prev/next buttons are
    /// updated last because they depend on the sorted list.
    /// </summary>
    public void Init(string defId = "", int[] preselectedHeroes = null)
    {
        _titleText.text = Locale.TryGet("rare_hero_creation").ToUpperInvariant();
        if (!String.IsNullOrEmpty(defId))
        {
            SetDef(defId);
            _sacrifaceHeroesSorter = new SacrificeHeroItemsForRareComparer(_dataCenter, defId);
            // Marks the def as viewed in PlayerPrefs under DefId + "_rare_viewed"; the key is
            // written once and never cleared here.
            if (!PlayerPrefs.HasKey(DefId + "_rare_viewed"))
            {
                PlayerPrefs.SetInt(DefId + "_rare_viewed", 1);
            }
        }
        else
        {
            _sacrifaceHeroesSorter = new SacrificeHeroItemsComparer(_dataCenter);
        }
        UpdateContent(preselectedHeroes);
        UpdateSortedHeroesList();
        // The shown cost is the value of the first entry in rareHeroCost, and the same text goes
        // on both the enabled and disabled buttons.
        int rareHeroCost = _logic.Defs.rareHeroesSettings.rareHeroCost.First().Value;
        _createCostText.text = _createCostDisabledText.text 
            = rareHeroCost.ToString();
        UpdatePrevNextButtons();
    }


    public MetaComparer<int> GetVictimHeroSorter()
    {
        return _sacrifaceHeroesSorter;
    }

    /// <summary>
    /// With preselected heroes the receipt is filled before the sacrifice list, otherwise after it;
    /// either way the create button starts disabled until the receipt reports a full selection.
    /// </summary>
    public void UpdateContent(int[] preselectedHeroes = null)
    {
        if (preselectedHeroes != null)
        {
            UpdateReceipt();
            UpdateSacrifice(preselectedHeroes);
        }
        else
        {
            UpdateSacrifice();
            UpdateReceipt();
        }
        UpdateCreateButton(false);
    }

    void UpdateReceipt()
    {
        _receiptController.SetEnv(DefId, _guiManager, _dataCenter, _logic, this);
        _receiptController.InitContent(DefId);
        _receiptController.UpdateItemsState();
        // Removing before adding keeps exactly one handler when this runs again after a def
        // switch.
        _receiptController.SelectionChanged -= ReceiptSelectionChanged;
        _receiptController.SelectionChanged += ReceiptSelectionChanged;
    }

    void UpdateSacrifice(int[] preselectedHeroes = null)
    {
        _receiptSacrificeController.SetEnv(DefId, _guiManager, _dataCenter, _logic, this);
        _receiptSacrificeController.SelectionChanged -= SacrificeSelectionChanged;
        _receiptSacrificeController.SelectionChanged += SacrificeSelectionChanged;
        // Subscribing first means any SelectionChanged raised while InitContent applies the
        // preselected heroes reaches the handler.
        _receiptSacrificeController.InitContent(DefId, preselectedHeroes);
    }

    private void SacrificeSelectionChanged(SacrificeEntry entry)
    {
        // Non-hero entries become null through the as cast.
        _receiptController.UpdateItemsSelection(entry as SacrificeEntryHero);
        UpdateRareStatsIncrease();
    }

    /// <summary>
    /// With no selection the card shows a zero increase. Otherwise the donors' combined boost data
    /// gives a level, fusion counter and expertise points; the points are turned into an expertise
    /// level, the stats for DefId are computed from all three, and the card gets health plus DPS
    /// derived from the def and damage.
    /// </summary>
    void UpdateRareStatsIncrease()
    {
        int[] sacrificies = _receiptSacrificeController.GetSelectedSacrifices();
        if (sacrificies.Count() > 0)
        {
            var donorsRareBoostData = _logic.Queries.Heroes.CalculateDonorsRareBoostData(sacrificies);
            ReturnType_calculateHeroStats bustedStats =  _logic.Queries.CalculateHeroStats(DefId, donorsRareBoostData.level.Value,
                donorsRareBoostData.fusionCounter.Value, _logic.Queries.Heroes.GetExpertiseLevel(donorsRareBoostData.expertisePoints.Value));
            HeroDef heroDef = _logic.Defs.heroes[DefId];
            _heroCard.SetIncrease(bustedStats.health, DefTools.CalculateDPS(heroDef, bustedStats.damage));
        }
        else
            _heroCard.SetIncrease(0, 0);
    }

    void ReceiptSelectionChanged(List<BoostHeroDialogSacrificeElement> receiptElements)
    {
        _receiptSacrificeController.UpdateItemsState(receiptElements);
        // Creation is allowed only when every receipt element is selected; an empty receipt list
        // gives 0 == 0 and so allows it.
        UpdateCreateButton(receiptElements
            .Count(x => x.Data.Selected == true) == receiptElements.Count);
    }

    void UpdateCreateButton(bool canCreate)
    {
        _canCreate = canCreate;
        _createButton.gameObject.SetActive(canCreate);
        _createDisabledButton.gameObject.SetActive(!canCreate);
    }

    /// <summary>
    /// Order matters: war check, confirmation of cost, blocking overlay, command, then events,
    /// close and new hero display inside the completion callback.
    /// </summary>
    public void OnCreateButtonClicked()
    {
        if (_canCreate)
        {
            if (HeroBoostDialogContent.HasWarHeroesInSelectedSacrifices(_dataCenter, _guiManager, _receiptSacrificeController.GetSelectedSacrifices()))
            {
                return;
            }
            var costDictionary = _logic.Defs.rareHeroesSettings.rareHeroCost;

            int[] selectedSacrifices = _receiptSacrificeController.GetSelectedSacrifices();
            // Events are built before the command runs, so they record each sacrificed hero's def,
            // level and rank as they are at click time.
            List<HeroSpentEvent> events = GetHeroSpendEvents(selectedSacrifices, DefId);
            HeroAbilities.HeroAbilitiesHelper.CheckCost(_logic, _guiManager,
                "create_rare_hero_conformation_title", "create_rare_hero_conformation_desc",
                costDictionary,
                () => {
                    BlockingOverlay.ShowConnecting(_guiManager);
                    _logic.Commands.BornRareHero(DefId, selectedSacrifices, 
                        ()=> { 
                            foreach (HeroSpentEvent heroEvent in events)
                            {
                                StatisticSystem.SendEvent(heroEvent);
                            }
                            BlockingOverlay.Hide(_guiManager);
                            Close();
                            var addManager = new Evtedor.Fx.Chest.AddRareHeroManager(_logic, _guiManager, _dataCenter);
                            // The player's lastHeroId is read only inside the completion callback,
                            // after the command has run.
                            addManager.Init(_logic.Data.self.lastHeroId.Value);  
                        });
                });
        }
        else
        {
            _guiManager.ShowAlert(Locale.TryGet("receipt_not_satisfied"));
        }
    }

    /// <summary>
    /// One event per sacrificed hero; HeroLevel is the stored level plus one, so a stored 4 is sent
    /// as 5, and HeroRank is the fusion counter.
    /// </summary>
    private List<HeroSpentEvent> GetHeroSpendEvents(int[] sacrifices, string rareHeroDef)
    {
        List<HeroSpentEvent> spendEvents = new List<HeroSpentEvent>(); 
        foreach (var sacrificeId in sacrifices)
        {
            Hero sacrifice = _logic.Data.self.heroes[sacrificeId];
            HeroSpentEvent newEvent = StatisticSystem.CreateEvent<HeroSpentEvent>();
            newEvent.ReasonType = "RareHero";
            newEvent.ReasonSubType = rareHeroDef;
            newEvent.HeroId = sacrifice.defId;
            newEvent.HeroLevel = sacrifice.level + 1;
            newEvent.HeroRank = sacrifice.fusionCounter;
            spendEvents.Add(newEvent);
        }
        return spendEvents;
    }

    /// <summary>
    /// Empty override: this dialog does nothing when asked to lock scrolling.
    /// </summary>
    public override void LockScroll(bool value)
    {
    }

    #endregion

    #region Protected Methods

    //We not change hero in this dialog
    public override void OnChangeHeroClicked()
    {       
       // Both card events are unsubscribed before closing; then the rare def selection screen is
       // opened instead of a hero picker.
       _heroCard.AddHeroClicked        -= OnChangeHeroClicked;
       _heroCard.ChangeHeroClicked     -= OnChangeHeroClicked;

       Close();
       _guiManager.ShowRareHeroDefSelectionScreen(_dataCenter);
    }

    /// <summary>
    /// Rebuilds only while the next button is active in the hierarchy, otherwise the earlier list
    /// stays. Keeps defs that the rare disabler allows and CheckRareHero accepts, sorts them when
    /// there are at least two, and points the counter at the current def; IndexOf gives -1 if DefId
    /// is not in the list.
    /// </summary>
    void UpdateSortedHeroesList()
    {
        if (!_nextButton.gameObject.activeInHierarchy)
            return;

        if (_sortedDefs != null)
        {
            _sortedDefs.Clear();
            _sortedDefs = null;
        }
        RareHeroDisabler rareHeroDisabler = new RareHeroDisabler(_dataCenter);
        _sortedDefs = new List<string>(from hero in _dataCenter.Defs.heroes where !rareHeroDisabler.IsDisabled(hero.Key) && _dataCenter.HeroesModel.CheckRareHero(hero.Key, true) select hero.Key);        
        _currentDefIdKeeper = new CycleCounter(_sortedDefs.Count, 0);
        if (_sortedDefs.Count > 1)
            _sortedDefs.Sort(new RareHeroDefsComparer(_dataCenter));
        if (!String.IsNullOrEmpty(DefId))
            _currentDefIdKeeper.Set(_sortedDefs.IndexOf(DefId));
    }

    void UpdatePrevNextButtons()
    {
        // With zero or one eligible def there is nothing to cycle to, so both buttons are hidden.
        bool hidePrevNext = _sortedDefs.Count <= 1;

        _nextButton.gameObject.SetActive(!hidePrevNext);
        _prevButton.gameObject.SetActive(!hidePrevNext);
    }

    /// <summary>
    /// When the preview closes the dialog is reopened with the same def and the currently selected
    /// sacrifices, so the player's selection is restored.
    /// </summary>
    public void ShowReceiptHeroPreview(string previewDefId)
    {
        //Show Preview
        ScreenHeroPresentation presentationScreen = _guiManager
                                                        .ShowScreen<ScreenHeroPresentation>(true);
        presentationScreen.Init(previewDefId);
        presentationScreen.CloseCallback += () => 
        {
            _guiManager
                .ShowDialog<CreateRareHeroDialog>(true)
                .Init(DefId, _receiptSacrificeController.GetSelectedSacrifices());
        };     
    }

    protected override void OnHeroInfoClicked()
    {
        ShowReceiptHeroPreview(DefId);
    }

    #endregion

    #region Sakes

    /// <summary>
    /// Loads the def at the counter's next index and refills both lists without preselected heroes,
    /// which drops the current selection.
    /// </summary>
    public override void NextHeroClicked()
    {
        SetDef(_sortedDefs[_currentDefIdKeeper.Next()]);
        UpdateContent();
    }

    public override void PrevHeroClicked()
    {
        // Same as NextHeroClicked but moves the counter backwards.
        SetDef(_sortedDefs[_currentDefIdKeeper.Prev()]);        
        UpdateContent();
    }
    #endregion
}


}
