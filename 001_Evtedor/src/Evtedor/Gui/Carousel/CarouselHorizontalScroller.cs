namespace Evtedor.Gui.Carousel
{
    /// <summary>
    /// A carousel scroller whose items stand side by side.
    /// </summary>
    public class CarouselHorizontalScroller : CarouselScroller
    {
        protected virtual void Awake()
        {
            horizontal = true;
            vertical = false;
        }
    }
}
