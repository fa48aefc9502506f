using Evtedor.Models;

namespace Evtedor.Views
{
    public class SupplyMapItemView : MapItemView<SupplyMapItemModel>
    {
    }
}
