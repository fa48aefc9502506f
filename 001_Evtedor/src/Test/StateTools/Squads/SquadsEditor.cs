/*
 * An inspector component holding a list of SquadData. Whenever the editor validates it, each
 * squad's limit is recomputed from its unit type and its count is clamped.
 */
using UnityEngine;
using System.Collections.Generic;
using haxe.root;
using haxe.lang;

namespace Test.StateTools.Squads
{
    public class SquadsEditor : MonoBehaviour
    {
        public List<global::Squads.SquadData> squads;

        private void OnValidate()
        {
            foreach (var squad in squads)
            {
                squad.UpdateLimit();
            }
        }
    }
}
