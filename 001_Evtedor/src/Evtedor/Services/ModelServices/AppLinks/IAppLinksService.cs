/*
 * Providers report link strings through GotAppLink. The service receives providers as Func<T>
 * factories, so it chooses when to build them.
 */
using System;

namespace Evtedor.Services.ModelServices.AppLinks
{
    public interface IAppLinkProvider : IDisposable
    {
        event Action<string> GotAppLink;
        void Init();
    }

    public interface IAppLinkService : IDisposable
    {
        void RegisterLinkProvider<T>(Func<T> factory) where T : IAppLinkProvider;

        void HandleStoredLinks();
    }
}
