/*
 * Dialog tied to the active gem sale. It runs a countdown bar to the sale's end and closes itself
 * at that moment through a global tick. GoToMarket closes it early and opens the gem sale; the
 * tick is disposed with the dialog.
 */
using System;
using Elravan.Common;
using Elravan.SharedLogic;
using Evtedor.Gui.Controllers.Elements;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
	[Resource("Gui/GemReceivedDialog")]
	public class GemReceivedDialog : GuiController
	{
		[SerializeField] private TimeProgressBar _timer;

		ITickEvent _tick;
		
		public void Init()
		{
			var time = _logic.TimeProvider.GetTime();
			// A sale without an end time yields 0.
			var endTime = (long) _dataCenter.SalesModel.GetActiveGemSale().type.gem.gemEndTime.GetValueOrDefault();
			var timeLeft = endTime - time;
			_tick = _logic.GlobalTicks.AddAt(endTime, Close);

			_timer.StartTick(timeLeft, 0);
		}
		
		public void GoToMarket()
		{
			Close();
			ScreenPlayerMarket.GoToGemSale(_logic, _dataCenter, _guiManager);
		}

		protected override void OnDispose()
		{
			base.OnDispose();
			if (_tick != null)
			{
				_tick.Dispose();
			}

			_tick = null;
		}
	}
}
