/*
 * Lists the squads of the NPC chain slot opened last, in key order, one element each, and routes
 * their change buttons elsewhere. Both routes close this dialog first. The unit route hands the
 * squad id and callback to UnitSelectDialog. The hero route opens hero selection and, in the
 * callback of the command that sets the hero, reopens this dialog and then runs the callback.
 * Elements belong to this dialog: they are disposed and destroyed on every Init and on dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Gui.Controllers.Heroes.Select;
using Evtedor.Gui.Data.Heroes;
using Evtedor.Models;
using Evtedor.NpcChain;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The squads of the NPC chain last opened, each with its hero and units: a hero is chosen in
    /// the hero select screen, units in the unit select dialog. onSelect runs once a choice is
    /// saved; the dialog then opens again.
    /// </summary>
    [Resource("Gui/NpcChain/NpcChainUnitsDialog")]
    public class NpcChainUnitsDialog : GuiController
    {
        [SerializeField]
        private NpcChainsUnitsDialogSquadElement _squadPrefab;
        [SerializeField]
        private RectTransform _squadsContainer;

        private readonly List<NpcChainsUnitsDialogSquadElement> _elements = new List<NpcChainsUnitsDialogSquadElement>();
        private Action _onSelect;

        private string EventId
        {
            get { return _dataCenter.NpcChainsModel.LastOpenedNpcChainEventId; }
        }

        public void Init(Action onSelect = null)
        {
            _onSelect = onSelect;
            DestroyItems();
            var squads = _dataCenter.NpcChainsModel.GetLastOpenedNpcChainSlotSquadModel().Squads;
            // Ordering by key keeps each squad in the same place on every open. The running count
            // passed to Init is the element's position in the list.
            foreach (var squad in squads.OrderBy(s => s.Key))
            {
                var element = _squadPrefab.InstantiateInParent<NpcChainsUnitsDialogSquadElement>(_squadsContainer, false);
                element.SetEnvironment(_logic, _dataCenter);
                element.Init(_elements.Count, squad.Key, squad.Value);
                element.HeroChangeClicked += OnHeroChangeClicked;
                element.UnitChangeClicked += OnUnitChangeClicked;
                _elements.Add(element);
            }
            // Runs after all elements exist, so the tutorial checker gets the full list.
            NpcChainUnitsTutorialChecker.Init(_logic, _elements);
        }

        private void OnUnitChangeClicked(UnitsDialogSquadElementBase element)
        {
            var squadId = element.SquadId;
            Close();
            _guiManager.ShowDialog<UnitSelectDialog>(true).InitNpcChain(squadId, _onSelect);
        }

        private void OnHeroChangeClicked(UnitsDialogSquadElementBase element)
        {
            // Values the callback needs are copied to locals before Close, so the callback
            // captures them instead of this dialog's fields.
            var squadId = element.SquadId;
            var eventId = EventId;
            var onSelect = _onSelect;
            var guiManager = _guiManager;
            var logic = _logic;
            Close();
            var dialog = guiManager.ShowScreen<ScreenHeroSelect>();
            // Select mode with chests, hero adding and boost consumables hidden, and the heroes
            // model's chain disabler passed along.
            dialog.Init(new HeroActionData
                {
                    Type = HeroActionType.Select,
                    ShowChests = false,
                    ShowAddHero = false,
                    ShowHeroBoostConsumables = false
                },
                false, true, null, false, _dataCenter.HeroesModel.LockedInChainHeroDisabler);
            // Closing the hero screen and reopening the squad list happen only in the command's
            // callback. onSelect runs after the reopened dialog's Init.
            dialog.HeroSelect += heroId => logic.Commands.SetNpcChainHero(eventId, squadId, heroId, () =>
            {
                dialog.Close();
                guiManager.TryGetOrCreate<NpcChainUnitsDialog>(Elravan.Gui.DisplayMode.DialogAddFront).Init(onSelect);
                if (onSelect != null)
                    onSelect();
            });
        }

        /// <summary>
        /// Each element is disposed and then destroyed, and the list is cleared, so the next Init
        /// starts from an empty container.
        /// </summary>
        private void DestroyItems()
        {
            foreach (var element in _elements)
            {
                element.Dispose();
                Destroy(element.gameObject);
            }
            _elements.Clear();
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            DestroyItems();
        }
    }
}
