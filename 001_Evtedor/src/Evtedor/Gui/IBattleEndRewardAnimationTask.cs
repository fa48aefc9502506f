using Elravan.Common;

namespace Evtedor.Gui
{
    /// <summary>
    /// A step of showing rewards (opening a chest, a pack), run one after another by a task queue.
    /// </summary>
    public interface IBattleEndRewardAnimationTask : ITask<IBattleEndRewardAnimationTask>
    {
    }
}
