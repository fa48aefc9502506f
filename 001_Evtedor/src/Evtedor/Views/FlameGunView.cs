/*
 * Flame gun view using the shared defense item behaviour unchanged.
 */
namespace Evtedor.Views
{
    using Evtedor.Models;

    public class FlameGunView : DefenseMapItemView<FlameGunModel>
    {
    }
}
