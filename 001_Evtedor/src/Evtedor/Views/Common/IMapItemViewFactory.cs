/*
 * Builds an item view for a map item model under a given parent game object.
 */
using UnityEngine;
using Evtedor.Common;
using Evtedor.Models;

namespace Evtedor.Views.Common
{
    public interface IMapItemViewFactory
    {
        IMapItemView Create(GameObject parent, IMapItemModel model);
    }
}
