/*
 * Base for screens that show CarouselContentData entries in a carousel. Subclasses fill _entries,
 * build items through Create and map a def id to an entry through GetScrollEntry. SetContainer
 * must come before any use of the service properties, which resolve ISharedLogic, IDataCenter and
 * IGuiManager from the container on every access. Init builds the carousel once over _entries, and
 * Clear tears it down so a later Init rebuilds it. TryAnimate needs SetAnimator to have supplied a
 * ListAnimator first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Evtedor.Gui.Controllers.Heroes.Select;
using Elravan.Common;
using Evtedor.Gui.Data;
using Evtedor.Gui.Data.Heroes;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;

namespace Evtedor.Gui.Controllers
{
    internal abstract class ScreenCarouselContent<T> : MonoBehaviour, IScreenCarouselContent, ICarouselFactory<T>, IContainerDependent where T:CarouselContentData
    {
        #pragma warning disable 169, 649

        [SerializeField]
        protected GameObject _itemPrefab;
        [SerializeField]
        protected Carousel.CarouselScroller _scrollRect;

        #pragma warning restore 169, 649

        protected Carousel<T> _carousel;
        protected readonly List<T> _entries = new List<T>();
        protected ListAnimator _animator;
        protected IServiceContainer _container;

        protected ISharedLogic _logic
        {
            get
            {
                return _container.Use<ISharedLogic>();
            }
        }

        protected IDataCenter _dataCenter
        {
            get
            {
                return _container.Use<IDataCenter>();
            }
        }

        protected IGuiManager _guiManager
        {
            get
            {
                return _container.Use<IGuiManager>();
            }
        }

        public void SetAnimator(ListAnimator animator)
        {
            _animator = animator;
        }

        public virtual void Init()
        {
            // Repeated Init calls keep the existing carousel, which is handed this same _entries
            // list object.
            if (_carousel == null)
            {
                _carousel = new Carousel<T>(_scrollRect, this);
                _carousel.Init(_entries);
            }
        }

        public virtual void Clear()
        {
            if (_carousel != null)
            {
                _carousel.Clear();
            }
            // Nulling the field lets the next Init build a fresh carousel.
            _carousel = null;

            _scrollRect.StopMovement();
            // Stops any scroll motion and puts the content back at offset zero.
            _scrollRect.Content.anchoredPosition = Vector2.zero;

            _entries.Clear();
            if (_animator != null)
            {
                _animator.Clear();
            }
        }

        public virtual void ShowItem(string element, Boolean highlight = true, Action cb = null)
        {
            // An unknown id yields null, which is still passed to ScrollTo; only a found entry
            // gets its Highlight flag set.
            var elemData = GetScrollEntry(element);
            if (elemData != null) 
                elemData.Highlight = highlight;

            _carousel.ScrollTo(elemData, cb);
        }

        public abstract ICarouselItem<T> Create(RectTransform parent);
        protected abstract T GetScrollEntry(string defId);

        public void TryAnimate(bool isDialogOpened)
        {
            // Gathers the IListAnimatedItem components under the scroll content at call time, so
            // items created since the last call are included.
            _animator.Init(_scrollRect.Content.GetComponentsInChildren(typeof(IListAnimatedItem)).Cast<IListAnimatedItem>(), () => 0);
            _animator.TryAnimate(isDialogOpened);
        }

        public void LockScroll(bool value)
        {
            _scrollRect.enabled = !value;
        }

        public void SetContainer(IServiceContainer container)
        {
            _container = container;

            // Subclasses override OnContainerSet to act once services are available.
            OnContainerSet();
        }

        public virtual void OnContainerSet()
        {
        }

        public bool HasContainer
        {
            get
            {
                return _container != null; 
            }
        }

        public void ShareContainer(IContainerDependent to)
        {
            to.SetContainer(_container);
        }
    }
}
