/*
 * A headhunting event state indicator whose logic lives in its view model.
 */
namespace Evtedor.Gui.Controllers.Clans
{
    public class HeadhuntingIndicatorView : EventStateIndicatorView<HeadhuntingIndicatorViewModel>
    {
    }
}
