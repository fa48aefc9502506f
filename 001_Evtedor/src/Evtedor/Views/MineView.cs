/*
 * Defense view for the mine. Its menu holds only the Info button, because the base button method
 * is never called.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;

using Evtedor.Fx;
using Evtedor.Audio;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Tools;
using Evtedor.Views.Behaviours;
using Evtedor.Common;

using Elravan.Gui;
using Elravan.Log;

namespace Evtedor.Views
{
	public class MineView : DefenseMapItemView<MineModel>
	{
		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
		{
			buttons.Add(CanvasButtonType.Info, OnInfoViewed);
		}
	}
}
