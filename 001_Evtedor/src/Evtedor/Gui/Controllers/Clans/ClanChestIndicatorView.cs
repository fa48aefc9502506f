/*
 * Indicator view bound to the clan chest indicator view model.
 */
namespace Evtedor.Gui.Controllers.Clans
{
	public class ClanChestIndicatorView : EventStateIndicatorView<ClanChestIndicatorViewModel>
	{
	}
}
