/*
 * Adds element updates, a closing flag and ReturnHome and Refresh events to carousel content.
 */
using System;

namespace Evtedor.Gui.Controllers.Heroes.Select
{
    internal interface IScreenHeroSelectContent : IScreenCarouselContent
    {
        void UpdateElement(string element);
        bool IsClosing { get; set; }

        event Action ReturnHome;
        event Action Refresh;
    }
}
