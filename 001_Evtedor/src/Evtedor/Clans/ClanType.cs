/*
 * Whether a clan is open or closed; Opened is the zero default.
 */
namespace Evtedor.Clans
{
    public enum ClanType
    {
        Opened,
        Closed
    }
}
