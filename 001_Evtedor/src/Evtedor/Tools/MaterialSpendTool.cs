/*
 * Works out how much real currency covers the part of a material cost not held in stock.
 * GetDeficitResources takes each material's amount and subtracts the player's own hero boost
 * consumables, then the clan member's consumables. Positive remainders are kept as the deficit.
 * Process prices each deficit at the consumable's realCost and returns the sum.
 */
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Elravan.SharedLogic;

namespace Evtedor.Tools
{
    public class MaterialSpendTool
    {
        ISharedLogic _logic;
        Dictionary<string, int> _materialCost;
        int _realCostTotal;

        /// <summary>
        /// The cost dictionary is kept as given, and its keys must exist in the
        /// heroBoostConsumables definitions for pricing.
        /// </summary>
        public MaterialSpendTool(Dictionary<string, int> materialCost, ISharedLogic logic)
        {
            _materialCost = materialCost;
            _logic = logic;
        }

        public int Process()
        {
            return GetTotalRealCost(GetDeficitResources());
        }

        public Dictionary<string, int> GetDeficitResources()
        {
            var selfHeroBoosts = _logic.Data.self.heroBoostConsumables;
            // Clan stock counts only when the player is in a clan and their member entry has
            // consumables; otherwise an empty dictionary stands in, so it subtracts nothing.
            var clanHeroBoosts = _logic.Clan != null && _logic.Clan.members[_logic.Data.self.userId].clanHeroBoostConsumables != null ? _logic.Clan.members[_logic.Data.self.userId].clanHeroBoostConsumables : new Dictionary<string, int>();
            var deficit = new Dictionary<string, int>();

            if (selfHeroBoosts != null)
            {
                foreach (var materialItemCost in _materialCost)
                {
                    // Personal stock is used first, and clan stock only when some amount is still
                    // owed. For example, a cost of 5 with 2 held personally and 1 in the clan
                    // leaves a deficit of 2.
                    var remainingValue = selfHeroBoosts.ContainsKey(materialItemCost.Key) ? materialItemCost.Value - selfHeroBoosts[materialItemCost.Key] : materialItemCost.Value;
                    if (remainingValue > 0 && clanHeroBoosts.ContainsKey(materialItemCost.Key))
                    {
                        remainingValue -= clanHeroBoosts[materialItemCost.Key];
                    }
                    // Materials fully covered, including those with a surplus, are left out of the
                    // deficit.
                    if (remainingValue > 0)
                    {
                        deficit[materialItemCost.Key] = remainingValue;
                    }
                }
            }
            else
            {
                // Without personal consumables, each material is covered from clan stock only.
                foreach (var materialItemCost in _materialCost)
                {
                    var remainingValue = clanHeroBoosts.ContainsKey(materialItemCost.Key) ? materialItemCost.Value - clanHeroBoosts[materialItemCost.Key] : materialItemCost.Value;
                    if (remainingValue > 0)
                    {
                        deficit[materialItemCost.Key] = remainingValue;
                    }
                }
            }

            return deficit;
        }

        /// <summary>
        /// Multiplies each missing amount by its real cost. A deficit of 2 at a realCost of 3 adds
        /// 6. An empty deficit costs 0.
        /// </summary>
        private int GetTotalRealCost(Dictionary<string, int> deficit)
        {
            if (deficit.Count > 0)
            {
                return deficit.Sum(z => _logic.Defs.heroBoostConsumables[z.Key].realCost * z.Value);
            }
            else
            {
                return 0;
            }
        }
    }
}
