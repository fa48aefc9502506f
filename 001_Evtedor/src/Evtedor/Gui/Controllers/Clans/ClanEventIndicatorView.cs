/*
 * Binds the generic event state indicator view to the clan event view model.
 */
namespace Evtedor.Gui.Controllers.Clans
{
    public class ClanEventIndicatorView : EventStateIndicatorView<ClanEventStateIndicatorViewModel>
    {
    }
}
