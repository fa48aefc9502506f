using Evtedor.Models;
using Evtedor.Views.Common;

namespace Evtedor.Views
{
    /// <summary>
    /// Command post building; it shows and behaves as any map item.
    /// </summary>
    public class CommandPostView : MapItemView<CommandPostModel>
    {
    }
}
