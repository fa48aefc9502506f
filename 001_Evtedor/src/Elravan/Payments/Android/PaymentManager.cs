/*
 * Builds the product list from the defs when Init runs, and keeps payments in a list that runs
 * them one at a time, first in, first out. Nothing starts until a subclass sets _paymentsInited
 * and the player's data exists, and each such event calls TryStartQueue. When a payment ends it is
 * unhooked and disposed, the success or failure event is raised, and the next payment starts.
 * Subclasses create payments in Purchase, add them with AddToQueue and report prices through
 * OnPricesInited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using lanvetor.evtedor.gameData;

namespace Elravan.Payments.Android
{
	/// <summary>
	/// The store-independent part of payments: the products of the defs (promotional ones only
	/// while shown), and the payments, run one at a time once the store is ready and the player's
	/// data is known.
	/// </summary>
	public abstract class PaymentManager : ServiceBase, IPaymentManager
	{
		private readonly List<InAppItem> _items = new List<InAppItem>();
		/// <summary>
		/// Promotional product ids currently on show; only these promo items appear in InAppItems.
		/// </summary>
		private readonly HashSet<string> _shownPromotions = new HashSet<string>();
		private readonly List<IPayment> _payments = new List<IPayment>();
		/// <summary>
		/// The payment that has started and not yet finished; null means the next one may start.
		/// </summary>
		private IPayment _running;

		protected ISharedLogic _logic;
		protected IOfferEventHandler _offerEventHandler;
		protected bool _paymentsInited;
		protected readonly PaymentQueue _queue;

		protected PaymentManager()
		{
			_queue = new PaymentQueue(this);
		}

		public event Action PricesInited;
		public event Action<IPayment> PurchaseSucceeded;
		public event Action<IPayment> PurchaseFailed;

		public bool PricesInitialized { get; private set; }
		public bool Inited { get { return _paymentsInited; } }

		public List<InAppItem> InAppItems
		{
			// Built anew on each read: a promo product is listed only while
			// SetPromotionInappVisibilityStatus has it marked as shown.
			get { return _items.Where(i => _logic.Defs.products[i.ProductId].promo != true || _shownPromotions.Contains(i.ProductId)).ToList(); }
		}

		public virtual void Init()
		{
			_logic = Use<ISharedLogic>();
			_offerEventHandler = Use<IDataCenter>().StatisticsLogicListener;
			_items.Clear();
			foreach (var productId in _logic.Defs.products.Keys)
			{
				// Hidden products never become items, so GetInAppItem returns null for them.
				if (_logic.Defs.products[productId].hidden != true)
					_items.Add(new InAppItem(productId));
			}
			// With the data already there, the queue may start now; otherwise InitWithData waits
			// for the data event.
			if (_logic.Data != null)
				InitWithData(_logic.Data);
			else
				_logic.DataInited += InitWithData;
		}

		public virtual void Reset()
		{
			if (_logic != null)
				_logic.DataInited -= InitWithData;
			// Waiting and running payments are disposed without any success or failure event.
			foreach (var payment in _payments)
				payment.Dispose();
			_payments.Clear();
			_running = null;
			_paymentsInited = false;
			PricesInitialized = false;
			_shownPromotions.Clear();
		}

		public abstract IPayment Purchase(string productId);

		public void SetPromotionInappVisibilityStatus(string productId, bool visible)
		{
			if (visible)
				_shownPromotions.Add(productId);
			else
				_shownPromotions.Remove(productId);
		}

		protected virtual void InitWithData(GameData gameData)
		{
			// Unhooks itself, so the data event starts the queue only once.
			_logic.DataInited -= InitWithData;
			TryStartQueue();
		}

		protected InAppItem GetInAppItem(string productId)
		{
			return _items.FirstOrDefault(i => i.ProductId == productId);
		}

		protected void AddToQueue(IPayment payment)
		{
			// Only queues the payment; it starts on the next TryStartQueue.
			_payments.Add(payment);
		}

		/// <summary>
		/// Starts the next waiting payment when the store is ready and none is running.
		/// </summary>
		protected void TryStartQueue()
		{
			if (!_paymentsInited || _running != null || _payments.Count == 0)
				return;
			// The oldest payment goes first and stays in the list until Finish removes it.
			_running = _payments[0];
			_running.Complete += OnPaymentComplete;
			_running.Error += OnPaymentError;
			_running.Start();
		}

		protected void OnFailed(IPayment payment)
		{
			if (PurchaseFailed != null)
				PurchaseFailed(payment);
		}

		protected void OnPricesInited()
		{
			PricesInitialized = true;
			if (PricesInited != null)
				PricesInited();
		}

		private void OnPaymentComplete(IPayment payment)
		{
			Finish(payment);
			if (PurchaseSucceeded != null)
				PurchaseSucceeded(payment);
			TryStartQueue();
		}

		private void OnPaymentError(IPayment payment)
		{
			Finish(payment);
			OnFailed(payment);
			TryStartQueue();
		}

		private void Finish(IPayment payment)
		{
			// Handlers come off before Dispose, so a late event from this payment reaches nothing
			// here.
			payment.Complete -= OnPaymentComplete;
			payment.Error -= OnPaymentError;
			_payments.Remove(payment);
			if (_running == payment)
				_running = null;
			payment.Dispose();
		}

		/// <summary>
		/// The payments of a manager: those waiting and the one running.
		/// </summary>
		protected class PaymentQueue
		{
			private readonly PaymentManager _manager;

			public PaymentQueue(PaymentManager manager)
			{
				_manager = manager;
			}

			public List<IPayment> GetRunningTasks()
			{
				return _manager._running != null ? new List<IPayment> { _manager._running } : new List<IPayment>();
			}

			public List<IPayment> GetAllTasks()
			{
				return new List<IPayment>(_manager._payments);
			}
		}
	}
}
