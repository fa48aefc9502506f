/*
 * Headquarters preview built on the sniper tower preview; its override only calls the base and
 * changes nothing.
 */
using Evtedor.Models;
using Evtedor.Views.Common;
using Evtedor.Views.Behaviours;

namespace Evtedor.Views.Preview
{
	public class HeadquartersPreview : SniperTowerPreview
	{
		protected override void OnMapObjectInited()
		{
			base.OnMapObjectInited();
		}
	}
}
