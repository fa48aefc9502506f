/*
 * Defense map item view for the sniper tower model, adding nothing.
 */
using Evtedor.Models;

namespace Evtedor.Views
{
    public class SniperTowerView : DefenseMapItemView<SniperTowerModel>
    {
    }
}
