/*
 * Clan deploy outcome or availability; Success is the zero default.
 */
namespace Evtedor.Gui.Data
{
    public enum ClanDeployState
    {
        Success,
        Fail,
        Available,
        Unavailable
    }
}
