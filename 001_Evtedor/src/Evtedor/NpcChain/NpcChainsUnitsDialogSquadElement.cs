using Evtedor.Gui.Controllers;
using UnityEngine.UI;

namespace Evtedor.NpcChain
{
    /// <summary>
    /// Squad row of the NPC chain units dialog; the tutorial highlights its add-hero and add-units
    /// buttons.
    /// </summary>
    public class NpcChainsUnitsDialogSquadElement : UnitsDialogSquadElementBase
    {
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
