/*
 * Tracks one achievement for the user by resolving its def and level list and mirroring the
 * matching AchievementState from user data into read-only properties. If no state exists at
 * construction, it listens on the achievements dictionary's ItemChanged for its own id and binds
 * to the state once it appears. Every state change runs DoUpdate, which recomputes all properties
 * and raises Updated. A reward-time change also raises RewardReadyChanged with a +1 or -1 delta,
 * and a completed level of zero or more raises AchievementComplete. Dispose detaches it from both
 * the state and the dictionary.
 */
using System;
using System.Diagnostics.Contracts;

using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;


namespace Evtedor.Models
{
    //achievement of user in achievement menu

    public class AchievementModel : IDisposable
    {
        #region Delegates
        public event Action<AchievementModel, int> RewardReadyChanged;
        public event Action<AchievementModel, int> AchievementComplete;
        public event Action Updated;
        #endregion

        #region Variables

        public readonly string Id;
        public readonly AchievementDef Def;
        public readonly AchievementLevelDef[] Levels;
        private readonly ISharedLogic _logic;

        /// <summary>
        /// Source state; it is null until the user data holds an entry for Id.
        /// </summary>
        private AchievementState _state;

        public int Count { get; private set; }
        public int LastTakenRewardLevel { get; private set; }
        public int LastCompleteLevel { get; private set; }
        public bool RewardReady { get; private set; }
        public bool Complete { get; private set; }
        public double RewardTime { get; private set; }

        #endregion

        #region Handler

        private void OnAchievementItemChanged(string achievementId, AchievementState state)
        {
            // The dictionary event fires for every achievement, so changes for other ids are
            // ignored.
            if (achievementId != this.Id)
            {
                return;
            }
            // Handlers come off the old state object before the swap, so a replaced state no
            // longer drives this model.
            RemoveHandlers();
            _state = state;
            AddHandlers();
            // Going through the reward-time handler both refreshes every property and reports a
            // RewardReady flip, such as false before and a reward time now.
            OnLastRewardTimeChanged(_state.lastRewardTime);
        }

        private void AddHandlers()
        {
            _state.countChanged += OnCountChanged;
            _state.lastTakenRewardLevelChanged += OnLastLevelChanged;
            _state.lastRewardTimeChanged += OnLastRewardTimeChanged;
            _state.lastCompleteLevelChanged += OnLastCompleteLevelChanged;
        }

        private void RemoveHandlers()
        {
            if (_state == null)
            {
                return;
            }
            _state.countChanged -= OnCountChanged;
            _state.lastTakenRewardLevelChanged -= OnLastLevelChanged;
            _state.lastRewardTimeChanged -= OnLastRewardTimeChanged;
            _state.lastCompleteLevelChanged -= OnLastCompleteLevelChanged;
        }

        private void OnLastRewardTimeChanged(double? a)
        {
            bool oldRewardsReady = RewardReady;
            DoUpdate();
            // The delta is -1 when the reward stopped being ready and +1 when it became ready;
            // nothing is raised when the flag did not change.
            if (oldRewardsReady != this.RewardReady && RewardReadyChanged != null)
                RewardReadyChanged(this, oldRewardsReady ? -1 : 1);
        }

        private void OnLastLevelChanged(int? a)
        {
            DoUpdate();
        }

        private void OnCountChanged(int a)
        {
            DoUpdate();
        }

        private void DoUpdate()
        {
            // A null taken level becomes -1, which means no reward has been collected yet.
            LastTakenRewardLevel = _state.lastTakenRewardLevel ?? -1;
            LastCompleteLevel = _state.lastCompleteLevel;
            Count = _state.count;

            // A reward counts as ready exactly when a reward time is present.
            if (_state.lastRewardTime != null)
            {
                RewardReady = true;
                RewardTime = _state.lastRewardTime.Value;
            }
            else
            {
                RewardReady = false;
                RewardTime = 0.0;
            }
            // Complete once the last level's reward is taken: with 3 levels, a taken level of 2
            // gives 2 >= 2, which is true.
            Complete = LastTakenRewardLevel >= Levels.Length - 1;
            if(Updated!=null)
                Updated();
        }

        private void OnLastCompleteLevelChanged(int level)
        {
            // A negative level means nothing is completed, so no refresh or event happens.
            if (level < 0)
                return;
            DoUpdate();
            if (AchievementComplete != null)
            {
                AchievementComplete(this, level);
            }
        }

        #endregion

        #region Constructor

        public AchievementModel(ISharedLogic logic, string achievementId)
        {
            _logic = logic;

            this.Id = achievementId;
            this.Def = logic.Defs.achievements[achievementId];

            // Simple logic wins when both are set; if neither is set, Levels stays null.
            if (this.Def.logic.simple != null)
            {
                Levels = this.Def.logic.simple.levels;
            }
            else if (this.Def.logic.complex != null)
            {
                Levels = this.Def.logic.complex;
            }

            Count = 0;
            LastTakenRewardLevel = -1;
            RewardReady = false;
            Complete = false;

            // If the entry exists, the model binds now; otherwise it waits for the dictionary to
            // report that id.
            logic.Data.self.achievements.TryGetValue(achievementId, out _state);

            if (_state != null)
            {
                AddHandlers();

                DoUpdate();
            }
            else
            {
                logic.Data.self.achievements.ItemChanged += OnAchievementItemChanged;
            }
        }

        #endregion
        #region Dispose

        public void Dispose()
        {
            RemoveHandlers();
            _logic.Data.self.achievements.ItemChanged -= OnAchievementItemChanged;
            // Clearing the events drops all outside subscribers along with the state handlers
            // above.
            Updated = null;
            RewardReadyChanged = null;
            AchievementComplete = null;
        }

        #endregion

        #region Commands

        public void CollectReward(Action callback)
        {
            _logic.Commands.CollectAchievementReward(Id, callback);
        }

        #endregion
    }
}
