/*
 * Carousel entry that Init fills with TData, Clear empties and Dispose releases.
 */
using System;
using UnityEngine;

namespace Evtedor.Gui
{
    public interface ICarouselItem<TData> : IDisposable
    {
        TData Data { get; }
        RectTransform Rect { get; }
        void Init(TData data);
        void Clear();
    }
}
