/*
 * Abstract carousel content base for hero selection screen entries; it adds no members.
 */
namespace Evtedor.Gui.Data.Heroes
{
    public abstract class ScreenHeroSelectData : CarouselContentData
    {
        protected ScreenHeroSelectData()
        {}
    }
}
