using System.Collections.Generic;
using Elravan.Common;
using Elravan.Gui;
using Elravan.Log;
using Elravan.Resources;
using Evtedor;
using Evtedor.Chat;
using Evtedor.GlobalMap;
using Evtedor.Gui.Controllers.ChestInfo;
using Evtedor.Models;
using Evtedor.NpcChain;
using Evtedor.Perks;
using Evtedor.ServcieContainer;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Tutorial;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.Views.Common;

namespace Evtedor.Services.ModelServices
{
	/// <summary>
	/// Creates and holds every game model and view, and initializes them in stages that follow
	/// shared logic start-up.
	/// </summary>
	public class DataCenter : ServiceBase, IDataCenter
	{
		private readonly List<ModelBase> _models = new List<ModelBase>();

		/// <summary>
		/// Order matters: later constructors take models made earlier, e.g. LocationView takes
		/// MapModel and ClanManager takes BattleReportsManager.
		/// </summary>
		public void Init()
		{
			ISharedLogic sharedLogic = Use<ISharedLogic>();
			IGuiManager guiManager = _guiManager;

			InformersModel = CreateModel<InformersModel>();
			HeadhuntingModel = CreateModel<HeadhuntingModel>();
			HeroesModel = new HeroesModel(sharedLogic, this);
			SquadsModel = new SquadsModel(sharedLogic, this);
			MapModel = new MapModel(sharedLogic, this);
			PlayerModel = new PlayerModel(sharedLogic);
			GlobalMapModel = new GlobalMapModel(sharedLogic, this);
			ResearchModel = new ResearchModel(sharedLogic);
			Missions = new MissionsModel(sharedLogic);
			Achievements = new AchievementsModel(sharedLogic);
			InboxModel = new InboxModel(sharedLogic, guiManager);
			BuffModel = new BuffModel(sharedLogic);
			Tournament = new TournamentModel(this, sharedLogic);
			SalesModel = new SalesModel(sharedLogic);
			NpcChainsModel = new NpcChainsModel(sharedLogic, this);
			ClanChestModel = new ClanChestModel(sharedLogic);
			LocationView = new LocationView(MapModel);

			// The map view is initialized before GlobalMapView and the other global views are
			// built.
			Use<IMapView>().Initialize();

			GlobalMapView = new GlobalMapView(sharedLogic, this, guiManager, sharedLogic.GlobalTicks);
			StatisticsLogicListener = new LogicListener(sharedLogic, this, guiManager);
			Tutorial = new TutorialModel(sharedLogic, guiManager, this);
			GameplayHelper = new GameplayHelper(sharedLogic, GlobalMapView, guiManager, this);
			Chat = new ChatRoom();
			BattleReportsManager = new BattleReportsManager(sharedLogic);
			ClanManager = new ClanManager(sharedLogic, this, guiManager, sharedLogic.GlobalTicks, BattleReportsManager);
			PerkManager = new PerkManager(sharedLogic, ClanManager);
			ClanGlobalMapView = new ClanGlobalMapView(sharedLogic, this, _guiManager);
			NpcChainGlobalMapView = new NpcChainGlobalMapView(sharedLogic, this, _guiManager);
			ServerCommandsManager = new ServerCommandsManager(sharedLogic, this, _guiManager);
			RestrictionManager = new RestrictionManager(PlayerModel, MapModel, GlobalMapModel, ClanManager);
			GiftModel = new GiftModel(sharedLogic, this, _guiManager);
			NpcChainsMediator = new NpcChainsMediator(NpcChainsModel, guiManager, this, Use<Evtedor.Social.IPlayerInfoManager>());

			// One chest is opened at a time, in sequence.
			OpenChestQueue.Init(1, TaskQueueMode.Synchronous);
		}

		public void BeforeSharedLogicInited()
		{
			// A placeholder map with no location lets the map exist before shared logic is ready.
			MapModel.Init(null, MapItemStatModifier.Default, null);
			MapView.Init(false, DamageSource.ItemState);
			LocationView.Init(this, _guiManager);
		}

