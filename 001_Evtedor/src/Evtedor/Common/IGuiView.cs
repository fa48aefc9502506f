using Elravan.Gui;

namespace Evtedor.Common
{
    /// <summary>
    /// A view the gui manager shows and stacks: a view with a view model that is also a gui element.
    /// </summary>
    public interface IGuiView : IView, IGuiElement
    {
        bool IsModal { get; set; }
    }
}
