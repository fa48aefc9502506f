/*
 * Builds and owns one AchievementModel per achievement def, groups them by the def's kind, and
 * keeps a per-kind count of rewards ready to collect. Setup runs in OnInit, either at once if the
 * shared logic already has data or later on DataInited. Each child's RewardReadyChanged delta
 * adjusts its kind's count and is re-raised as RewardReadyCountChanged. Each child's completion is
 * forwarded as AchievementComplete, and each child's Updated reports progress for its unpassed
 * levels to SocialManager. Reset disposes every child and rebuilds from current data, while
 * Dispose only tears down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.Contracts;

using Evtedor.SharedLogic;
using Elravan.Social;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;

namespace Evtedor.Models
{
    /// <summary>
    /// Контейнер ачивок юзера, делит их по категориям, умеет в таких сценариях, как сброс данных юзера от fb и прочих.
    /// </summary>
    public class AchievementsModel : IDisposable
    {
        #region Delegates
        
        public event Action<string, int> RewardReadyCountChanged;
        public event Action<AchievementModel, int> AchievementComplete;

        #endregion

        #region Variables

        private readonly ISharedLogic _logic;

        public Dictionary<string, AchievementModel> Achievements { get; private set; }
        public Dictionary<string, List<AchievementModel>> AchievementsByKind { get; private set; }
        public Dictionary<string, int> RewardReadyCountByKind { get; private set; }

        #endregion

        #region Template Methods

        public int GetTotalReadyRewards()
        {
            // Before init and after Clear the dictionaries are null, so the total is 0.
            if (RewardReadyCountByKind == null)
                return 0;

            return RewardReadyCountByKind.Values.Sum();
        }

        #endregion

        #region Handlers

        private void OnInit(GameData a)
        {
            Achievements = new Dictionary<string, AchievementModel>();
            AchievementsByKind = new Dictionary<string, List<AchievementModel>>();
            RewardReadyCountByKind = new Dictionary<string, int>();

            foreach (string achievementId in _logic.Defs.achievements.Keys)
            {
                AchievementModel achievement = new AchievementModel(_logic, achievementId);

                Achievements[achievementId] = achievement;

                List<AchievementModel> achievementsByKind;
                // The first achievement of a kind creates that kind's list.
                if (!AchievementsByKind.TryGetValue(achievement.Def.kind, out achievementsByKind))
                {
                    var x = new List<AchievementModel>();
                    AchievementsByKind[achievement.Def.kind] = x;
                    achievementsByKind = x;
                }

                achievementsByKind.Add(achievement);

                // Every kind gets a zero entry, so the later lookups in OnRewardReadyChanged
                // always find their key.
                if (!RewardReadyCountByKind.ContainsKey(achievement.Def.kind))
                {
                    RewardReadyCountByKind[achievement.Def.kind] = 0;
                }

                // Rewards already ready at construction are counted here, because a child raises
                // RewardReadyChanged only on later changes.
                if (achievement.RewardReady)
                {
                    RewardReadyCountByKind[achievement.Def.kind]++;
                }

                achievement.RewardReadyChanged += OnRewardReadyChanged;
                achievement.AchievementComplete += OnAchievementComplete;

                // The achievement is declared inside the loop body, so each lambda reports the
                // model it was created for.
                achievement.Updated += () => ReportAchievementUpdate(achievement);
            }

            foreach (var item in AchievementsByKind.Values)
            {
                // Sorted by weight from highest to lowest, because b is compared to d: weights 5,
                // 9, 1 come out as 9, 5, 1.
                item.Sort((d, b) => { return b.Def.weight.CompareTo(d.Def.weight); });
            }
        }

        private void OnAchievementComplete(AchievementModel achievement, int level)
        {
            if (AchievementComplete != null)
            {
                AchievementComplete(achievement, level);
            }
        }

        #endregion

        #region Template Methods

        private void ReportAchievementUpdate(AchievementModel achievement)
        {
            for (int i = 0; i < achievement.Levels.Length; i++)
            {
                AchievementLevelDef level = achievement.Levels[i];

                float progress;
                bool pass = false;
                // Levels up to LastCompleteLevel count as passed at 100% and are not reported;
                // only later levels are sent.
                if (i <= achievement.LastCompleteLevel)
                {
                    progress = 100;
                    pass = true;
                }
                else
                {
                    // Progress is a percentage of the level's target and is not capped: a count of
                    // 30 against 120 gives 25, and 150 against 120 gives 125.
                    progress = (1.0f * achievement.Count / level.count) * 100;
                }
                if(!pass)
                    SocialManager.Instance.ReportAchievement(achievement.Id, (uint)i, progress);
            }
        }

        private void OnRewardReadyChanged(AchievementModel achievement, int delta)
        {
            // Adds the child's +1 or -1 to its kind's count, then reports that kind's new total.
            RewardReadyCountByKind[achievement.Def.kind] = RewardReadyCountByKind[achievement.Def.kind] + delta;
            if (RewardReadyCountChanged != null)
            {
                RewardReadyCountChanged(achievement.Def.kind, RewardReadyCountByKind[achievement.Def.kind]);
            }
        }

        public void Reset()
        {
            // Clear also removes the DataInited subscription, so the rebuild below reads the
            // current data directly.
            Clear();

            OnInit(this._logic.Data);

            if (RewardReadyCountChanged != null)
            {
                // After a rebuild the event is raised with an empty kind and 0, unlike the
                // per-kind calls from OnRewardReadyChanged.
                RewardReadyCountChanged(string.Empty, 0);
            }
        }

        private void Clear()
        {
            _logic.DataInited -= OnInit;
            if (Achievements != null)
            {
                // Disposing each child detaches it from user data and clears this model's handlers
                // on it.
                foreach (AchievementModel a in Achievements.Values)
                {
                    a.Dispose();
                }
                Achievements = null;
            }
            if (AchievementsByKind != null)
            {
                AchievementsByKind.Clear();
                AchievementsByKind = null;
            }
            if (RewardReadyCountByKind != null)
            {
                RewardReadyCountByKind.Clear();
                RewardReadyCountByKind = null;
            }
        }

        #endregion

        #region Constructor/Dispose

        public AchievementsModel(ISharedLogic logic)
        {
            _logic = logic;

            // With no data yet, setup waits for DataInited; Clear removes that subscription.
            if (_logic.Data != null)
                this.OnInit(_logic.Data);
            else
                _logic.DataInited += OnInit;
        }

        public void Dispose()
        {
            Clear();
        }

        #endregion
    }
}
