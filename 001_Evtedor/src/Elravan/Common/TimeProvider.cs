using System;

namespace Elravan.Common
{
    /// <summary>
    /// Server time in milliseconds since the Unix epoch: the local clock shifted by the offset
    /// measured at the last Sync.
    /// </summary>
    public class TimeProvider
    {
        private static readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private long _offset;

        public long GetTime()
        {
            return LocalTime() + _offset;
        }

        public void Sync(long serverTime)
        {
            _offset = serverTime - LocalTime();
        }

        private static long LocalTime()
        {
            return (long) (DateTime.UtcNow - _epoch).TotalMilliseconds;
        }
    }
}
