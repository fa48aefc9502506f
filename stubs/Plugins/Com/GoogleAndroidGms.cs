// Stand-in for the Google Play services Java bindings (Com.Google.Android.Gms.*): the types that the
// binding sources kept in 001_Evtedor/src/Com/Google (compiled into this assembly) name. Nothing in
// the client calls them.
namespace Com.Google.Android.Gms.Common.Api
{
    public interface PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }

    public class Status
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface PlayerStats
    {
    }

    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
