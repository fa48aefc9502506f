using System;
using System.Linq;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    /// <summary>
    /// The squads of the NPC chain last opened, as shown on the chain screen and the cell
    /// preview: a button per squad (its hero and units) or an add button for an empty one, each
    /// opening the units dialog; and the change and refill actions.
    /// </summary>
    public static class NpcChainSquadsHelper
    {
        public static bool HasUnitsInChain(IDataCenter dataCenter)
        {
            return dataCenter.NpcChainsModel.GetLastOpenedNpcChainSlotSquadModel().Squads.Values.Any(squad => !squad.IsEmpty());
        }

        /// <summary>
        /// Rebuilds the buttons in the container (its inactive children, such as prefabs, stay);
        /// onSelect runs once the units dialog saved a choice.
        /// </summary>
        public static void UpdateSquads(IDataCenter dataCenter, ISharedLogic logic, IGuiManager guiManager,
            Transform container, Button addButtonPrefab, Button squadButtonPrefab, Action onSelect = null)
        {
            container.RemoveAllChildren(child => child.activeSelf);
            var eventId = dataCenter.NpcChainsModel.LastOpenedNpcChainEventId;
            var squads = dataCenter.NpcChainsModel.GetLastOpenedNpcChainSlotSquadModel().Squads;
            foreach (var squad in squads.OrderBy(s => s.Key))
            {
                var empty = squad.Value.IsEmpty();
                var button = (empty ? addButtonPrefab : squadButtonPrefab).gameObject.InstantiateInParent<Button>(container, false);
                button.gameObject.SetActive(true);
                var element = button.GetComponent<PreviewSquadElement>();
                if (!empty && element != null)
                {
                    var heroId = squad.Value.heroId;
                    var heroIcon = heroId.HasValue ? dataCenter.HeroesModel.Heroes[heroId.Value].Def.smallIcon : null;
                    var unitIcon = squad.Value.defId != null ? new UnitDefInfoProvider(squad.Value.defId, 0, logic).SmallIcon : null;
                    var heroHealth = heroId.HasValue ? dataCenter.NpcChainsModel.GetHeroHealthPercent(eventId, heroId.Value.ToString()) : -1f;
                    element.Init(heroIcon, unitIcon, squad.Value.count, false, heroHealth);
                }
                button.onClick.AddListener(() => ShowUnitsDialog(guiManager, onSelect));
            }
        }

        public static void OnChangeClicked(IDataCenter dataCenter, ISharedLogic logic, IGuiManager guiManager, Action onChange)
        {
            if (onChange != null)
                onChange();
        }

        /// <summary>
        /// Refills the squads of the chain from the player's own units.
        /// </summary>
        public static void OnRefillClicked(IDataCenter dataCenter, ISharedLogic logic, IGuiManager guiManager)
        {
            logic.Commands.RecoverNpcChainsSquads(dataCenter.NpcChainsModel.LastOpenedNpcChainEventId, false);
        }

        private static void ShowUnitsDialog(IGuiManager guiManager, Action onSelect)
        {
            guiManager.ShowDialog<NpcChainUnitsDialog>(true).Init(onSelect);
        }
    }
}
