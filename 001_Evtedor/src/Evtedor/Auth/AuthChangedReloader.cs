/*
 * Reloads the whole app through GameStateManager when authorization data changes.
 */
using Elravan.Auth;

namespace Evtedor.Auth
{
    public class AuthChangedReloader : IAppReloader
    {
        public void ReloadApp()
        {
            GameStateManager.ReloadApp("Auth data changed");
        }
    }
}
