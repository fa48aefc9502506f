using System;
using Elravan.Common;
using Elravan.Server;
using Prime31;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Configuration;
using Evtedor.Services.ModelServices;
using Evtedor;

#if UNITY_ANDROID && !UNITY_IPHONE

namespace Elravan.Payments.Android
{
	class AndroidPayment : Payment
	{

		#region private data

		readonly Action _queryInventoryCallback;
		readonly GoogleSkuInfo _googleSkuInfo;

		GooglePurchase _googlePurchase;
		int? _purchaseId;

		#endregion

		#region  constructor

		public AndroidPayment(ISharedLogic logic, string productId, InAppItem inAppItem, IOfferEventHandler offerEventHandler, GoogleSkuInfo googleSkuInfo, Action queryInventoryCallback)
			: base(logic, productId, inAppItem, offerEventHandler)
		{
			_queryInventoryCallback = queryInventoryCallback;
			_googleSkuInfo = googleSkuInfo;
		}

		#endregion

		public string OriginalJson
		{
			get { return _googlePurchase.originalJson; }
		}

		#region public methods

		public override void Start()
		{
			_taskQueue = new TaskQueue<ICommonTask>(1, TaskQueueMode.StopOnError);
			_taskQueue.Complete += OnComplete;
			_taskQueue.Error += OnError;

			// Новый платёж: покупки ещё нет ни на сервере (_purchaseId == null), ни в Google Play (_googlePurchase == null).
			// Совершаем покупку, проверяем квитанцию, потребляем покупку, проверяем статус и уведомляем Scientific Revenue.
			if (_purchaseId == null && _googlePurchase == null)
			{
				var purchaseTask = new AndroidPurchaseTask(ProductId, _googleSkuInfo, _queryInventoryCallback);
				purchaseTask.Complete += (task) =>
					{
						var t = task as AndroidPurchaseTask;
						SetGooglePurchase(t.Purchase);
					};
				_taskQueue.Add(purchaseTask);

				var checkReceiptTask = new CheckReceiptTask(_logic, Config.Instance.Platform, purchaseTask);
				_taskQueue.Add(checkReceiptTask);

				var consumeAndroidPaymentTask = new ConsumeAndroidPaymentTask(ProductId);
				_taskQueue.Add(consumeAndroidPaymentTask);

				var checkStatusTask = new CheckStatusTask(_logic, checkReceiptTask, _offerEventHandler, GetCurrency(), GetPrice());
				_taskQueue.Add(checkStatusTask);

				var notifySr = new NotifySrTaskAndroid(ProductId, this, _logic, _container.Use<IScientificRevenueService>());
				_taskQueue.Add(notifySr);
			}
			// Покупка уже есть в Google Play, но сервер её ещё не получил (_purchaseId == null).
			// Проверяем найденную квитанцию, потребляем покупку, проверяем статус и уведомляем Scientific Revenue.
			// Если сервер отвечает, что заказ уже существует, покупка всё равно потребляется.
			else if (_purchaseId == null && _googlePurchase != null)
			{
				var checkReceiptTask = new CheckReceiptTask(_logic, Config.Instance.Platform, new GooglePurchaseReceiptProvider(_googlePurchase, _googleSkuInfo));
			    checkReceiptTask.Error += (task) =>
					{
						if (checkReceiptTask.ErrorId == ServerError.BillingOrderProductCollision && checkReceiptTask.ErrorMessage == "order already exists")
						{
							var collisionConsumeTask = new ConsumeAndroidPaymentTask(ProductId);
							collisionConsumeTask.Start();
						}
					};
				_taskQueue.Add(checkReceiptTask);

				var consumeAndroidPaymentTask = new ConsumeAndroidPaymentTask(ProductId);
				_taskQueue.Add(consumeAndroidPaymentTask);

				var checkStatusTask = new CheckStatusTask(_logic, checkReceiptTask, _offerEventHandler, GetCurrency(), GetPrice());
				_taskQueue.Add(checkStatusTask);

				var notifySr = new NotifySrTaskAndroid(ProductId, this, _logic, _container.Use<IScientificRevenueService>());
				_taskQueue.Add(notifySr);
			}
			// Платёж известен серверу по purchaseId, и покупка есть в Google Play:
			// потребляем её, проверяем статус и уведомляем Scientific Revenue.
			else if (_purchaseId != null && _googlePurchase != null)
			{
				var consumeAndroidPaymentTask = new ConsumeAndroidPaymentTask(ProductId);
				_taskQueue.Add(consumeAndroidPaymentTask);

				var checkStatusTask = new CheckStatusTask(_logic, new PurchaseIdProvider(_purchaseId.Value), _offerEventHandler, GetCurrency(), GetPrice());
				_taskQueue.Add(checkStatusTask);

				var notifySr = new NotifySrTaskAndroid(ProductId, this, _logic, _container.Use<IScientificRevenueService>());
				_taskQueue.Add(notifySr);
			}
			// Платёж известен только по purchaseId, покупки в Google Play нет:
			// проверяем статус платежа на сервере.
			else if (_purchaseId != null && _googlePurchase == null)
			{
				var checkStatusTask = new CheckStatusTask(_logic, new PurchaseIdProvider(_purchaseId.Value), _offerEventHandler, GetCurrency(), GetPrice());
				_taskQueue.Add(checkStatusTask);
			}

			_taskQueue.Start();
		}

		public void SetGooglePurchase(GooglePurchase googlePurchase)
		{
			_googlePurchase = googlePurchase;
			Receipt = new GooglePurchaseReceiptProvider(_googlePurchase, _googleSkuInfo).Receipt;
			OrderId = _googlePurchase.orderId;
			Signature = _googlePurchase.signature;
		}

		public void SetStateData(int purchaseId)
		{
			_purchaseId = purchaseId;
		}

		#endregion

	}
}
#endif
