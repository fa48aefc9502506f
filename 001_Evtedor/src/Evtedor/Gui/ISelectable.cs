/*
 * Selectable item with a Selected state and a Select event carrying an ISelectable.
 */
using System;

namespace Evtedor.Gui
{
    public interface ISelectable
    {
        event Action<ISelectable> Select;
        bool Selected { get; set; }
    }
}
