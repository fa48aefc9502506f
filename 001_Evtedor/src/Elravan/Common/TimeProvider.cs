// System.TimeProvider has the same name, and files import both System and Elravan.Common.
global using TimeProvider = Elravan.Common.TimeProvider;
using System;
using System.Diagnostics;

namespace Elravan.Common
{
    /// <summary>
    /// Times in milliseconds since the Unix epoch. GetTime is the local clock shifted by the offset
    /// measured at the last Sync; GetServerTime is the synced server time plus the time since then
    /// on a monotonic clock, so changes of the device clock do not move it.
    /// </summary>
    public class TimeProvider
    {
        private static readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private readonly Stopwatch _sinceSync = new Stopwatch();
        private long _offset;
        private long _serverTime;

        public bool ServerSynced { get; private set; }

        public long GetTime()
        {
            return LocalTime() + _offset;
        }

        public long GetServerTime()
        {
            return _serverTime + _sinceSync.ElapsedMilliseconds;
        }

        public void Sync(long serverTime)
        {
            _offset = serverTime - LocalTime();
            _serverTime = serverTime;
            _sinceSync.Restart();
            ServerSynced = true;
        }

        private static long LocalTime()
        {
            return (long) (DateTime.UtcNow - _epoch).TotalMilliseconds;
        }
    }
}
