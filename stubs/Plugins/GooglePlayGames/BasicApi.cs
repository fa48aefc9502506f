// Stand-in for Google Play Games services (GooglePlayGames.*): the client configuration and its
// builder, the achievements UI status, and the types that the SDK sources kept in
// 001_Evtedor/src/GooglePlayGames name (compiled into this assembly) and that nothing calls.
namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        internal bool RequestsServerAuthCode { get; private set; }

        public class Builder
        {
            private readonly PlayGamesClientConfiguration _configuration = new PlayGamesClientConfiguration();

            /// <summary>
            /// Sign-in then also yields a server auth code.
            /// </summary>
            public Builder RequestServerAuthCode(bool forceRefresh)
            {
                _configuration.RequestsServerAuthCode = true;
                return this;
            }

            public Builder RequestIdToken()
            {
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return _configuration;
            }
        }
    }

    public enum UIStatus
    {
        Valid,
        NotAuthorized,
    }

    public enum CommonStatusCodes
    {
    }

    public enum ResponseStatus
    {
    }

    public class PlayerStats
    {
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration
    {
    }
}

namespace GooglePlayGames
{
    public interface TokenClient
    {
    }
}
