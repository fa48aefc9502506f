/*
 * What a hero is doing; Free is the zero default.
 */
namespace Evtedor.Models
{
    public enum HeroActionType
    {
        Free, // Some empty animation
        Base,
        Squad,
        Mine,
        Select,
        Carrier,
        NpcChain
    }
}
