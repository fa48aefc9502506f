/*
 * Transient-item variant of a new-item tile. After the base styling it shows a rank image when the
 * entry carries a rank.
 */
using Evtedor.Gui.Controllers.Elements.Tooltips;
using Evtedor.Gui.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Upgrade
{
    public class UpgradeNewTransientElement : UpgradeNewElement
    {
        [SerializeField] private PlaceImage _rankImage;

        public override void Init(NextLevelItemEntry entry, bool useStateView)
        {
            base.Init(entry, useStateView);
            // The cast runs after base.Init, so a wrong entry type throws with base styling
            // already applied.
            var transientEntry = (NextLevelTransientItemEntry)entry;
            // A null rank leaves the rank image in whatever state the prefab set.
            if (transientEntry.Rank != null)
            {
                _rankImage.Init(transientEntry.Rank.Value);
                _rankImage.gameObject.SetActive(true);
            }
        }
    }
}
