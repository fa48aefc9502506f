/*
 * Holds integer amounts keyed by resource name, where a missing name reads as 0 and setting null
 * removes the entry. The + and - operators and AddResources build new instances from copies, so
 * neither operand changes. The IsEnough overloads compare held amounts against required ones, and
 * two of them report shortfalls as new instances that hold only the missing part. GetDataSorted
 * filters and orders entries through the comparer and filter that the two virtual properties
 * supply. Enumeration, ToString and GetData expose every entry in dictionary order.
 */
using lanvetor.evtedor.defData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using EvtedorApi = lanvetor.evtedor;

namespace Evtedor.Models
{
    public class PlayerResources : IEnumerable<KeyValuePair<string, int>>
    {
        public const string Time = "time";
        public const string Real = "real";
        public const string Product = "product";
        public const string Bucks = "bucks";
        public const string Wood = "wood";
        public const string Stone = "stone";
        public const string Iron = "iron";
        public const string Loyalty = "loyality";
        public const string Force = "force";
        public const string LotteryToken = "lotteryToken";
        public const string ClanHhPoints = "clanHeadhantingPoints";

        /// <summary>
        /// Keys use the default string equality, so resource names are case-sensitive.
        /// </summary>
        private readonly Dictionary<string, int> _resources = new Dictionary<string, int>();
        private List<string> _resourceOrder;


        /// <summary>
        /// Copies each pair through SetResource, so the instance never shares the caller's
        /// dictionary; a null argument gives an empty instance.
        /// </summary>
        protected PlayerResources(Dictionary<string, int> resources) : this()
        {
            if (resources != null)
            {
                foreach (var kvp in resources)
                {
                    SetResource(kvp.Key, kvp.Value);
                }
            }
        }


        public PlayerResources()
        {
        }

        /// <summary>
        /// Virtual so a subclass can change the order and the visible set that GetDataSorted
        /// produces.
        /// </summary>
        public virtual IComparer<string> ResourceComparer
        {
            get { return Comparers.PlayerResources; }
        }

        public virtual IFilter<string> ResourceFilter
        {
            get { return Comparers.PlayerResources; }
        }


        public static PlayerResources Create(Dictionary<string, int> resources)
        {
            return new PlayerResources(resources);
        }

        public static PlayerResources Create(string res, int amount)
        {
            PlayerResources result = new PlayerResources();
            result.SetResource(res, amount);
            return result;
        }

        public int GetResource(string resourceName)
        {
            return _resources.ContainsKey(resourceName) == false ? 0 : _resources[resourceName];
        }

        /// <summary>
        /// A null value removes the name, while 0 keeps an entry with 0 that still counts in Count
        /// and appears when enumerated.
        /// </summary>
        public void SetResource(string resourceName, int? value)
        {
            if (value.HasValue)
                _resources[resourceName] = value.Value;
            else
                _resources.Remove(resourceName);
        }

        public int this[string resourceName]
        {
            get { return GetResource(resourceName); }
        }

        /// <summary>
        /// Returns a new list, so later changes to this instance do not alter it; entries the
        /// filter rejects are left out.
        /// </summary>
        public List<KeyValuePair<string, int>> GetDataSorted()
        {
            return _resources
                      .Where(p => this.ResourceFilter.IsAvailable(p.Key))
                      .OrderBy(p => p.Key, this.ResourceComparer)
                      .ToList();
        }

        /// <summary>
        /// The deficit is created only at the first shortfall, so it stays null when every
        /// requirement is met, and the return value is just that null check. Example: holding wood
        /// 5 and stone 3 and requiring wood 8 and stone 2 gives false with the deficit {wood: 3}.
        /// </summary>
        public bool IsEnough(PlayerResources requireResources, out PlayerResources deficitResources)
        {
            deficitResources = null;
            foreach (var requiredResource in requireResources)
            {
                int resAmount = GetResource(requiredResource.Key);
                if (resAmount < requiredResource.Value)
                {
                    deficitResources = deficitResources ?? new PlayerResources();
                    deficitResources.SetResource(requiredResource.Key, requiredResource.Value - resAmount);
                }
            }
            return deficitResources == null;
        }

