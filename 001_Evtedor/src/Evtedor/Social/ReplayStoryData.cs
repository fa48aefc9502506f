/*
 * Builds the text for a shared battle replay story: a title, description, icon and action and
 * object names. ReplayStoryData only holds these; ReplayStoryDataProvider picks them. City,
 * revenge and mine stories use fixed templates, while attack and defence stories pick at random
 * among deployed units or placed map items whose definitions carry an openGraph value, with the
 * default text as one more equally likely choice. The chosen openGraph value becomes the prefix of
 * the locale keys, and the chosen def id the prefix of the icon name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evtedor;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Data;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using UnityEngine;
using Elravan.Auth;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Log;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.battleReport;

namespace Evtedor.Social
{
    public class ReplayStoryData
    {
        public ReplayStoryData()
        {
        }

        public string ObjectName { get; set; }

        public string ActionName { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string Icon { get; set; }
    }

    public class ReplayStoryDataProvider
    {
        private readonly ISharedLogic _logic;
        private readonly evtedor.battle.State _battleState;
        private readonly BattleReport _battleReport;

        public ReplayStoryDataProvider(ISharedLogic logic, evtedor.battle.State battleState, BattleReport battleReport)
        {
            _battleReport = battleReport;
            _battleState = battleState;
            _logic = logic;
        }

        /// <summary>
        /// A player's attack gets the non NPC attack text; a defence gets text built from the
        /// player's map.
        /// </summary>
        public ReplayStoryData GeneratePlayerDesc(bool isAttack)
        {
            if (isAttack)
            {
                return GenerateAttackDesc(false);
            }
            return GenerateDefenceDesc();

        }

        /// <summary>
        /// NPC attacks reuse the attack picker with the NPC key and icon variants.
        /// </summary>
        public ReplayStoryData GenerateNpcDesc()
        {
            return GenerateAttackDesc(true);
        }

        /// <summary>
        /// The city name is passed as a format argument into the localized description.
        /// </summary>
        public ReplayStoryData GenerateCityDesc(string cityName)
        {
            return new ReplayStoryData
            {
                ActionName = "conquer",
                ObjectName = "new_territory",
                Title = Locale.TryGet("city_battle_og_title"),
                Description = Locale.TryGet("city_battle_og_desc", cityName),
                Icon = "city_attack"
            };
        }

        public ReplayStoryData GenerateRevengeDesc()
        {
            return new ReplayStoryData
            {
                ActionName = "avenge",
                ObjectName = "attack",
                Title = Locale.TryGet("revenge_og_title"),
                Description = Locale.TryGet("revenge_og_desc"),
                Icon = "revenge_attack"
            };
        }

        public ReplayStoryData GenerateMineDesc()
        {
            return new ReplayStoryData
            {
                ActionName = "repell",
                ObjectName = "attack",
                Title = Locale.TryGet("mine_defence_og_title"),
                Description = Locale.TryGet("mine_defence_og_desc"),
                Icon = "mine_defence"
            };
        }

        private ReplayStoryData GenerateDefenceDesc()
        {
            // Map item specific text applies only while the loaded map is the player's primary
            // map; any other map gets the default defence text.
            if (_logic.Data.map.id != _logic.Data.self.primaryMap)
            {
                return GetDefaultDefenceData();
            }

            // Each def id is collected once, however many items of that kind are placed, so every
            // kind with an openGraph value has the same chance.
            ICollection<MapItem> collection = _logic.Data.map.items.Values;
            List<string> keys = new List<string>();

            foreach (MapItem mapItem in collection)
            {
                MapItemDef mapItemDef = _logic.Defs.mapItems[mapItem.defId];
                if (mapItemDef.openGraph != null && !keys.Contains(mapItem.defId))
                {
                    keys.Add(mapItem.defId);
                }
            }

            // The integer overload of Range excludes its upper bound, so this yields 0..Count.
            // Example: 3 keys give 0, 1, 2 or 3, each with chance 1/4, and 3 selects the default
            // text.
            int pickedIndex = UnityEngine.Random.Range(0, keys.Count + 1);

            // With no keys, Range(0, 1) yields 0, which already equals Count, so both tests lead
            // to the default.
            if (keys.Count == 0 || pickedIndex == keys.Count)
            {
                return GetDefaultDefenceData();
            }

            // The openGraph value prefixes the "_title" and "_desc" locale keys, and the def id
            // prefixes the "_defence" icon.
            string objName = keys[pickedIndex];
            string actName = _logic.Defs.mapItems[objName].openGraph;
            return new ReplayStoryData
            {
                ActionName = "repell",
                ObjectName = "attack",
                Title = Locale.TryGet(actName + "_title"),
                Description = Locale.TryGet(actName + "_desc"),
                Icon = objName + "_defence"
            };
        }

        private ReplayStoryData GetDefaultDefenceData()
        {
            return new ReplayStoryData
            {
                ActionName = "repell",
                ObjectName = "attack",
                Title = Locale.TryGet("default_defence_og_title"),
                Description = Locale.TryGet("default_defence_og_desc"),
                Icon = "default_defence"
            };
        }

        /// <summary>
        /// Without a battle state the list stays empty and the default attack text is returned.
        /// </summary>
        private ReplayStoryData GenerateAttackDesc(bool isNpc)
        {
            List<string> deployedUnitDefIds = new List<string>();
            if (_battleState != null)
            {
                // Entries that are not Squad instances are skipped. Only deployed squads whose
                // unit definition has an openGraph value count, and duplicates are kept, so a unit
                // type deployed in two squads is twice as likely to be picked.
                for (int i = 0; i < _battleState.squads.length; i++)
                {
                    evtedor.battle.Squad squad = evtedor.battle.State.instance.squads[i] as evtedor.battle.Squad;
                    if (squad == null)
                    {
                        continue;
                    }
                    
                    var defId = squad.unitsDef.defId;
                    if(squad.deployed && _logic.Defs.units[defId].openGraph != null)
                    {
                        deployedUnitDefIds.Add(defId);
                    }
                }
            }
            
            // As with defences, the extra value deployedUnitDefIds.Count selects the default text.
            int pickedIndex = UnityEngine.Random.Range(0, deployedUnitDefIds.Count + 1);

            if (deployedUnitDefIds.Count == 0 || pickedIndex == deployedUnitDefIds.Count)
            {
                // Both variants share the shape; isNpc switches the action and object names and
                // adds the "_npc" key and icon variants.
                return new ReplayStoryData
                {
                    ActionName = isNpc ? "conquer" : "beat",
                    ObjectName = isNpc ? "new_territory" : "enemy",
                    Title = Locale.TryGet(isNpc ? "default_battle_og_npc_title" : "default_battle_og_title"),
                    Description = Locale.TryGet(isNpc ? "default_battle_og_npc_desc" : "default_battle_og_desc"),
                    Icon = isNpc ? "default_npc_attack" : "default_attack"
                };
            }

            // Example: two collected entries and a pick of 1 use the second unit's openGraph value
            // as the key prefix, for instance value + "_npc_title" for an NPC battle.
            string unitDefId = deployedUnitDefIds[pickedIndex];
            string actionName = _logic.Defs.units[unitDefId].openGraph;
            return new ReplayStoryData
            {
                ActionName = isNpc ? "conquer" : "beat",
                ObjectName = isNpc ? "new_territory" : "enemy",
                Title = Locale.TryGet(isNpc ? actionName + "_npc_title" : actionName + "_title"),
                Description = Locale.TryGet(isNpc ? actionName + "_npc_desc" : actionName + "_desc"),
                Icon = isNpc ? unitDefId + "_npc_attack" : unitDefId + "_attack"
            };
        }
    }
}
