/*
 * Outpost map view whose menu holds only the Info button, since the base button list is never
 * requested.
 */
using System.Collections.Generic;

using UnityEngine.Events;

using Evtedor.Models;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;

namespace Evtedor.Views
{
	public class OutpostView : MapItemView<OutpostModel>
	{
		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
		{
			buttons.Add(CanvasButtonType.Info, OnInfoViewed);
		}
	}
}
