/*
 * Fills the slot children of a layout with unit previews. PlaceUnits activates the layout, walks
 * the slots in name order, puts a unit in each of the first unitCount slots that are empty and
 * empties the rest. ClearUnits empties every slot and hides the layout.
 */
namespace Evtedor.Views.Behaviours
{
    using System.Linq;

    using Evtedor.Common;

    using UnityEngine;

    public class UnitPlacementMap : MonoBehaviour
    {
        public void PlaceUnits(GameObject unitPrefab, int unitCount, GameCamera camera)
        {
            gameObject.SetActive(true);
            int index = 0;

            // Name order is string order, so a slot named 10 comes before one named 2.
            var placements = from Transform t in transform orderby t.name select t;

            foreach (Transform placement in placements)
            {
                if (index < unitCount)
                {
                    ++index;
                    // An occupied slot keeps its unit but still counts toward unitCount.
                    if (placement.transform.childCount > 0)
                    {
                        continue;
                    }

                    var unit = Instantiate(unitPrefab);
                    UnitPlacement.PrepareAndPlaceUnit(unit, camera, placement);
                }
                else
                {
                    foreach (Transform child in placement)
                    {
                        // Detaching first takes the child out of the slot at once, since Destroy
                        // only acts later.
                        child.parent = null;
                        Destroy(child.gameObject);
                    }
                }
            }
        }

        public void ClearUnits()
        {
            foreach (Transform placement in transform)
            {
                foreach (Transform child in placement)
                {
                    child.parent = null;
                    Destroy(child.gameObject);
                }
            }

            gameObject.SetActive(false);
        }
    }
}
