/*
 * Clan log kinds numbered from 1, so zero names no member.
 */
namespace Evtedor.Gui.Controllers
{

    public enum ClanLogType
    {
        Damage = 1,
        Speedup = 2,
        Donate = 3
    }

}
