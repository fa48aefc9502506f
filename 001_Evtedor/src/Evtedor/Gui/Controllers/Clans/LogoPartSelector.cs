/*
 * Carousel-backed picker for one logo part. Init sets the header, creates a selection group and a
 * carousel, and the carousel calls back into Create to build each item from the prefab. Subclasses
 * add the items they create to the group. When the group's selection changes, the selected item's
 * data is passed on through Select.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using Evtedor.Gui;
using Evtedor.Gui.Carousel;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    abstract class LogoPartSelector<T> : MonoBehaviour, ICarouselFactory<T>
    {
        [SerializeField]
        private GameObject _logoPartPrefab;
        [SerializeField]
        private Text _header;
        [SerializeField]
        private CarouselHorizontalScroller _scroller;

        public event Action<T> Select;

        protected SelectableGroup _group;
        private Carousel<T> _carousel;
        protected int _itemWidth;

        public virtual ICarouselItem<T> Create(RectTransform parent)
        {
            var item = _logoPartPrefab.InstantiateInParent(parent, false);
            return item.GetComponent(typeof(ICarouselItem<T>)) as ICarouselItem<T>;
        }

        /// <summary>
        /// The group must exist before _carousel.Init, because building items calls Create, and
        /// subclasses add items to _group there. A defaultSelected below zero leaves nothing
        /// selected.
        /// </summary>
        public void Init(string header, List<T> items, int defaultSelected = -1)
        {
            _header.text = header;
            _group = new SelectableGroup();
            _group.Changed += OnItemChanged;
            _carousel = new Carousel<T>(_scroller, this);
            _carousel.Init(items);
            if (defaultSelected >= 0)
                _group.Select(defaultSelected);
            // The prefab's minimum layout width becomes the step size that subclasses use for
            // stepwise scrolling.
            _itemWidth = (int)_logoPartPrefab.GetComponent<LayoutElement>().minWidth;

            StartCoroutine(OnLayoutUpdated());
        }

        /// <summary>
        /// Waits until the end of the frame so layout has sized the content, then enables scrolling
        /// only when the content is wider than the viewport.
        /// </summary>
        private IEnumerator OnLayoutUpdated()
        {
            yield return new WaitForEndOfFrame();
            bool overflown = _scroller.Content.rect.width > _scroller.ViewRect.rect.width;
            _scroller.enabled = overflown;
        }

        private void OnItemChanged(ISelectable selectable)
        {
            if (Select != null)
                Select(((ICarouselItem<T>)selectable).Data);
        }

        /// <summary>
        /// Disposes the group and drops every Select subscriber when the picker is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            if (_group != null) 
                _group.Dispose();
            Select = null;
        }
    }
}
