using System;
using Elravan.Common;
using Evtedor;
using Evtedor.SharedLogic;
using Evtedor.Statistic;

namespace Elravan.Payments.Android
{
	/// <summary>
	/// One purchase of a product: the store and server steps run in _taskQueue, which the platform
	/// payment builds in Start; its end is the payment's end.
	/// </summary>
	public abstract class Payment : IPayment, IContainerDependent
	{
		protected readonly ISharedLogic _logic;
		protected readonly IOfferEventHandler _offerEventHandler;
		private readonly InAppItem _inAppItem;
		protected IServiceContainer _container;
		protected TaskQueue<ICommonTask> _taskQueue;

		protected Payment(ISharedLogic logic, string productId, InAppItem inAppItem, IOfferEventHandler offerEventHandler)
		{
			_logic = logic;
			ProductId = productId;
			_inAppItem = inAppItem;
			_offerEventHandler = offerEventHandler;
			logic.ShareContainer(this);
		}

		public Action<IPayment> Complete { get; set; }
		public Action<IPayment> Error { get; set; }
		public string ProductId { get; private set; }
		public string OrderId { get; protected set; }
		public string Receipt { get; protected set; }
		public string Signature { get; protected set; }

		public abstract void Start();

		public void Stop()
		{
			if (_taskQueue != null)
				_taskQueue.StopImmediately();
		}

		public void Dispose()
		{
			Stop();
			Complete = null;
			Error = null;
		}

		protected void OnComplete(ICommonTask task)
		{
			if (Complete != null)
				Complete(this);
		}

		protected void OnError(ICommonTask task)
		{
			if (Error != null)
				Error(this);
		}

		protected string GetCurrency()
		{
			return _inAppItem != null ? _inAppItem.Currency : null;
		}

		/// <summary>
		/// Hundredths of the currency unit; 0 before the store has given prices.
		/// </summary>
		protected int GetPrice()
		{
			return _inAppItem != null ? (int) _inAppItem.Price : 0;
		}

		void IContainerDependent.SetContainer(IServiceContainer container)
		{
			_container = container;
		}

		void IContainerDependent.OnContainerSet()
		{
		}

		void IContainerDependent.ShareContainer(IContainerDependent to)
		{
			to.SetContainer(_container);
		}
	}
}
