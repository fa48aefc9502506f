/*
 * Categories of game objects, starting from Battle at zero.
 */
namespace Evtedor
{
    public enum GoType
    {
        Battle,
        Common,
        Location,
        Obstacles,
        GlobalMap
    }
}
