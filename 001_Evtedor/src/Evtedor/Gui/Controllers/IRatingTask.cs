using Elravan.Common;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// A step of loading a rating or a top list, run by a task queue.
    /// </summary>
    public interface IRatingTask : ITask<IRatingTask>
    {
    }
}
