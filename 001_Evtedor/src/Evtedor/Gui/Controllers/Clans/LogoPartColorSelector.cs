/*
 * Builds colour carousel items and adds each to the selection group. The cast requires the prefab
 * to carry a LogoColorElement.
 */
using Evtedor.Gui;
using Evtedor.Utils;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Clans
{
    class LogoPartColorSelector : LogoPartSelector<int>
    {
        public override ICarouselItem<int> Create(RectTransform parent)
        {
            var element = (LogoColorElement) base.Create(parent);
            _group.Add(element);
            return element;
        }
    }
}
