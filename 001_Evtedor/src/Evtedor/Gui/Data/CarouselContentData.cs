/*
 * Base for carousel items, with a highlight flag that raises HighlightChanged on every assignment.
 */
namespace Evtedor.Gui.Data
{
    using System;

    public abstract class CarouselContentData
    {
        private bool _highlight;

        public event Action<bool> HighlightChanged;

        public bool Highlight
        {
            get
            {
                return _highlight;
            }

            set
            {
                // The event fires even when the value has not changed.
                _highlight = value;
                if (HighlightChanged != null) HighlightChanged(_highlight);
            }
        }
    }
}
