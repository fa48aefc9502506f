/*
 * Internal carousel content: clear, init, show an item (highlighted by default, with an optional
 * callback), animate, lock scrolling.
 */
using System;

namespace Evtedor.Gui.Controllers.Heroes.Select
{
    internal interface IScreenCarouselContent
    {
        void Clear();
        void Init();
        void ShowItem(string element, bool highlight = true, Action cb = null);
        void TryAnimate(bool isDialogOpened);
        void LockScroll(bool value);
    }
}
