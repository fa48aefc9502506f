/*
 * Creates a carousel item for TData under a parent RectTransform.
 */
using UnityEngine;

namespace Evtedor.Gui
{
    public interface ICarouselFactory<TData>
    {
        ICarouselItem<TData> Create(RectTransform parent);
    }
}