        /* This check has two modes. 
         * If separateCosts is true - each failed cost is reported as a separate deficit.
         * Otherwise - you must pay all costs, if you have enough resources.
         */
        public bool IsEnough(PlayerResources[] costs, out List<PlayerResources> deficitResources, bool separateCosts)
        {
            // Works on a copy so the deductions below never change this instance.
            PlayerResources localResources = Create(_resources);
            deficitResources = new List<PlayerResources>();

            // Costs are checked in array order against whatever earlier costs left. Example:
            // holding wood 10 with costs [{wood: 6}, {wood: 6}], the first passes and leaves 4,
            // and the second reports wood 2.
            foreach (PlayerResources cost in costs)
            {
                PlayerResources deficit = null;
                foreach (var requiredResource in cost)
                {
                    int resAmount = localResources.GetResource(requiredResource.Key);
                    if (resAmount < requiredResource.Value)
                    {
                        deficit = deficit ?? new PlayerResources();
                        deficit.SetResource(requiredResource.Key, requiredResource.Value - resAmount);
                    }
                    // Clamps at 0 so a shortfall is reported only for the cost that caused it and
                    // is not charged again to later costs.
                    localResources.SetResource(requiredResource.Key, Math.Max(0, resAmount - requiredResource.Value));
                }
                if (deficit != null)
                {
                    // With separateCosts each failing cost adds its own entry; otherwise all
                    // shortfalls are summed through operator + into the single element at index 0.
                    if (separateCosts)
                        deficitResources.Add(deficit);
                    else if (!deficitResources.Any())
                        deficitResources.Add(deficit);
                    else
                        deficitResources[0] += deficit;
                }
            }
            // An empty costs array gives true with an empty list.
            return !deficitResources.Any();
        }

        /// <summary>
        /// Gives no deficit detail; an empty requirement gives true.
        /// </summary>
        public bool IsEnough(PlayerResources resources)
        {
            return resources.All(resPair => GetResource(resPair.Key) >= resPair.Value);
        }

        public bool IsEnough(string resource, int value)
        {
            return GetResource(resource) >= value;
        }

        public PlayerResources AddResources(PlayerResources resToAdd)
        {
            return this + resToAdd;
        }

        /// <summary>
        /// Starts from a copy of res1's entries so neither operand changes, and names found only in
        /// res2 are added. Example: {wood: 3} + {wood: 2, stone: 1} gives {wood: 5, stone: 1}.
        /// </summary>
        public static PlayerResources operator +(PlayerResources res1, PlayerResources res2)
        {
            Dictionary<string, int> result = new Dictionary<string, int>(res1._resources);
            foreach (var resPair in res2)
            {
                if (result.ContainsKey(resPair.Key))
                {
                    result[resPair.Key] += resPair.Value;
                }
                else
                {
                    result.Add(resPair.Key, resPair.Value);
                }
            }
            return Create(result);
        }

        /// <summary>
        /// Results can go negative, and a name found only in res2 appears negated. Example: {wood:
        /// 3} - {wood: 5, iron: 2} gives {wood: -2, iron: -2}.
        /// </summary>
        public static PlayerResources operator -(PlayerResources res1, PlayerResources res2)
        {
            Dictionary<string, int> result = new Dictionary<string, int>(res1._resources);
            foreach (var resPair in res2)
            {
                if (result.ContainsKey(resPair.Key))
                {
                    result[resPair.Key] -= resPair.Value;
                }
                else
                {
                    result.Add(resPair.Key, -resPair.Value);
                }
            }
            return Create(result);
        }

        public int Count()
        {
            return _resources.Count;
        }

        /// <summary>
        /// Returns the internal dictionary itself, so edits by the caller change this instance
        /// directly without going through SetResource.
        /// </summary>
        public Dictionary<string, int> GetData()
        {
            return _resources;
        }

        public IEnumerator<KeyValuePair<string, int>> GetEnumerator()
        {
            return _resources.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Lists every entry, including ones GetDataSorted would filter out, e.g. {wood: 5, stone:
        /// 2}, or {} when empty.
        /// </summary>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.Append("{");
            bool first = true;
            foreach (var element in _resources)
            {
                if (first)
                    first = false;
                else
                    result.Append(", ");
                result.Append(element.Key);
                result.Append(": ");
                result.Append(element.Value);
            }
            result.Append("}");
            return result.ToString();
        }
    }
}
