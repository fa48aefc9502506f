using System;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Gui.Carousel;
using UnityEngine;

namespace Evtedor.Gui
{
    /// <summary>
    /// Shows a list of data in a scroller: one item per entry, made by the factory and laid out
    /// one after another along the scroller's axis (each entry the size given, or that of the
    /// first item). swapUpdate tells that the items were bound to data anew. A list its owner changes
    /// in place stays bound: scrolling shows the entries it holds then.
    /// </summary>
    public class Carousel<T>
    {
        private readonly CarouselScroller _scroller;
        private readonly ICarouselFactory<T> _factory;
        private readonly Action<ICarouselItem<T>> _onCreate;
        private Vector2? _size;
        private readonly List<ICarouselItem<T>> _items = new List<ICarouselItem<T>>();
        private IEnumerable<T> _data;

        public event Action swapUpdate;

        public Carousel(CarouselScroller scroller, ICarouselFactory<T> factory, Action<ICarouselItem<T>> onCreate = null, Vector2? size = null)
        {
            _scroller = scroller;
            _factory = factory;
            _onCreate = onCreate;
            _size = size;
        }

        private bool Vertical
        {
            get { return _scroller.vertical; }
        }

        /// <summary>
        /// Shows the data, scrolled to the entry at index, then calls onFilled.
        /// </summary>
        public void Init(IEnumerable<T> data, Action onFilled = null, int? index = 0)
        {
            _data = data;
            ClearItems();
            Fill(data);
            if (index > 0 && index < _items.Count)
                _scroller.ScrollTo(_items[index.Value].Rect);
            if (onFilled != null)
                onFilled();
        }

        /// <summary>
        /// Shows the data in place of the old, keeping the scroll position.
        /// </summary>
        public void Update(IEnumerable<T> data)
        {
            _data = data;
            var position = _scroller.Content.anchoredPosition;
            ClearItems();
            Fill(data);
            _scroller.Content.anchoredPosition = position;
        }

        /// <summary>
        /// Shows the entries the bound data holds now, where they differ from those shown.
        /// </summary>
        private void Sync()
        {
            if (_data != null && !_data.SequenceEqual(_items.Select(i => i.Data)))
                Update(_data);
        }

        private void Fill(IEnumerable<T> data)
        {
            foreach (var entry in data)
            {
                var item = _factory.Create(_scroller.Content);
                if (_onCreate != null)
                    _onCreate(item);
                item.Init(entry);
                var size = (_size ?? (_size = item.Rect.rect.size)).Value;
                item.Rect.anchoredPosition = Vertical ? new Vector2(0f, -_items.Count * size.y) : new Vector2(_items.Count * size.x, 0f);
                _items.Add(item);
            }
            var count = _items.Count;
            var itemSize = _size ?? Vector2.zero;
            var content = _scroller.Content;
            content.SetSizeWithCurrentAnchors(Vertical ? RectTransform.Axis.Vertical : RectTransform.Axis.Horizontal, count * (Vertical ? itemSize.y : itemSize.x));
            if (swapUpdate != null)
                swapUpdate();
        }

        /// <summary>
        /// Clears and destroys the items.
        /// </summary>
        public void ClearItems()
        {
            foreach (var item in _items)
            {
                item.Clear();
                item.Dispose();
                var rect = item.Rect;
                if (rect != null)
                    UnityEngine.Object.Destroy(rect.gameObject);
            }
            _items.Clear();
        }

        public void Clear()
        {
            ClearItems();
            ResetScroller();
        }

        public void ResetScroller()
        {
            _scroller.StopMovement();
            _scroller.Content.anchoredPosition = Vector2.zero;
        }

        public void ScrollTo(T data, Action onScrolled = null)
        {
            Sync();
            var item = _items.FirstOrDefault(i => EqualityComparer<T>.Default.Equals(i.Data, data));
            if (item != null)
                _scroller.ScrollTo(item.Rect);
            if (onScrolled != null)
                onScrolled();
        }

        /// <summary>
        /// The index of the first entry in view.
        /// </summary>
        public int GetFirstIndex()
        {
            var size = _size ?? Vector2.zero;
            var step = Vertical ? size.y : size.x;
            if (step <= 0f)
                return 0;
            var offset = Vertical ? _scroller.Content.anchoredPosition.y : -_scroller.Content.anchoredPosition.x;
            return Mathf.Clamp((int)(offset / step), 0, Mathf.Max(0, _items.Count - 1));
        }

        /// <summary>
        /// Whether the entry's item is in view.
        /// </summary>
        public bool Displays(T data)
        {
            Sync();
            var index = _items.FindIndex(i => EqualityComparer<T>.Default.Equals(i.Data, data));
            if (index < 0)
                return false;
            var size = _size ?? Vector2.zero;
            var view = _scroller.ViewRect.rect.size;
            var visible = Vertical ? (size.y > 0 ? Mathf.CeilToInt(view.y / size.y) : _items.Count) : (size.x > 0 ? Mathf.CeilToInt(view.x / size.x) : _items.Count);
            var first = GetFirstIndex();
            return index >= first && index < first + Mathf.Max(1, visible);
        }
    }
}
