/*
 * Model for the command post map item, which lies outside the map and lists the abilities its
 * levels unlock.
 */
using Evtedor.Gui.Data;
using System.Collections.Generic;
using Elravan.Common;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Models
{
    public class CommandPostModel : MapItemModel<CommandPostDef, CommandPostLevelDef>, INewItemsContainable
    {
        public CommandPostModel(MapItem item, CommandPostDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter) { }
        
        public override bool IsBeyondMap => true;

        public bool UseStateView => true;

        /// <summary>
        /// Builds one entry per level that defines an ability, in level order. The level right
        /// after the current one is New and labelled with "open". Levels up to the current one are
        /// Available, and later levels are Unavailable. Labels other than New show the level as i +
        /// 1. For example, at Level 2, index 3 is New, indices 0 to 2 are Available and index 4
        /// onward is Unavailable.
        /// </summary>
        public List<NextLevelItemEntry> GetNewLevelItems()
        {
            List<NextLevelItemEntry> items = new List<NextLevelItemEntry>();

            for (int i = 0; i < Def.levels.Length; i++)
            {
                string ability = (Def.levels[i] as CommandPostLevelDef).ability;
                if (ability != null)
                {
                    NextLevelItemEntry.StateType state = NextLevelItemEntry.StateType.Unavailable;
                    if (i == Level + 1)
                    {
                        state = NextLevelItemEntry.StateType.New;
                    }
                    else if (i <= Level)
                    {
                        state = NextLevelItemEntry.StateType.Available;
                    }

                    // The ability id must exist in the action defs.
                    ActionDef action = _sharedLogic.Defs.actions[ability];
                    items.Add(new NextLevelItemEntry(action.icon, 0.7f, 
                        state == NextLevelItemEntry.StateType.New ? Locale.TryGet("open") : Locale.TryGet("lvl_formatted", i + 1), 
                        state, action.name, action.desc));
                }
                
            }
            return items;
        }
       
    }
}
