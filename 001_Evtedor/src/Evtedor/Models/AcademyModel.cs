/*
 * Specializes the map item model for the building defined by TrainingCampDef. When the item is
 * restored in the "researching" state, it installs a ResearchStrategy timed by the research
 * model's upgrade duration. After every level, player level, headquarters level or resource change
 * the base class reports, it raises UpdateResearchStatus so subscribers can recompute research
 * state.
 */
using System;

using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.SharedLogic;
using Evtedor.Models.MapItemTickStateStrategies;
using Elravan.Common;
using Evtedor.Services.ModelServices;

namespace Evtedor.Models
{
    public class AcademyModel : MapItemModel<TrainingCampDef, TrainingCampLevelDef>
    {
        public event Action UpdateResearchStatus;

        public AcademyModel(MapItem item, TrainingCampDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter) : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }

        protected override void InitSpecialStateStrategy(MapItemState mapItemState)
        {
            // Only the "researching" state id gets a strategy here; this override sets nothing for
            // any other state.
            if (mapItemState.stateId == "researching")
            {
                int duration = _dataCenter.ResearchModel.GetUpgradeItemDuration();
                _tickingStateStrategy = new ResearchStrategy(this, _sharedLogic, _dataCenter, _tickScheduler, duration);
            }
        }

        protected override void OnLevelChanged(int level)
        {
            // The base handling runs first, so the model is already updated when
            // UpdateResearchStatus subscribers run.
            base.OnLevelChanged(level);
            CheckResearchStatusChanged();
        }

        protected override void OnPlayerLevelChanged(int level)
        {
            base.OnPlayerLevelChanged(level);
            CheckResearchStatusChanged();
        }

        protected override void OnHeadquartersLevelChanged(int level)
        {
            base.OnHeadquartersLevelChanged(level);
            CheckResearchStatusChanged();
        }

        protected override void OnResourceChanged(string name, int value)
        {
            base.OnResourceChanged(name, value);
            CheckResearchStatusChanged();
        }

        private void CheckResearchStatusChanged()
        {
            if (UpdateResearchStatus != null)
            {
                UpdateResearchStatus();
            }
        }
    }
}
