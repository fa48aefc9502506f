using System;
using Elravan.Common;
using Elravan.Server;
using Evtedor.SharedLogic;
using Evtedor.Statistic;

namespace Elravan.Payments
{
	/// <summary>
	/// Asks the server to finish the payment with the given purchase id (it credits the purchase),
	/// then lets the offer handler show what the purchase brought.
	/// </summary>
	public class CheckStatusTask : ICommonTask
	{
		private readonly ISharedLogic _logic;
		private readonly IPurchaseIdProvider _purchaseIdProvider;
		private readonly IOfferEventHandler _offerEventHandler;
		private readonly string _currency;
		private readonly int _price;
		private ServerCommandTask _commandTask;

		public CheckStatusTask(ISharedLogic logic, IPurchaseIdProvider purchaseIdProvider, IOfferEventHandler offerEventHandler, string currency, int price)
		{
			_logic = logic;
			_purchaseIdProvider = purchaseIdProvider;
			_offerEventHandler = offerEventHandler;
			_currency = currency;
			_price = price;
		}

		public Action<ICommonTask> Complete { get; set; }
		public Action<ICommonTask> Error { get; set; }

		public void Start()
		{
			_commandTask = _logic.ServerCommands.CheckPaymentStatus(_purchaseIdProvider.PurchaseId.ToString(), _currency, _price, () =>
			{
				if (_offerEventHandler != null)
					_offerEventHandler.StartQueue();
				if (Complete != null)
					Complete(this);
			});
			_commandTask.ErrorUnique = task =>
			{
				if (Error != null)
					Error(this);
			};
		}

		public void Stop()
		{
			if (_commandTask != null)
				_commandTask.Clear();
		}
	}

	/// <summary>
	/// A purchase id already known, e.g. from the pending payments of the player's state.
	/// </summary>
	public class PurchaseIdProvider : IPurchaseIdProvider
	{
		public PurchaseIdProvider(int purchaseId)
		{
			PurchaseId = purchaseId;
		}

		public int PurchaseId { get; private set; }
	}
}
