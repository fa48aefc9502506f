/*
 * Map item view for the supply model with no own behaviour.
 */
using Evtedor.Models;
using Evtedor.Views.Common;

namespace Evtedor.Views
{
    public class SupplyMapItemView : MapItemView<SupplyMapItemModel>
    {
    }
}
