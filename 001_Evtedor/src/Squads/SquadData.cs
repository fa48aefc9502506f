/*
 * A serializable squad entry built from Haxe dynamic objects. Init reads the unit type and count
 * from data.units and copies every field of limits into two parallel lists. It then calls
 * UpdateLimit, which looks up the limit for the current unit type and clamps count into [0,
 * limit].
 */
using UnityEngine;
using System.Collections.Generic;
using haxe.root;
using haxe.lang;
using Test.StateTools;


namespace Squads
{
    [System.Serializable]
    public class SquadData
    {
        public string squadKey;
        public string units;
        public int count;
        public int limit;

        /// <summary>
        /// These are parallel lists, hidden in the inspector but serialized because Unity cannot
        /// serialize a dictionary. Index i of names pairs with index i of values.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        List<string> limitsNames;

        [HideInInspector]
        [SerializeField]
        List<int> limitsValues;

        public void UpdateLimit()
        {
            // With limits {a:5, b:10} and units "b", limit becomes 10 and a count of 12 is clamped
            // to 10. If units is missing from the names, IndexOf gives -1 and the indexer throws.
            limit = limitsValues[limitsNames.IndexOf(units)];
            count = Mathf.Clamp(count, 0, limit);
        }

        public void Init(string key, DynamicObject data, object limits)
        {
            squadKey = key;

            object unitData = Reflect.field(data, "units");
            // The casts require count to be a boxed int and defId a string; any other runtime type
            // throws InvalidCastException.
            count = (int)Reflect.field(unitData, "count");
            units = (string)Reflect.field(unitData, "defId");

            List<string> keys = HaxeHelper.ToList<string>(Reflect.fields(limits));
            limitsNames = new List<string>();
            limitsValues = new List<int>();
            foreach (var k in keys)
            {
                limitsNames.Add(k);
                limitsValues.Add((int)Reflect.field(limits, k));
            }
            UpdateLimit();
        }
    }
}
