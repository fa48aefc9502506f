/*
 * Builders' base map item model that re-publishes headquarters level changes as a public event and
 * reports whether layout slots exist.
 */
using System;
using Elravan.Common;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.Services.ModelServices;

namespace Evtedor.Models
{
    public class BuildersBaseModel : MapItemModel<BuildersBaseDef, BuildersBaseLevelDef>
    {
        #region Constructor
        public BuildersBaseModel(MapItem item, BuildersBaseDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter) : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
		{
        }
        #endregion

        #region Event
        public event System.Action<int> HeadquartersLevelChanged;
        #endregion

        /// <summary>
        /// Subscribers are notified before the base implementation handles the new level.
        /// </summary>
        protected override void OnHeadquartersLevelChanged(int level)
        {
            if (HeadquartersLevelChanged != null)
            {
                HeadquartersLevelChanged(level);
            }

            base.OnHeadquartersLevelChanged(level);
        }

        public bool LayoutsAvailable()
        {
            // True when at least one layout slot is available.
            return _sharedLogic.MapLayoutQuerires.getNumOfSlots() > 0;
        }
    }//class
}
