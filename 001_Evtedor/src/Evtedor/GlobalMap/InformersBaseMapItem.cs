/*
 * Map item for the informers base cell; it counts as enabled only while the informers event is
 * active at the current time and the player's informers base is this cell.
 */
using Elravan.Common;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;

namespace Evtedor.GlobalMap
{
    public class InformersBaseMapItem : GlobalMapItem
    {
        public InformersBaseMapItem(InformersMapCell cell, ISharedLogic logic, IDataCenter dataCenter, ITickScheduler tickScheduler) 
            : base(cell, logic, dataCenter, tickScheduler)
        {
        }

        public override bool IsEnabled()
        {
            return _logic.Queries.IsInformersEventActive(_logic.TimeProvider.GetTime())
                    && _logic.Data.self.informers.baseCellId == _cell.cellId;
        }
    }
}
