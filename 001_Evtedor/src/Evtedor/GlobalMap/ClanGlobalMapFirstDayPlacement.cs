/*
 * Treats every direct child as a slot for a first-day item, ordered by world x from largest to
 * smallest, and Clear removes everything parented under those slots.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.GlobalMap
{
    public class ClanGlobalMapFirstDayPlacement : MonoBehaviour
    {
        public List<Transform> ItemPositions { get; private set; }

        private void Awake() {
            ItemPositions = new List<Transform>(transform.childCount);
            for (var i = 0; i < transform.childCount; i++) {
                ItemPositions.Add(transform.GetChild(i));
            }
            // Comparing b to a sorts in descending order: slots at x 5, 1, 3 become 5, 3, 1.
            ItemPositions.Sort((a, b) => b.position.x.CompareTo(a.position.x));
        }

        public void Clear()
        {
            foreach (var position in ItemPositions) {
                position.RemoveAllChildren(go => true);
            }
        }
    }
}
