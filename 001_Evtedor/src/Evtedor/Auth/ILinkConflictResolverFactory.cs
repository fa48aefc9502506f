using System;
using Elravan.Auth;

namespace Evtedor.Auth
{
    /// <summary>
    /// Makes the UI the auth manager shows while linking accounts: the conflict resolvers and the
    /// loading screen.
    /// </summary>
    public interface ILinkConflictResolverFactory
    {
        ILinkConflictResolver CreatePrimarySelector();
        ILinkConflictResolver CreatePrimaryRelink();
        ILinkConflictResolver CreateSecondarySelector();
        ILinkConflictResolver CreateSecondaryRelink();
        ILoadingUiPresenter CreateLoadingUi();
    }

    /// <summary>
    /// Lets the player choose between the current account and the other one that owns the link;
    /// onResolved gets the chosen one.
    /// </summary>
    public interface ILinkConflictResolver
    {
        void Show(AuthData current, AuthData other, Action<AuthData> onResolved, Action onCancel = null);
    }

    public interface ILoadingUiPresenter
    {
        void Show();
        void Close();
    }

    /// <summary>
    /// Restarts the app, e.g. after the signed-in account changed.
    /// </summary>
    public interface IAppReloader
    {
        void ReloadApp();
    }
}
