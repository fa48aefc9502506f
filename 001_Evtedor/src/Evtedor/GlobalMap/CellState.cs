/*
 * Global-map cell states; Open is zero and Selected is last.
 */
namespace Evtedor.GlobalMap
{
    public enum CellState
    {
        Open,
        Unavailable,
        Locked,
        Selected
    }
}
