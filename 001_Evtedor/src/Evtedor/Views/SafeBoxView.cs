/*
 * Map item view for the safe box model with no own behaviour.
 */
using Evtedor.Models;
using Evtedor.Views.Common;

namespace Evtedor.Views
{
    public class SafeBoxView : MapItemView<SafeBoxModel>
    {
    }
}
