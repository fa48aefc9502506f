/*
 * Who holds a global-map cell; Npc is the zero default.
 */
namespace Evtedor.GlobalMap
{
    public enum CellOwner
    {
        Npc,
        Player
    }
}
