/*
 * Ability-unlock variant of a new-item tile. After the base styling it shows the level at which
 * abilities unlock and tints its badge with the selected state's icon colour.
 */
using System;
using System.Linq;
using Evtedor.Gui.Controllers.Elements.Tooltips;
using Evtedor.Gui.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Upgrade
{
    public class UpgradeNewAbilitiesLevel : UpgradeNewElement
    {
        [SerializeField] private Image _unlockLevelImage;
        [SerializeField] private Text _unlockLevelValue;
        
        public override void Init(NextLevelItemEntry entry, bool useStateView)
        {
            // Checked before any styling, so a wrong entry type leaves the tile untouched.
            if (!(entry is NextLevelAbilitiesUnlockEntry))
                throw new ArgumentException("Invalid NextLevelItemEntry type");

            base.Init(entry, useStateView);

            // Mirrors the base class's state choice; First throws when no state of the needed type
            // is configured.
            var state = useStateView ? _states.First(s => s.Type == entry.State) : _states.First(s => s.Type == NextLevelItemEntry.StateType.Available);

            _unlockLevelImage.gameObject.SetActive(true);
            _unlockLevelValue.text = ((NextLevelAbilitiesUnlockEntry)entry).LevelUnlocked.ToString();
            // Only the alpha is taken from the icon colour, so the text keeps its own hue but
            // fades with the state.
            _unlockLevelValue.color = new UnityEngine.Color(_unlockLevelValue.color.r, _unlockLevelValue.color.g,
                _unlockLevelValue.color.b, state.IconColor.a);
            _unlockLevelImage.color = state.IconColor;
        }
    }
}
