/*
 * Treats every direct child except the main item slot as an item slot, sorted in Awake by distance
 * to the main slot with the nearest first; Clear empties the main slot and every item slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.GlobalMap
{
    public class ClanGlobalMapPlacement : MonoBehaviour
    {
        [SerializeField]
        private Transform _mainItemPosition;

        public Transform MainItemPosition
        {
            get { return _mainItemPosition; }
        }

        public Transform[] ItemPositions { get; private set; }

        private void Awake() {
            var positions = new List<Transform>();
            for (var i = 0; i < transform.childCount; i++) {
                var trans = transform.GetChild(i);
                if (trans != _mainItemPosition) {
                    positions.Add(trans);
                }
            }
            positions.Sort(CompareItemPositions);
            ItemPositions = positions.ToArray();
        }

        /// <summary>
        /// Squared distances give the same order without square roots: offsets (3,4) and (1,1) give
        /// 25 and 2, so the second one comes first.
        /// </summary>
        private int CompareItemPositions(Transform position1, Transform position2)
        {
            float dist1 = (position1.position - _mainItemPosition.position).sqrMagnitude;
            float dist2 = (position2.position - _mainItemPosition.position).sqrMagnitude;
            return dist1.CompareTo(dist2);
        }

        public void Clear()
        {
            _mainItemPosition.RemoveAllChildren(go => true);
            foreach (var position in ItemPositions) {
                position.RemoveAllChildren(go => true);
            }
        }
    }
}
