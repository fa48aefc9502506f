using System;
using System.Collections.Generic;
using Elravan.Common;

namespace Evtedor.Gui.Controllers.ChestInfo
{
    /// <summary>
    /// Simplified version of BattleEndRewardAnimator.cs
    /// Creates several chests too when waiting for chest opening task results.
    /// </summary>
    public interface IOpenChestSequence : IModelService
    {
        /// <summary>
        /// onComplete and onError are optional; Complete and Error can also be assigned as
        /// properties.
        /// </summary>
        void Start(List<OpenChestTask> tasks, Action<IBattleEndRewardAnimationTask> onComplete = null, Action<IBattleEndRewardAnimationTask> onError = null);
        bool IsRunning { get; }

        Action<IBattleEndRewardAnimationTask> Complete { get; set; }
        Action<IBattleEndRewardAnimationTask> Error { get; set; }

        /// <summary>
        /// Takes a thread cap and a TaskQueueMode for the chest-opening tasks.
        /// </summary>
        void Init(int maxThreads, TaskQueueMode mode);
    }
}
