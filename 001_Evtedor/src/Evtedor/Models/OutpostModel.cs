using Elravan.Common;
using Elravan.SharedLogic;
using Evtedor.ClientLogic;
using Evtedor.Logic;
using Evtedor.Logic.DataApi;
using Evtedor.Logic.DataApi.Data;
using Evtedor.Logic.Scope;
using Evtedor.Logic.Scope.DefaultDataApi;
using Evtedor.Logic.Scope.Static;
using Evtedor.Logic.Scope.Static.DefGO;
using Evtedor.Logic.Scope.Static.DefGO.Runtime;
using Evtedor.Logic.Scope.Static.DefGO.Runtime.Game;
using Evtedor.Logic.Scope.Static.Event.Runtime.Game.ItemEvent;
using Evtedor.Logic.Scope.Static.GO;
using Evtedor.Logic.Scope.Static.GO.Runtime;
using Evtedor.Logic.Scope.Static.GO.Runtime.Game;
using Evtedor.Logic.Scope.Static.GO.Runtime.Game.ItemEvent;
using Evtedor.Logic.Scope.Static.Wrapper;
using Evtedor.Logic.Support.Scope;
using Evtedor.Logic.Support.Scope.CommandFactory;
using Evtedor.Logic.Support.Scope.Service;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.commands;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    /// <summary>
    /// Outpost placed on the map; all behavior comes from the generic map item model.
    /// </summary>
    public class OutpostModel : MapItemModel<OutpostDef, MapItemLevelDef>
    {
        public OutpostModel(
            MapItem item,
            OutpostDef def,
            ISharedLogic sharedLogic,
            ITickScheduler tickScheduler,
            ObstaclesController obstaclesController,
            IDataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
      
        }
    }
}
