/*
 * Base for one choosable logo part in a carousel. It stores the item's data, shows a selection
 * marker, and raises Select when the item becomes selected.
 */
using System;
using Evtedor.Gui;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    public abstract class LogoPartElement<T> : MonoBehaviour, ISelectable, ICarouselItem<T>
    {
        [SerializeField]
        protected Image _image;
        [SerializeField]
        protected Image _selectedObject;

        public event Action<ISelectable> Select;
        private bool _selected;

        /// <summary>
        /// Always updates the marker, but raises Select only on a false to true change. Setting
        /// true again, or setting false, raises nothing.
        /// </summary>
        public bool Selected
        {
            set
            {

                bool wasSelected = _selected;
                _selected = value;
                _selectedObject.gameObject.SetActive(_selected);
                if (!wasSelected && _selected && Select != null) Select(this);
            }
            get { return _selected; }
        }
        public RectTransform Rect
        {
            get { return transform as RectTransform; }
        }

        public T Data { get; private set; }

        public virtual void Init(T item)
        {
            Data = item;
        }
        public virtual void Clear()
        {
        }
        /// <summary>
        /// Disposing only runs Clear, so subclasses put their cleanup there.
        /// </summary>
        public void Dispose()
        {
            Clear();
        }

        public void OnClicked()
        {
            Selected = true;
        }
    }
}
