/*
 * Builds carousel items by having the GUI manager show a TView component under the given
 * RectTransform and returning it as the item. If a parent view model was supplied, the new view's
 * view model is linked to it first.
 */
using Elravan.Common;
using Evtedor.Services.ViewServices;
using UnityEngine;
using Evtedor.Common;

namespace Evtedor.Gui
{
    public class CarouselViewFactory<TData, TView> : ICarouselFactory<TData>
        where TView : IGuiView, ICarouselItem<TData>
    {
        private readonly IGuiManager _guiManager;
        private readonly IViewModel _parentViewModel;

        public CarouselViewFactory(IGuiManager guiManager, IViewModel parentViewModel)
        {
            _guiManager = guiManager;
            _parentViewModel = parentViewModel;
        }

        /// <summary>
        /// Leaves the parent view model null, so Create skips the parent link.
        /// </summary>
        public CarouselViewFactory(IGuiManager guiManager) : this(guiManager, null)
        {
        }

        public ICarouselItem<TData> Create(RectTransform parent)
        {
            var view = _guiManager.ShowComponent<TView>(parent, null, null);
            
            if (_parentViewModel != null)
            {
                view.GetViewModel().SetParent(_parentViewModel);
            }
            
            return view;
        }
    }
}
