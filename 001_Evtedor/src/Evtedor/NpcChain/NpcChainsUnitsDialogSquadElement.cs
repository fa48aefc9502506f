using Elravan.Locale;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using UnityEngine.UI;

namespace Evtedor.NpcChain
{
    /// <summary>
    /// One squad of an NPC chain in the units dialog: its hero and units, or the buttons to add
    /// them.
    /// </summary>
    public class NpcChainsUnitsDialogSquadElement : UnitsDialogSquadElementBase
    {
        public void Init(int index, int squadId, SquadModel squad)
        {
            Init(index, squadId);
            if (squad != null && !squad.IsEmpty())
                InitSquad(squad.Squad);
            // Squads are numbered from 1 for display.
            _title.text = Locale.TryGet("squad") + " " + (Index + 1);
        }

        public Button GetHeroButton()
        {
            return _addHeroButton.GetComponent<Button>();
        }

        public Button GetUnitsButton()
        {
            return _addUnitButton.GetComponent<Button>();
        }
    }
}
