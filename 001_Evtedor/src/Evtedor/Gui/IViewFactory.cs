/*
 * Creates views by generic type or by Type, with an optional view model and Enum condition;
 * needInstantiate defaults to true, and Init supplies the resource storage.
 */
using Elravan.Common;
using Elravan.Common.Resources;
using System;

namespace Evtedor.Gui
{
    public interface IViewFactory : IServiceBase 
    {
        T CreateView<T>(IViewModel viewModel = null, Enum condition = null) where T : IView;
        IView CreateView(Type guiType, IViewModel viewModel = null, Enum condition = null, bool needInstantiate = true);
        void Init(IResourceStorage resources);
    }
}
