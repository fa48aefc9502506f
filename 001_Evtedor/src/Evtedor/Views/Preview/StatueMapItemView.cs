/*
 * Statue view whose buttons controller adds its own menu buttons to the same dictionary after the
 * base buttons.
 */
using System.Collections.Generic;
using Evtedor.Models.ClanBase;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using Evtedor.Models;

namespace Evtedor.Views.Preview
{
    public class StatueMapItemView : MapItemView<StatueMapItemModel>
	{
		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttons)
		{
			base.AddMenuButtons(buttons);
            _buttonsController.AddMenuButtons(buttons);
		}
	}
}
