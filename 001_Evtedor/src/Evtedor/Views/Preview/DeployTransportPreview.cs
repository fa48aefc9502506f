/*
 * Preview for deploying a transport; it shows empty battle stats and no level text.
 */
using Evtedor.Models;
using Evtedor.Views.Common;
using Evtedor.Views.Behaviours;

namespace Evtedor.Views.Preview
{
	internal class DeployTransportPreview : MapItemPreview<IMapItemModel>
	{
		protected override MapItemViewBattleStats GetObjectStats()
		{
			return new MapItemViewBattleStats();
		}

		protected override string GetObjectLevelText()
		{
			return string.Empty;
		}
	}
}
