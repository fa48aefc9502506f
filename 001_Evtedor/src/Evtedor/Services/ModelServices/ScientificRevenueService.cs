/*
 * Runs the ScientificRevenue plugin session and holds the current payment walls. When the defs
 * mark the feature inactive, StartSession installs an EmptySrNotifier and stops there; otherwise
 * it initializes the plugin once, starts a session, creates an SrNotifier, registers a wall-change
 * listener and asks for a refresh. When the plugin reports changes, only the "Emerald" and "Gold"
 * walls are copied, sent to the server through UpdateSrPaymentWalls, and kept only if the server
 * accepts them, after which WallsChanged is raised. GetGoldWall picks the gem wall during a gem
 * sale, otherwise the gold wall, and returns its slots sorted by display position.
 */
namespace Evtedor.Services.ModelServices
{
	using Elravan.Common;
	using Elravan.Log;
	using Elravan.Social;
	using Evtedor.Services.ModelServices.ScientificRevenue;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Evtedor.Statistic;
	using JsonFx.Json;
	using SharedLogic;
	using lanvetor.evtedor.defData;
	using lanvetor.evtedor.gameData;
	using UnityEngine;

	internal class ScientificRevenueService : ServiceBase, IScientificRevenueService, ISrCheats
	{
		/// <summary>
		/// Ensures initialize runs at most once per service instance; a StartSession after Reset
		/// only starts a new session.
		/// </summary>
		private bool _isInitialized;

		public const string LogPrefix = "[SR]: ";

		private ISrNotifier _notifier;
		private readonly string _goldAdsKey = "Gold";
		private readonly string _gemAdsKey = "Emerald";

		/// <summary>
		/// Always replaced as a whole, never merged: by the server callback, by the cheat file, or
		/// cleared.
		/// </summary>
		private Dictionary<string, ScientificRevenuePlugin.SRPaymentWall> _paymentWalls =
			new Dictionary<string, ScientificRevenuePlugin.SRPaymentWall>();

		public event Action WallsChanged;

		public bool IsActive
		{
			get { return Use<ISharedLogic>().Defs.scientificRevenue.isActive; }
		}

		/// <summary>
		/// False when inactive or when no wall is stored, because GetGoldWall then returns an empty
		/// WallDisplayData.
		/// </summary>
		public bool PurchaseAvailable
		{
			get { return GetGoldWall().Slots.Any(); }
		}

		public ISrNotifier Notifier
		{
			get { return _notifier; }
			// Disposing the previous notifier removes its event subscriptions before the new one
			// takes over; assigning null, as Reset does, only disposes.
			private set
			{
				if (_notifier != null)
				{
					_notifier.Dispose();
				}
				_notifier = value;
			}
		}

		public void StartSession()
		{
			if (!IsActive)
			{
				Notifier = new EmptySrNotifier();
				return;
			}
			StartSessionInner();
		}

		public WallDisplayData GetGoldWall()
		{
			if (!IsActive)
			{
				return new WallDisplayData();
			}
			return GetGoldSlotsInner();
		}

		private ScientificRevenuePlugin.SRPaymentWall? GetWall(string adsKey)
		{
			Trace("GetWall with key " + adsKey);
			return _paymentWalls.ContainsKey(adsKey) ? _paymentWalls[adsKey] : null;
		}

		private void StartSessionInner()
		{
			Trace("StartSessionInner");
			var configurator = new ScientificRevenueConfigurator();
			ScientificRevenuePlugin.SRSessionConfigurationBuilder config = configurator.GetConfig(Use<IDataCenter>(),
				Use<ISharedLogic>());

			if (!_isInitialized)
			{
				ScientificRevenuePlugin.ScientificRevenue.initialize(Evtedor.Configuration.Config.Instance.SrPlatformId,
					configurator.DefaultPath, config.uiLocale);
				_isInitialized = true;
			}
			Trace("Config: " + Environment.NewLine + config.serialise());
			// The session is started before the notifier exists, so NotifyRealBalance and all
			// later reports come after it.
			ScientificRevenuePlugin.ScientificRevenue.notifyStartSession(Use<ISharedLogic>().Data.self.userId, config);
			var notifier = new SrNotifier(Use<ISharedLogic>(), Use<IDataCenter>());
			Notifier = notifier;
			Notifier.NotifyRealBalance();
			// The listener is registered before the refresh so the server's answer reaches
			// OnAddChanged and then UpdatePaymentWalls.
			ScientificRevenuePlugin.ScientificRevenue.setAdListener(OnAddChanged);
			ScientificRevenuePlugin.ScientificRevenue.refreshPaymentWallFromServer();
			notifier.NotifyAppsflyerData();
		}

		private void OnAddChanged()
		{
			Trace("Scientific revenue walls changed");
			UpdatePaymentWalls();
		}