		public void AfterSharedLogicInited()
		{
			Missions.Start();
			BuffModel.Init();
			BattleReportsManager.Init();
			ClanManager.OnInitializationComplete();
			PerkManager.Init();
		}

		public void OnInitializerDone(string sessionId)
		{
			InboxModel.Init();
			GiftModel.Init();

			ISharedLogic logic = Use<ISharedLogic>();

			Chat.Init(logic, sessionId);
			// The handler is added on each call, so calling this more than once pings the server
			// once for every subscription.
			Chat.OnSystemMessageReceived += () => logic.PingServer();

			BattleReportsManager.OnInitializerDone();

			Tutorial.Init();
		}

		/// <summary>
		/// Tears down the current map in reverse order of setup, then rebuilds it; ResourceStorage
		/// counters are cleared first.
		/// </summary>
		public void InitializeMap(string location, bool readonlyMode, DamageSource damageSource,
			MapItemStatModifier statModifier, string mapCellId = null)
		{
			ResourceStorage.Instance.ClearCounters();
			LocationView.Dispose();
			MapModel.Clear();
			MapView.Reset();
			MapModel.Init(location, statModifier, mapCellId);
			MapView.Init(readonlyMode, damageSource);
			LocationView.Init(this, _guiManager);
		}

		public PlayerModel PlayerModel { get; private set; }

		public MapModel MapModel { get; private set; }

		public IMapView MapView { get { return Use<IMapView>(); } }

		public LocationView LocationView { get; private set; }

		public GlobalMapView GlobalMapView { get; private set; }
		public ClanGlobalMapView ClanGlobalMapView { get; private set; }
		public NpcChainGlobalMapView NpcChainGlobalMapView { get; private set; }

		public HeroesModel HeroesModel { get; private set; }
		public SquadsModel SquadsModel { get; private set; }
		public ResearchModel ResearchModel { get; private set; }

		public GlobalMapModel GlobalMapModel { get; private set; }

		public RestrictionManager RestrictionManager { get; private set; }

		public DefData Defs { get { return Use<ISharedLogic>().Defs; } }

		public GameData Data { get { return Use<ISharedLogic>().Data; } }

		public QueryAPI Queries { get { return Use<ISharedLogic>().Queries; } }

		public MissionsModel Missions { get; private set; }

		public AchievementsModel Achievements { get; private set; }

		public TutorialModel Tutorial { get; private set; }

		public InboxModel InboxModel { get; private set; }
		public SalesModel SalesModel { get; set; }
		public BuffModel BuffModel { get; private set; }
		public ClanChestModel ClanChestModel { get; private set; }

		public HeadhuntingModel HeadhuntingModel { get; private set; }
		public GameplayHelper GameplayHelper { get; private set; }

		public LogicListener StatisticsLogicListener { get; private set; }

		public TournamentModel Tournament { get; private set; }

		public ChatRoom Chat { get; private set; }

		public BattleReportsManager BattleReportsManager { get; private set; }

		public NpcChainsModel NpcChainsModel { get; private set; }
		public NpcChainsMediator NpcChainsMediator { get; set; }

		public GiftModel GiftModel { get; private set; }
		public ClanManager ClanManager { get; private set; }
		public PerkManager PerkManager { get; private set; }
		public InformersModel InformersModel { get; private set; }
		public ServerCommandsManager ServerCommandsManager { get; private set; }

		public IOpenChestSequence OpenChestQueue { get { return Use<IOpenChestSequence>(); } }

		private IGuiManager _guiManager { get { return Use<IGuiManager>(); } }

		/// <summary>
		/// Only models built here are tracked, so Reset disposes them alone; objects built with new
		/// in Init are left alone.
		/// </summary>
		private T CreateModel<T>() where T : ModelBase, new()
		{
			T model = new T();
			ShareContainer(model);
			_models.Add(model);
			return model;
		}

		#region IResettable implementation

		/// <summary>
		/// Disposes the tracked models and empties the list; the properties still point to the
		/// disposed objects.
		/// </summary>
		public void Reset()
		{
			foreach (ModelBase model in _models)
			{
				model.Dispose();
			}
			_models.Clear();
		}

		#endregion
	}
}
