/*
 * Abstract base for the content parts of hero boost dialogs, also used by the rare hero dialog's
 * receipt controllers. SetEnv stores the services and either a concrete hero id or a def id, with
 * _heroId set to -1 in the def case. Subclasses supply the hero comparer, InitContent and a
 * HeroDisabler; the base turns that disabler into card reasons and raises NeedUpdate. Static
 * helpers shared between dialogs check war-locked sacrifices and split selected sacrifice entries,
 * and the remaining methods toggle the not-available panel and send an expertise statistic event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Heroes;
using Evtedor.Gui.Data;
using Evtedor.Gui.Data.Heroes;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Utils;
using evtedor.client;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;
using lanvetor.evtedor.client.queries;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;
using Evtedor.Services.ViewServices;

namespace Evtedor.Gui.Controllers
{
    public abstract class HeroBoostDialogContent : MonoBehaviour
    {
        #region Private Fields

        protected IGuiManager _guiManager;
        protected IDataCenter _dataCenter;
        protected ISharedLogic _logic;
        /// <summary>
        /// -1 means no concrete hero, which is what the def overload of SetEnv stores;
        /// IsHeroDefined tests for it.
        /// </summary>
        protected int _heroId;
        protected string _defId;
        protected HeroSelectionDialog _heroSelectionDialog;
        /// <summary>
        /// Set by UnsubscribeAll even when there were no handlers to remove.
        /// </summary>
        protected bool      _destroyed;
        #endregion

        #region Inspector Fields

        [SerializeField]
        protected Transform _sacrificeContainer;

        [SerializeField]
        protected GameObject _notAvailableContainer;

        [SerializeField]
        protected Text _notAvailableLabel;

        #endregion

        #region Public Events

        /// <summary>
        /// Raised through UpdateContent, which skips the call when nobody is subscribed.
        /// </summary>
        public event Action NeedUpdate;

        #endregion

        #region Public Properties

        protected bool IsHeroDefined { get { return _heroId != -1; } }

        #endregion

        #region Public Methods

        public virtual void SetEnv(int heroId, IGuiManager guiManager, IDataCenter data, ISharedLogic logic, HeroSelectionDialog heroSelectionDialog)
        {
            _heroId = heroId;
            _guiManager = guiManager;
            _dataCenter = data;
            _logic = logic;
            _heroSelectionDialog = heroSelectionDialog;

        }
        /// <summary>
        /// Def-based setup: clears the hero id to -1 so IsHeroDefined becomes false.
        /// </summary>
        public virtual void SetEnv(string defId, IGuiManager guiManager, IDataCenter data, ISharedLogic logic, HeroSelectionDialog heroSelectionDialog)
        {
            _heroId = -1;
            _defId = defId;
            _guiManager = guiManager;
            _dataCenter = data;
            _logic = logic;
            _heroSelectionDialog = heroSelectionDialog;

        }

        public abstract IComparer<ScreenHeroSelectData> GetHeroComparer();

        public abstract void InitContent(int HeroId);

        protected void UpdateContent()
        {
            if (NeedUpdate != null)
                NeedUpdate();
        }

        /// <summary>
        /// Removes every handler in the invocation list one by one, leaving NeedUpdate null.
        /// </summary>
        public virtual void UnsubscribeAll()
        {
            _destroyed = true;
            if (NeedUpdate == null)
                return;
            Delegate[] handlers = NeedUpdate.GetInvocationList();
            foreach (Delegate handler in handlers)
            {
                NeedUpdate -= (Action)handler;
            }
        }

        
        public abstract HeroDisabler GetHeroDisabler();

        /// <summary>
        /// Returns null when the hero is selectable, otherwise the disabler's card reason for that
        /// hero id.
        /// </summary>
        public virtual string HeroSelectDisabler(HeroData entry)
        {
            HeroDisabler heroDisabler = GetHeroDisabler();
            if (heroDisabler.IsDisabled(entry.HeroId))
            {
                return heroDisabler.HeroCardReasonLocaleKey(entry.HeroId);
            }
            return null;
        }

        #region Shared Dialog Logic

        /// <summary>
        /// Returns true at the first selected hero that is a carrier while the player's map
        /// restriction forbids removing carriers, after showing a dialog with that hero's name and
        /// the war time left; an empty selection returns false.
        /// </summary>
        public static bool HasWarHeroesInSelectedSacrifices(IDataCenter _dataCenter, IGuiManager _guiManager, int[] selection)
        {
            foreach (int heroId in selection)
            {
                var heroAction = _dataCenter.HeroesModel.GetHeroAction(heroId);
                if (heroAction != null && heroAction.Type == HeroActionType.Carrier 
                    && !_dataCenter.ClanManager.GetSelfMapRestriction().CanRemoveCarrierHeroes(true))
                {
                    // war target
                    var heroModel = _dataCenter.HeroesModel.GetHero(heroId);
                    _guiManager.ShowDialog<SimpleDialog>(true)
                        .InitOkDialogWithArgs(
                        "hero_locked_during_war_title", 
                        "concrete_hero_locked_during_war", 
                        "close_button", 
                        Locale.TryGet(heroModel.Def.name),
                        Converter.MsToFormatedString(_dataCenter.ClanManager.GetWarEndTimeLeft()));                        
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Skips unselected entries, counts consumables per id and lists hero ids in input order.
        /// Example: two selected entries with consumable id "x" and one selected hero 7 give {x: 2}
        /// and [7].
        /// </summary>
        public static Elravan.Common.Pair<Dictionary<string, int>, int[]> GetSelectedSacrifices(List<SacrificeEntry> sacrificeData)
        {
            Dictionary<string, int> sacrificeConsumables = new Dictionary<string, int>();
            List<int> sacrificeHeroes = new List<int>();

            foreach (SacrificeEntry entry in sacrificeData)
            {
                if (!entry.Selected)
                {
                    continue;
                }
                if (entry is SacrificeEntryConsmable)
                {
                    var tEntry = entry as SacrificeEntryConsmable;
                    int count = 0;
                    // For an id not yet in the dictionary TryGetValue leaves count at 0, so the
                    // first entry stores 1.
                    sacrificeConsumables.TryGetValue(tEntry.ConsumableId, out count);
                    sacrificeConsumables[tEntry.ConsumableId] = count + 1;
                }
                if (entry is SacrificeEntryHero)
                {
                    var tEntry = entry as SacrificeEntryHero;
                    sacrificeHeroes.Add(tEntry.HeroId);
                }
               
            }

            return new Elravan.Common.Pair<Dictionary<string, int>, int[]>() { Key = sacrificeConsumables, Value= sacrificeHeroes.ToArray()};
        }

        /// <summary>
        /// Hides the sacrifice list and shows the panel with the localized label; HideNotAvailable
        /// reverses both.
        /// </summary>
        public virtual void ShowNotAvailable(string label)
        {
            _sacrificeContainer.gameObject.SetActive(false);
            _notAvailableContainer.SetActive(true);
            _notAvailableLabel.text = Locale.TryGet(label);
        }

        public virtual void HideNotAvailable()
        {
            _sacrificeContainer.gameObject.SetActive(true);
            _notAvailableContainer.SetActive(false);
        }

        #region Client Events

        /// <summary>
        /// The stored expertise level is shifted by one, with null read as -1, so null becomes 0
        /// and 2 becomes 3; an event is sent only when this value is greater than
        /// prevExpertiseLevel, for the hero in _heroId.
        /// </summary>
        protected void CheckSendExpertiseEvent(int prevExpertiseLevel)
        {
            
            Hero newHero = _logic.Data.self.heroes[_heroId];
            int newExpertiseLevel = newHero.expertiseLevel.GetValueOrDefault(-1) + 1;
            if (newExpertiseLevel > prevExpertiseLevel)
            {
                // send event
                HeroUpgradeEvent expertiseEvent = StatisticSystem.CreateEvent<HeroUpgradeEvent>();
                expertiseEvent.ReasonType = "Expertise";
                expertiseEvent.ReasonSubType = prevExpertiseLevel.ToString();
                expertiseEvent.ExpertiseLevel = newExpertiseLevel;
                expertiseEvent.SetData(newHero);
                StatisticSystem.SendEvent(expertiseEvent);
            }           
        }
        #endregion
        #endregion

        #endregion

        #region Protected Methods
        #endregion
    }
}