		private void UpdatePaymentWalls()
		{
			Trace("UpdatePaymentWalls");
			var paymentWalls = new Dictionary<string, ScientificRevenuePlugin.SRPaymentWall>();
			ScientificRevenuePlugin.SRPaymentWallContainer container = ScientificRevenuePlugin.ScientificRevenue.getCurrentPaymentWalls();
			// Only these two keys are kept; any other wall in the container is dropped.
			if (container.containsKey(_gemAdsKey))
			{
				paymentWalls[_gemAdsKey] = container.getPaymentWall(_gemAdsKey);
			}
			if (container.containsKey(_goldAdsKey))
			{
				paymentWalls[_goldAdsKey] = container.getPaymentWall(_goldAdsKey);
			}
			Trace("Recieved walls: " + Environment.NewLine + JsonWriter.Serialize(container));
			Trace("Walls to save in client: " + Environment.NewLine + JsonWriter.Serialize(paymentWalls));
			SavePaymentWallsToState(paymentWalls);
		}

		private bool IsGemSaleActive()
		{
			return Use<IDataCenter>().SalesModel.HasGem();
		}

		private WallDisplayData GetGoldSlotsInner()
		{
			Trace("GetGoldSlots");
			ScientificRevenuePlugin.SRPaymentWall? wall = null;
			// During a gem sale the emerald wall is preferred; if it is missing an error is logged
			// and the gold wall is used instead.
			if (IsGemSaleActive())
			{
				wall = GetWall(_gemAdsKey);
				if (!wall.HasValue)
				{
					Trace("No emerald wall when it is needed!", true);
				}
			}
			if (!wall.HasValue)
			{
				wall = GetWall(_goldAdsKey);
			}
			if (!wall.HasValue)
			{
				if (Notifier != null)
				{
					Notifier.GoldWallid = null;
				}
				return new WallDisplayData();
			}
			// Slots are sorted ascending by displayPosition, so positions 3, 1, 2 come out as 1,
			// 2, 3.
			var slots = wall.Value.paymentWallSlots.OrderBy(s => s.displayPosition).ToArray();
			if (Notifier != null)
			{
				Notifier.GoldWallid = wall.Value.paymentWallId;
			}
			return new WallDisplayData(slots, wall.Value.paymentWallId);
		}

		private void SavePaymentWallsToState(Dictionary<string, ScientificRevenuePlugin.SRPaymentWall> paymentWalls)
		{
			Trace("SavePaymentWallsToState");
			// On a false result the stored walls and the picked wall id are cleared; on true the
			// new walls replace the old ones. WallsChanged is raised in both cases.
			Use<ISharedLogic>().ServerCommands.UpdateSrPaymentWalls(result =>
			{
				if (!result)
				{
					_paymentWalls.Clear();
					Notifier.GoldWallid = null;
					Trace("PaymentWalls cleared");
				}
				else
				{
					_paymentWalls = paymentWalls;
					Trace("PaymentWalls updated");
				}
				if (WallsChanged != null)
				{
					WallsChanged();
				}
			});
		}

		public void Reset()
		{
			// When inactive no plugin session was started, so the plugin is not touched and the
			// EmptySrNotifier stays in place.
			if (!IsActive)
			{
				return;
			}
			_paymentWalls.Clear();
			if (Notifier != null)
			{
				Notifier = null;
			}
			ScientificRevenuePlugin.ScientificRevenue.removeAdListener();
			ScientificRevenuePlugin.ScientificRevenue.notifySessionStop();
		}

		public void RefreshFromServer()
		{
			ScientificRevenuePlugin.ScientificRevenue.refreshPaymentWallFromServer();
		}

		public void LoadPaymentWallFromFile()
		{
			var processor = new SrCheatProcessor();
			Dictionary<string, ScientificRevenuePlugin.SRPaymentWall> wallData = processor.LoadPaymentWallFromFile(Use<ISharedLogic>());
			if (wallData == null)
			{
				return;
			}
			// Walls loaded from the file replace the stored ones directly, without the server
			// update that UpdatePaymentWalls performs.
			_paymentWalls = wallData;
			if (WallsChanged != null)
			{
				WallsChanged();
			}
		}

		private void Trace(string message, bool isError = false)
		{
			string formattedMessage = LogPrefix + message;
			if (!isError)
			{
				Elravan.Log.Tracer.Log(formattedMessage, TagType.Sr);
			}
			else
			{
				Elravan.Log.Tracer.LogError(formattedMessage, TagType.Sr);
			}
		}
	}

	public class WallDisplayData
	{
		public WallDisplayData(ScientificRevenuePlugin.SRPaymentWallSlot[] slots, string id)
		{
			Slots = slots;
			Id = id;
		}

		/// <summary>
		/// No slots and an empty id, so Slots.Any() is false for callers such as PurchaseAvailable.
		/// </summary>
		public WallDisplayData()
		{
			Slots = new ScientificRevenuePlugin.SRPaymentWallSlot[0];
			Id = string.Empty;
		}

		public ScientificRevenuePlugin.SRPaymentWallSlot[] Slots { get; private set; }
		public string Id { get; private set; }
	}
}
