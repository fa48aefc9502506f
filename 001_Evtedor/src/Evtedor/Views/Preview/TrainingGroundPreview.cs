/*
 * Training ground preview that shows no battle stats, returning an empty stats object.
 */
using Evtedor.Models;
using Evtedor.Views.Common;

namespace Evtedor.Views.Preview
{
    public class TrainingGroundPreview : MapItemPreview<IMapItemModel>
    {
        protected override MapItemViewBattleStats GetObjectStats()
        {
            return new MapItemViewBattleStats();
        }
    }
}
