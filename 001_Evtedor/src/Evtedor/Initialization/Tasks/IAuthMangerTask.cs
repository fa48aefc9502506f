/*
 * Loading task that exposes the auth manager it works with.
 */
using Elravan.Auth;

namespace Evtedor.Initialization.Tasks
{
    public interface IAuthMangerTask : ILoadingTask
    {
        IAuthManager AuthManager { get; }
    }
}
