using Elravan.Log;

namespace Evtedor.Gui
{
    /// <summary>
    /// The game's log areas, as the Tracer's tag bits.
    /// </summary>
    public enum Tags : long
    {
        Ads = TagType.Ads
    }
}
