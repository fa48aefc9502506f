/*
 * Builds a map slot view from a slot model and the name of its main prefab.
 */
using Evtedor.Common;
using Evtedor.Models;

namespace Evtedor.Views.Common
{
    public interface IMapSlotViewFactory
    {
        MapSlotView Create(MapSlotModel def, string mainPrefabName);
    }
}
