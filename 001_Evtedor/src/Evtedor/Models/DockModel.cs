/*
 * Model for the dock map item, which lies outside the map and lets the player go to the clan
 * carrier.
 */
using Elravan.Common;
using Elravan.Log;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    public class DockModel : MapItemModel<DockDef, DockLevelDef>
    {
        public DockModel(MapItem item, DockDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler,obstaclesController, dataCenter) { }


        public override bool IsBeyondMap => true;
        

        public bool IsInClan()
        {
            return _sharedLogic.Clan != null;
        }

        /// <summary>
        /// A carrier exists only when the player has a clan and that clan has a map.
        /// </summary>
        public bool HasCarrier()
        {
            return _sharedLogic.Clan != null && 
                   _sharedLogic.Clan.map != null;
        }

        /// <summary>
        /// Checks only clan membership, not the map, before switching to the carrier. Without a
        /// clan it logs an error and does not switch.
        /// </summary>
        public void GoToCarrier()
        {
            if (IsInClan())
            {
                GameStateManager.GoToOurCarrier();
            }
            else
            {
                Tracer.LogError("No clan - no carrier :(");
            }
        }
    }
}
