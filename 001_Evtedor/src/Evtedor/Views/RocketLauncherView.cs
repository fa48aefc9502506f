/*
 * Defense map item view for the rocket launcher model, adding nothing.
 */
using Evtedor.Models;

namespace Evtedor.Views
{
    public class RocketLauncherView : DefenseMapItemView<RocketLauncherModel>
    {
    }
}
