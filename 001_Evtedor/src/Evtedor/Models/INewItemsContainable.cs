/*
 * Supplies next-level item entries and a flag choosing a state view.
 */
using System.Collections.Generic;

using Evtedor.Gui.Data;

namespace Evtedor.Models
{
    public interface INewItemsContainable
    {
        List<NextLevelItemEntry> GetNewLevelItems();
        bool UseStateView { get; }
    }
}
