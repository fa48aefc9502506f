/*
 * Reserve connection progress; None and Normal are both zero.
 */
namespace Evtedor.Configuration
{
    public enum ReserveConnectionState
    {
        None,
        Normal = None,
        TryUseReserve,
        ReserveSuccess,
        ReserveFailed,
    }
}
