/*
 * Loading step with a weight, progress, loading text, error message and code, and a flag for
 * sending a loading event.
 */
using Elravan.Common;

namespace Evtedor.Initialization
{
    public interface ILoadingTask : ITask<ILoadingTask>
    {
        int Weight { get; }
        string ErrorMsg { get; }
        string ErrorCode { get; }
        float Progress { get; }
        string LoadingText { get; }
        bool SendLoadingEvent { get; }
    }
}
