using System;
using Elravan.Common;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ModelServices.ScientificRevenue;
using Evtedor.SharedLogic;

namespace Elravan.Payments.Android
{
	/// <summary>
	/// Tells revenue analytics of a purchase made from one of its payment walls: a product marked
	/// sr, bought while the player's state names the wall and slot it was chosen from.
	/// </summary>
	public abstract class NotifySrTaskBase : ICommonTask
	{
		private readonly ISharedLogic _logic;
		private readonly IScientificRevenueService _service;

		protected NotifySrTaskBase(string sku, Payment payment, ISharedLogic logic, IScientificRevenueService service)
		{
			Sku = sku;
			Payment = payment;
			_logic = logic;
			_service = service;
		}

		public Action<ICommonTask> Complete { get; set; }
		public Action<ICommonTask> Error { get; set; }

		protected string Sku { get; private set; }
		protected Payment Payment { get; private set; }
		protected bool IsSrPayment { get; private set; }
		protected string WallId { get; private set; }
		protected int DisplayPosition { get; private set; }
		protected ISrNotifier Notifier { get { return _service.Notifier; } }

		public virtual void Start()
		{
			var self = _logic.Data.self;
			WallId = self.srPaymentWallId;
			DisplayPosition = self.srPaymentSlotId ?? 0;
			IsSrPayment = _service != null && WallId != null && _logic.Defs.products[Sku].sr == true;
		}

		public void Stop()
		{
		}

		protected void CompleteTask()
		{
			if (Complete != null)
				Complete(this);
		}
	}
}
