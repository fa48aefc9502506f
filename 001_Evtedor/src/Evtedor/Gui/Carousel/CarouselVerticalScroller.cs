namespace Evtedor.Gui.Carousel
{
    /// <summary>
    /// A carousel scroller whose items stand one below the other.
    /// </summary>
    public class CarouselVerticalScroller : CarouselScroller
    {
        protected virtual void Awake()
        {
            horizontal = false;
            vertical = true;
        }
    }
}
