/*
 * Defense map item view for the time tower model, adding nothing.
 */
using Evtedor.Models;

namespace Evtedor.Views
{
    public class TimeTowerView : DefenseMapItemView<TimeTowerModel>
    {
    }
}
