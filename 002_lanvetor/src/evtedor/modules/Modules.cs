/*
 * Builds and holds the set of feature modules and connects them to the event processor. The object
 * is usable only after two steps: a constructor that assigns nothing, then init with a Context and
 * a ServiceProcessor. init takes the raw storage, the definitions and the transaction manager from
 * the context and builds each module into a public field, passing earlier modules to later
 * constructors. It also creates a few objects that several modules share, then registers a handler
 * for each event name on the processor's handler map. The remaining overrides let the haxe runtime
 * read, write, list and call members by hashed name.
 */
using System;
namespace evtedor.modules {
	/// <summary>
	/// Holds one instance of every feature module and wires them together. Fields stay null until
	/// init runs. The constructor that takes no context builds nothing.
	/// </summary>
	public class Modules : haxe.lang.HxObject {
		
		/// <summary>
		/// Built in init from the raw storage and the context. Perks, obstacles, offers, units,
		/// advices, ads and craft receive it as it is. Map layouts, battle results and statues
		/// receive it cast to MapStorage.
		/// </summary>
		public StateMapStorage mapStorage;
		
		/// <summary>
		/// Built from the raw storage alone, so it can be one of the first modules. Matchmaking,
		/// informers, chests, offers, ads, black market, the first clan war period and the NPC
		/// chain all receive this one instance.
		/// </summary>
		public RandomModule random;
		
		/// <summary>
		/// Built from the context alone. Research, advices and the battle result module receive it,
		/// and so does the handler for "battleResultOnMap".
		/// </summary>
		public MapModule map;
		
		/// <summary>
		/// Built from the context alone. It is the most widely shared dependency: matchmaking, the
		/// NPC chain queries and most later constructors take it. It must therefore be one of the
		/// earliest modules created.
		/// </summary>
		public PlayerModule player;
		
		/// <summary>
		/// Built from the context. Battle offers read only its changeHandler at construction. The
		/// first clan war period module keeps the whole module.
		/// </summary>
		public BattleModule battle;
		
		/// <summary>
		/// Receives the query objects of perks and research, not the modules themselves. Ads and
		/// the NPC chain take this module.
		/// </summary>
		public UnitsModule units;
		
		/// <summary>
		/// Built from definitions only. Research, units and craft receive it.
		/// </summary>
		public ResourceExchangeModule resourceExchange;
		
		/// <summary>
		/// Holds the matchmaking instance it was given. Informers, battle reports and advices
		/// receive it, and so does the "mineExpire" handler.
		/// </summary>
		public GlobalMapModule globalMap;
		
		/// <summary>
		/// Built from the context plus the NPC chain queries. The lottery, chests, offers, ads,
		/// black market, inbox, NPC chain and daily rewards all take this instance.
		/// </summary>
		public global::evtedor.modules.heroes.HeroesModule heroes;
		
		/// <summary>
		/// This and the next few hero modules need only the context. No other module built in init
		/// receives them, so this field is the only way to reach them.
		/// </summary>
		public global::evtedor.modules.heroes.HeroBoostModule heroBoost;
		
		public global::evtedor.modules.heroes.HeroFuseModule heroFuse;
		
		public global::evtedor.modules.heroes.HeroExpertiseModule heroExpertise;
		
		/// <summary>
		/// Receives heroes, hero abilities, consumables, restrictions, the command event hub and
		/// the transaction manager. No later module depends on it.
		/// </summary>
		public global::evtedor.modules.lotteries.LotteryModule eventLottery;
		
		/// <summary>
		/// The lottery, chests, offers and the NPC chain take this instance.
		/// </summary>
		public global::evtedor.modules.heroes.HeroAbilitiesModule heroAbilities;
		
		public global::evtedor.modules.heroes.HeroSkillsModule heroSkills;
		
		public global::evtedor.modules.heroes.RareHeroModule rareHero;
		
		/// <summary>
		/// Payments and deep link campaigns receive it. It is also written into chests.offers after
		/// construction.
		/// </summary>
		public OffersModule offers;
		
		/// <summary>
		/// No other module built in init takes payments. It is reached only through this field.
		/// </summary>
		public PaymentsModule payments;
		
		/// <summary>
		/// Chests, payments, research and craft receive it, so it must be built before all four.
		/// </summary>
		public SalesModule sales;
		
		public ObstaclesModule obstacles;
		
		/// <summary>
		/// Offers, tournament, black market, inbox, the NPC chain and daily rewards take it. Its
		/// offers field is filled in by init after construction rather than through the
		/// constructor.
		/// </summary>
		public global::evtedor.modules.chests.ChestsModule chests;
		
		/// <summary>
		/// Units take only research.queries, while the NPC chain takes the whole module.
		/// </summary>
		public global::evtedor.modules.research.ResearchModule research;
		
		/// <summary>
		/// Filled by RestrictionsModule.createDefault. Twelve later modules take this instance,
		/// among them obstacles, informers, chests, offers, research, craft, battle offers, map
		/// layouts and headhunting.
		/// </summary>
		public RestrictionsModule restrictions;
		
		/// <summary>
		/// Only the battle result module receives it.
		/// </summary>
		public BuffsModule buffs;
		
		/// <summary>
		/// Depends on the global map. The battle result module and the "addBattleReport" handler
		/// receive it.
		/// </summary>
		public BattleReportsModule battleReports;
		
		/// <summary>
		/// Missions, contracts, achievements and base skins each hold the same condition processor.
		/// That processor is not kept in a field of this class.
		/// </summary>
		public MissionsModule missions;
		
		public AchievementsModule achievements;
		
		/// <summary>
		/// Built from storage and definitions. The NPC chain queries, chests, offers, payments,
		/// tournament, NPC chain, daily rewards and battle results take it.
		/// </summary>
		public TimeZoneModule timeZone;
		
		public TutorialModule tutorial;
		
		public AdvicesModule advices;
		
		/// <summary>
		/// Built from the context. Only ads receive it.
		/// </summary>
		public PrizesModule prizes;
		
		public AdsModule ads;
		
		/// <summary>
		/// The "tournamentStart" and "tournamentEnd" handlers both wrap this instance.
		/// </summary>
		public TournamentModule tournament;
		
		/// <summary>
		/// The NPC chain and the "getClan" handler take it.
		/// </summary>
		public ClanModule clan;
		
		/// <summary>
		/// Clan perks hold the whole module. Units are given only perks.queries as read when units
		/// are built.
		/// </summary>
		public global::evtedor.modules.perks.PerksModule perks;
		
		/// <summary>
		/// The "addClanPerk" handler wraps this instance.
		/// </summary>
		public ClanPerksModule clanPerks;
		
		public ContractsModule contracts;
		
		/// <summary>
		/// Built from the transaction manager alone.
		/// </summary>
		public ChatModule chat;
		
		public BlackMarketModule blackMarket;
		
		public CraftModule craft;
		
		/// <summary>
		/// The field name differs from its type name. Reflection uses the field name
		/// "dailyRewardsChain".
		/// </summary>
		public DailyRewardsModule dailyRewardsChain;
		
		/// <summary>
		/// Gets its default restrictions installed in init immediately after construction.
		/// </summary>
		public global::evtedor.modules.battleoffers.BattleOffersModule battleOffers;
		
		public global::evtedor.modules.maplayouts.MapLayoutModule mapLayouts;
		
		/// <summary>
		/// Holds the battle module. The "clanWarStarted" handler wraps this instance.
		/// </summary>
		public ClanWarFirstPeriodModule clanWarFirstPeriod;
		
		public DeepLinkCampaignModule deepLinkCampaigns;
		
		public global::evtedor.modules.npcChains.NpcChainModule npcChain;
		
		public BaseSkinModule baseSkins;
		
		/// <summary>
		/// Deep link campaigns and the "inbox" handler take this instance.
		/// </summary>
		public InboxModule inbox;
		
		/// <summary>
		/// Informers, the lottery, chests, offers, black market, the NPC chain and daily rewards
		/// receive it.
		/// </summary>
		public ConsumablesModule consumables;
		
		public global::evtedor.modules.clanDonate.ClanLogsModule clanLogs;
		
		/// <summary>
		/// Built from player and random. The global map holds this instance.
		/// </summary>
		public global::evtedor.matchmaking.Matchmaking matchmaking;
		
		/// <summary>
		/// One hub created in init. Obstacles, consumables, the lottery, chests, research, the
		/// condition processor, tournament, craft and battle results each receive it.
		/// </summary>
		public CommandEvents commandEvents;
		
		/// <summary>
		/// Built with no arguments, so it shares no state with the other modules here.
		/// </summary>
		public global::evtedor.modules.analytics.AnalyticsModule analyticsModule;
		
		/// <summary>
		/// Built from storage, definitions and player. Deep link campaigns receive it.
		/// </summary>
		public GiftModule gift;
		
		/// <summary>
		/// The "battleResultOnMap" handler takes this instance together with the map module.
		/// </summary>
		public global::evtedor.modules.battleresult.ApplyBattleResultModule applyBattleResultModule;
		
		/// <summary>
		/// Created with its own StatuesManager, built inline from storage. That manager is
		/// reachable only through this module.
		/// </summary>
		public global::evtedor.modules.statues.StatuesModule statuesModule;
		
		public InformersModule informers;
		
		public global::evtedor.modules.clan.ClanHeadhuntingModule clanHeadhunting;
		
		/// <summary>
		/// Not created here. init copies the context's transaction manager, and many constructors
		/// and several handlers receive it, some in more than one argument position.
		/// </summary>
		public global::evtedor.core.TransactionManager transaction;
		
		/// <summary>
		/// Used by the runtime to create an instance without running the normal constructor. Every
		/// field stays unset.
		/// </summary>
		public Modules(haxe.lang.EmptyObject empty) {
		}
		#line default
		
		
		/// <summary>
		/// Only runs the static helper below, which assigns nothing. A new instance therefore has
		/// every module field null until init is called.
		/// </summary>
		public Modules() {
			unchecked {
				#line 45 "Modules/Modules.hx"
				global::evtedor.modules.Modules.__hx_ctor_evtedor_modules_Modules(this);
			}
			#line default
		}
		
		
		/// <summary>
		/// Holds the constructor body as a static method that takes the instance. The body is
		/// empty, so all building work stays in init.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_Modules(global::evtedor.modules.Modules __hx_this) {
		}
		
		
		/// <summary>
		/// Builds every module and registers the server event handlers. The order of construction
		/// is a dependency order. Each module is created only after the modules it takes as
		/// arguments, because those are passed as references read at call time. Moving a line above
		/// its dependency hands the constructor a null.
		/// </summary>
		public virtual void init(Context context, global::evtedor.services.ServiceProcessor serviceProcessor) {
			unchecked {
				#line 68 "Modules/Modules.hx"
				// Read once from the context. This single storage object goes to most
				// constructors, so every module reads and writes the same store.
				global::evtedor.core.DataStorage storage = context.storage;
				#line 69 "Modules/Modules.hx"
				// The definitions are read once and shared by reference with most modules. Nothing
				// here copies them.
				global::evtedor.core.DefStorage defs = context.defs;
				#line 70 "Modules/Modules.hx"
				// Taken from the context first, because many of the modules below receive this
				// transaction manager.
				this.transaction = context.transaction;
				#line 73 "Modules/Modules.hx"
				// One command event hub is created here and shared by obstacles, consumables,
				// lotteries, chests, research, conditions, tournament, craft and battle results.
				// Replacing it later would leave those modules on the old instance.
				this.commandEvents = new global::evtedor.CommandEvents();
				#line 76 "Modules/Modules.hx"
				// The map storage wraps the raw storage and is shared by perks, obstacles, units,
				// advices, ads, craft, map layouts, statues and headhunting.
				this.mapStorage = new global::evtedor.StateMapStorage(storage, context);
				#line 77 "Modules/Modules.hx"
				// Needs only storage. It comes this early because matchmaking, chests, offers and
				// others take it.
				this.random = new global::evtedor.modules.RandomModule(storage);
				#line 78 "Modules/Modules.hx"
				// Built before the NPC chain queries, chests, offers and payments, which all take
				// it.
				this.timeZone = new global::evtedor.modules.TimeZoneModule(storage, defs);
				#line 79 "Modules/Modules.hx"
				// Built from the context alone. It must come before research, advices and the
				// battle result module.
				this.map = new global::evtedor.modules.MapModule(context);
				#line 80 "Modules/Modules.hx"
				// Must exist before matchmaking, the NPC chain queries and nearly every later
				// constructor.
				this.player = new global::evtedor.modules.PlayerModule(context);
				#line 82 "Modules/Modules.hx"
				// Built here so that battle.changeHandler is available when battle offers are
				// created further down.
				this.battle = new global::evtedor.modules.BattleModule(context);
				#line 84 "Modules/Modules.hx"
				// Perks must exist before units, which reads perks.queries, and before clan perks.
				this.perks = new global::evtedor.modules.perks.PerksModule(storage, defs, this.mapStorage);
				#line 85 "Modules/Modules.hx"
				// Depends only on definitions. It is built before research, units and craft, which
				// take it.
				this.resourceExchange = new global::evtedor.modules.ResourceExchangeModule(defs);
				#line 88 "Modules/Modules.hx"
				// Matchmaking needs player and random, and the global map needs matchmaking, so
				// these two lines keep this order.
				this.matchmaking = new global::evtedor.matchmaking.Matchmaking(storage, defs, this.player, this.random, context);
				#line 89 "Modules/Modules.hx"
				this.globalMap = new global::evtedor.modules.GlobalMapModule(context, this.matchmaking);
				// One query object is shared by heroes and the NPC chain module, so both see the
				// same queries.
				global::evtedor.modules.npcChains.NpcChainQueries queries = new global::evtedor.modules.npcChains.NpcChainQueries(storage, defs, this.player, this.timeZone);
				#line 92 "Modules/Modules.hx"
				// The heroes module receives the same queries object that the NPC chain gets
				// later.
				this.heroes = new global::evtedor.modules.heroes.HeroesModule(context, queries);
				#line 93 "Modules/Modules.hx"
				// This and the following hero modules take only the context, so their order among
				// themselves imposes no dependency.
				this.heroBoost = new global::evtedor.modules.heroes.HeroBoostModule(context);
				#line 94 "Modules/Modules.hx"
				this.heroFuse = new global::evtedor.modules.heroes.HeroFuseModule(context);
				#line 95 "Modules/Modules.hx"
				this.heroSkills = new global::evtedor.modules.heroes.HeroSkillsModule(context);
				#line 96 "Modules/Modules.hx"
				this.rareHero = new global::evtedor.modules.heroes.RareHeroModule(context);
				#line 97 "Modules/Modules.hx"
				this.heroExpertise = new global::evtedor.modules.heroes.HeroExpertiseModule(context);
				#line 99 "Modules/Modules.hx"
				this.heroAbilities = new global::evtedor.modules.heroes.HeroAbilitiesModule(context);
				#line 104 "Modules/Modules.hx"
				// Restrictions come from a factory rather than a constructor. Many later modules
				// take them, so this line must stay above obstacles.
				this.restrictions = global::evtedor.modules.RestrictionsModule.createDefault(context);
				#line 106 "Modules/Modules.hx"
				// Needs restrictions, player, the map storage and the command hub, all built
				// above.
				this.obstacles = new global::evtedor.modules.ObstaclesModule(storage, defs, this.restrictions, this.player, this.mapStorage, this.commandEvents);
				#line 107 "Modules/Modules.hx"
				// Built from the context. It must precede chests, payments, research and craft.
				this.sales = new global::evtedor.modules.SalesModule(context);
				#line 108 "Modules/Modules.hx"
				// Consumables must come before informers, lottery, chests, offers, black market,
				// NPC chain and daily rewards, which all receive it.
				this.consumables = new global::evtedor.modules.ConsumablesModule(storage, defs, this.player, this.commandEvents, this.transaction);
				#line 110 "Modules/Modules.hx"
				// Depends on the global map, restrictions and consumables, so it cannot move above
				// any of them.
				this.informers = new global::evtedor.modules.InformersModule(storage, defs, this.player, this.random, this.globalMap, this.restrictions, this.consumables);
				#line 112 "Modules/Modules.hx"
				// Needs heroes and hero abilities, so it stays below the hero block.
				this.eventLottery = new global::evtedor.modules.lotteries.LotteryModule(storage, defs, this.player, this.heroes, this.heroAbilities, this.consumables, this.restrictions, this.commandEvents, this.transaction);
				#line 113 "Modules/Modules.hx"
				// Chests is built before offers exists, so it cannot receive offers here. The link
				// is set a few lines below, once offers is built.
				this.chests = new global::evtedor.modules.chests.ChestsModule(storage, defs, this.random, this.sales, this.player, this.heroes, this.heroAbilities, this.consumables, this.restrictions, this.commandEvents, this.transaction, this.timeZone, this.transaction);
				#line 114 "Modules/Modules.hx"
				// Offers needs chests, and payments needs offers, which fixes the order chests,
				// then offers, then payments.
				this.offers = new global::evtedor.modules.OffersModule(storage, defs, this.random, this.timeZone, this.player, this.restrictions, this.mapStorage, this.transaction, this.heroes, this.chests, this.consumables, this.heroAbilities, this.transaction, this.transaction);
				#line 116 "Modules/Modules.hx"
				// Payments depend on offers, sales, player and the time zone.
				this.payments = new global::evtedor.modules.PaymentsModule(storage, defs, this.transaction, this.offers, this.sales, this.player, this.timeZone);
				#line 117 "Modules/Modules.hx"
				// Closes the loop between chests and offers. Until this assignment, chests.offers
				// is unset. No chests call that reads offers should run before this line.
				this.chests.offers = this.offers;
				#line 119 "Modules/Modules.hx"
				// Research is built before units because units reads research.queries.
				this.research = new global::evtedor.modules.research.ResearchModule(storage, defs, this.player, this.resourceExchange, this.commandEvents, this.restrictions, this.map, this.mapStorage, this.sales);
				#line 120 "Modules/Modules.hx"
				// The two query objects are read from perks and research at this point. Units keep
				// those references even if either module's queries field changes later.
				this.units = new global::evtedor.modules.UnitsModule(storage, defs, this.mapStorage, this.player, this.perks.queries, this.research.queries, this.resourceExchange);
				#line 122 "Modules/Modules.hx"
				// Built from storage, definitions and player. It must precede the battle result
				// module.
				this.buffs = new global::evtedor.modules.BuffsModule(storage, defs, this.player);
				#line 124 "Modules/Modules.hx"
				// Needs the global map, which needs matchmaking. The battle result module and a
				// handler take this instance later.
				this.battleReports = new global::evtedor.modules.BattleReportsModule(storage, defs, this.globalMap);
				#line 126 "Modules/Modules.hx"
				// A single condition processor is shared by missions, contracts, achievements and
				// base skins, so progress tracked through it is common to all four.
				global::evtedor.modules.ConditionProcessor conditionProcessor = new global::evtedor.modules.ConditionProcessor(storage, defs, this.commandEvents);
				#line 127 "Modules/Modules.hx"
				// Missions and contracts take the whole context plus the shared condition
				// processor.
				this.missions = new global::evtedor.modules.MissionsModule(context, conditionProcessor);
				#line 128 "Modules/Modules.hx"
				this.contracts = new global::evtedor.modules.ContractsModule(context, conditionProcessor);
				#line 129 "Modules/Modules.hx"
				// Unlike missions, achievements take storage, definitions and player explicitly,
				// together with the same condition processor.
				this.achievements = new global::evtedor.modules.AchievementsModule(storage, defs, this.player, conditionProcessor);
				#line 131 "Modules/Modules.hx"
				// Needs restrictions, the global map, the map storage and the map module.
				this.advices = new global::evtedor.modules.AdvicesModule(storage, defs, this.restrictions, this.globalMap, this.mapStorage, this.map);
				#line 132 "Modules/Modules.hx"
				// Built from the context. It must precede ads.
				this.prizes = new global::evtedor.modules.PrizesModule(context);
				#line 133 "Modules/Modules.hx"
				// Depends on units and prizes, so it must stay below both.
				this.ads = new global::evtedor.modules.AdsModule(storage, defs, this.random, this.player, this.units, this.heroes, this.prizes, this.mapStorage);
				#line 135 "Modules/Modules.hx"
				// The tournament takes chests, so it must follow them. The "tournamentStart" and
				// "tournamentEnd" handlers are bound to this instance.
				this.tournament = new global::evtedor.modules.TournamentModule(storage, defs, this.transaction, this.commandEvents, this.player, this.transaction, this.chests, this.timeZone);
				#line 136 "Modules/Modules.hx"
				// Built from the context. The NPC chain and the "getClan" handler take it.
				this.clan = new global::evtedor.modules.ClanModule(context);
				#line 137 "Modules/Modules.hx"
				// Receives the full perks module rather than its queries.
				this.clanPerks = new global::evtedor.modules.ClanPerksModule(storage, defs, this.perks);
				#line 138 "Modules/Modules.hx"
				// Built from the transaction manager alone.
				this.chat = new global::evtedor.modules.ChatModule(this.transaction);
				#line 140 "Modules/Modules.hx"
				// Built from the context. No other module here depends on it.
				this.tutorial = new global::evtedor.modules.TutorialModule(context);
				#line 142 "Modules/Modules.hx"
				// Depends on heroes, consumables, chests and restrictions.
				this.blackMarket = new global::evtedor.modules.BlackMarketModule(storage, defs, this.random, this.player, this.heroes, this.consumables, this.chests, this.restrictions);
				#line 144 "Modules/Modules.hx"
				// Depends on sales and resource exchange along with the shared hub and map
				// storage.
				this.craft = new global::evtedor.modules.CraftModule(storage, defs, this.player, this.mapStorage, this.restrictions, this.commandEvents, this.resourceExchange, this.sales);
				#line 146 "Modules/Modules.hx"
				// Reads battle.changeHandler, so battle must be constructed before this line.
				this.battleOffers = new global::evtedor.modules.battleoffers.BattleOffersModule(storage, defs, this.battle.changeHandler, this.restrictions);
				#line 147 "Modules/Modules.hx"
				// Default restrictions are installed right after construction, before any handler
				// or later module can use battle offers.
				this.battleOffers.setupDefaultRestrictions();
				#line 149 "Modules/Modules.hx"
				// The state map storage is passed here as a MapStorage. The same cast is used for
				// battle results and statues.
				this.mapLayouts = new global::evtedor.modules.maplayouts.MapLayoutModule(( (MapStorage) (this.mapStorage) ), storage, defs, this.restrictions);
				#line 150 "Modules/Modules.hx"
				// Takes the battle module itself, not just its change handler.
				this.clanWarFirstPeriod = new global::evtedor.modules.ClanWarFirstPeriodModule(defs, storage, this.random, this.battle);
				#line 154 "Modules/Modules.hx"
				// Inbox needs chests, player and heroes, and deep link campaigns need inbox,
				// offers and gift. So inbox and gift come first.
				this.inbox = new global::evtedor.modules.InboxModule(storage, defs, this.chests, this.player, this.heroes);
				#line 156 "Modules/Modules.hx"
				// Has no dependency on inbox. It must only precede deep link campaigns.
				this.gift = new global::evtedor.modules.GiftModule(storage, defs, this.player);
				#line 157 "Modules/Modules.hx"
				// Built from inbox, offers and gift, all created above.
				this.deepLinkCampaigns = new global::evtedor.modules.DeepLinkCampaignModule(storage, defs, this.inbox, this.offers, this.gift);
				#line 158 "Modules/Modules.hx"
				// The last of the four consumers of the shared condition processor.
				this.baseSkins = new global::evtedor.modules.BaseSkinModule(context, conditionProcessor);
				#line 159 "Modules/Modules.hx"
				// The NPC chain uses the shared queries from above, along with research, units and
				// clan. All of these must already exist.
				this.npcChain = new global::evtedor.modules.npcChains.NpcChainModule(this.transaction, storage, defs, queries, this.research, this.units, this.player, this.chests, this.consumables, this.heroes, this.heroAbilities, this.timeZone, this.random, this.clan, this.transaction, this.transaction, this.transaction);
				#line 160 "Modules/Modules.hx"
				// Depends on chests, heroes, consumables and the time zone.
				this.dailyRewardsChain = new global::evtedor.modules.DailyRewardsModule(storage, defs, this.player, this.chests, this.heroes, this.consumables, this.timeZone);
				#line 162 "Modules/Modules.hx"
				// Built from storage, the transaction manager and player.
				this.clanLogs = new global::evtedor.modules.clanDonate.ClanLogsModule(storage, this.transaction, this.player);
				#line 163 "Modules/Modules.hx"
				// Takes no arguments, so its position in the order is free.
				this.analyticsModule = new global::evtedor.modules.analytics.AnalyticsModule();
				#line 165 "Modules/Modules.hx"
				// Built here because the map battle result handler registered below takes this
				// module.
				this.applyBattleResultModule = new global::evtedor.modules.battleresult.ApplyBattleResultModule(storage, defs, this.map, ( (MapStorage) (this.mapStorage) ), this.player, this.battleReports, this.buffs, this.timeZone, this.commandEvents);
				#line 166 "Modules/Modules.hx"
				// The StatuesManager is created inline here. No field of this class keeps it.
				this.statuesModule = new global::evtedor.modules.statues.StatuesModule(( (MapStorage) (this.mapStorage) ), new global::evtedor.modules.statues.StatuesManager(storage), defs);
				#line 167 "Modules/Modules.hx"
				// This is the last module built. After it, init fills the processor's handler map,
				// keyed by event name. Each set replaces any earlier entry for the same name, so a
				// second init call would rebind every name to handlers built around the new
				// modules. Each handler keeps the module references it was given at that moment.
				this.clanHeadhunting = new global::evtedor.modules.clan.ClanHeadhuntingModule(defs, this.mapStorage, this.restrictions);
				#line 171 "Modules/Modules.hx"
				// One no-op handler instance serves every event name that needs no action. These
				// events are accepted but change nothing.
				global::evtedor.services.handlers.NoopHandler noHandler = new global::evtedor.services.handlers.NoopHandler();
				#line 172 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("inviters", noHandler);
				#line 173 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("inviteRegisterReward", noHandler);
				#line 174 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("inviteLevelReward", noHandler);
				#line 175 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("battleResult", new global::evtedor.services.handlers.BattleResultServiceHandler(context));
				#line 176 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("battleResultOnMap", new global::evtedor.services.handlers.BattleResultMapHandler(this.applyBattleResultModule, this.map));
				#line 177 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("clearHero", new global::evtedor.services.handlers.ClearHeroServiceHandler(context));
				#line 178 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("mineLost", new global::evtedor.services.handlers.MineLostServiceHandler(context));
				#line 179 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("lockMap", noHandler);
				#line 180 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("unlockMap", noHandler);
				#line 181 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("inbox", new global::evtedor.services.handlers.InboxHandler(this.inbox));
				#line 182 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("mineExpire", new global::evtedor.services.handlers.MineExpireServiceHandler(storage, this.globalMap, this.transaction, this.transaction));
				#line 183 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("tournamentStart", new global::evtedor.services.handlers.TournamentStartServiceHandler(this.tournament));
				#line 184 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("tournamentEnd", new global::evtedor.services.handlers.TournamentEndServiceHandler(this.tournament));
				#line 185 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("getClan", new global::evtedor.services.handlers.GetClanServiceHandler(storage, this.clan));
				#line 186 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("createClan", new global::evtedor.services.handlers.CreateClanServiceHandler(context));
				#line 187 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("joinClanSuccess", new global::evtedor.services.handlers.JoinClanSuccessServiceHandler(storage, this.transaction, this.transaction));
				#line 188 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("clanRequestReject", new global::evtedor.services.handlers.ClanRequestRejectServiceHandler(storage, this.transaction));
				#line 189 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("leaveClan", new global::evtedor.services.handlers.LeaveClanServiceHandler(context));
				#line 190 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("clanLocked", noHandler);
				#line 191 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("clanRoleChanged", new global::evtedor.services.handlers.ClanRoleChangedServiceHandler(storage));
				#line 192 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("addClanPerk", new global::evtedor.services.handlers.AddClanPerkServiceHandler(this.clanPerks));
				#line 194 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("removeHeroFromCarrier", new global::evtedor.services.handlers.RemoveHeroFromCarrierServiceHandler(storage));
				#line 196 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("addBattleReport", new global::evtedor.services.handlers.AddBattleReportServiceHandler(this.battleReports));
				#line 198 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("clanWarStarted", new global::evtedor.services.handlers.ClanWarStartedServiceHandler(this.clanWarFirstPeriod));
				#line 199 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("offerWall", new global::evtedor.services.handlers.OfferwallServiceHandler(context));
				#line 200 "Modules/Modules.hx"
				((global::haxe.ds.StringMap) (serviceProcessor.@handlers) ).set("videoReward", new global::evtedor.services.handlers.VideoRewardServiceHandler(context));
			}
			#line default
		}
		
		
		/// <summary>
		/// Dynamic field write used by the runtime's reflection. Each case key pairs with exactly
		/// one field name. Adding a field means adding a case here, in __hx_getField and in
		/// __hx_getFields. Unknown keys fall through to the base object.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			// Writing a field through this method changes only this holder. Modules and handlers
			// built during init keep the references they received then, so they do not see the new
			// value.
			unchecked {
				// Dispatch uses only the hash argument. The field string is not compared here and
				// is passed on only in the default branch.
				switch (hash) {
					// Each case casts the value to the field's declared type. A value of another
					// type throws InvalidCastException, and null is stored as null.
					case 1266835934:
					{
						#line 15 "Modules/Modules.hx"
						this.transaction = ((global::evtedor.core.TransactionManager) (value) );
						#line 15 "Modules/Modules.hx"
						// The value passed in is returned unchanged, the same as in every other
						// case.
						return value;
					}
					
					
					case 491094233:
					{
						#line 166 "Modules/Modules.hx"
						this.clanHeadhunting = ((global::evtedor.modules.clan.ClanHeadhuntingModule) (value) );
						#line 166 "Modules/Modules.hx"
						return value;
					}
					
					
					case 2011358045:
					{
						#line 104 "Modules/Modules.hx"
						this.informers = ((global::evtedor.modules.InformersModule) (value) );
						#line 104 "Modules/Modules.hx"
						return value;
					}
					
					
					case 855836379:
					{
						#line 105 "Modules/Modules.hx"
						this.statuesModule = ((global::evtedor.modules.statues.StatuesModule) (value) );
						#line 105 "Modules/Modules.hx"
						return value;
					}
					
					
					case 728840143:
					{
						#line 164 "Modules/Modules.hx"
						this.applyBattleResultModule = ((global::evtedor.modules.battleresult.ApplyBattleResultModule) (value) );
						#line 164 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1147469808:
					{
						#line 155 "Modules/Modules.hx"
						this.gift = ((GiftModule) (value) );
						#line 155 "Modules/Modules.hx"
						return value;
					}
					
					
					case 376725394:
					{
						#line 162 "Modules/Modules.hx"
						this.analyticsModule = ((global::evtedor.modules.analytics.AnalyticsModule) (value) );
						#line 162 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1147190980:
					{
						#line 14 "Modules/Modules.hx"
						// Assigning a new hub here does not reach modules that already hold the
						// one created in init.
						this.commandEvents = ((CommandEvents) (value) );
						#line 14 "Modules/Modules.hx"
						return value;
					}
					
					
					case 156730800:
					{
						#line 86 "Modules/Modules.hx"
						this.matchmaking = ((global::evtedor.matchmaking.Matchmaking) (value) );
						#line 86 "Modules/Modules.hx"
						return value;
					}
					
					
					case 2060637797:
					{
						#line 161 "Modules/Modules.hx"
						this.clanLogs = ((global::evtedor.modules.clanDonate.ClanLogsModule) (value) );
						#line 161 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1021241968:
					{
						#line 105 "Modules/Modules.hx"
						this.consumables = ((ConsumablesModule) (value) );
						#line 105 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1041440582:
					{
						#line 153 "Modules/Modules.hx"
						this.inbox = ((InboxModule) (value) );
						#line 153 "Modules/Modules.hx"
						return value;
					}
					
					
					case 235094405:
					{
						#line 158 "Modules/Modules.hx"
						this.baseSkins = ((BaseSkinModule) (value) );
						#line 158 "Modules/Modules.hx"
						return value;
					}
					
					
					case 860273504:
					{
						#line 159 "Modules/Modules.hx"
						this.npcChain = ((global::evtedor.modules.npcChains.NpcChainModule) (value) );
						#line 159 "Modules/Modules.hx"
						return value;
					}
					
					
					case 422580797:
					{
						#line 157 "Modules/Modules.hx"
						this.deepLinkCampaigns = ((DeepLinkCampaignModule) (value) );
						#line 157 "Modules/Modules.hx"
						return value;
					}
					
					
					case 988155775:
					{
						#line 150 "Modules/Modules.hx"
						this.clanWarFirstPeriod = ((ClanWarFirstPeriodModule) (value) );
						#line 150 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1769017165:
					{
						#line 149 "Modules/Modules.hx"
						this.mapLayouts = ((global::evtedor.modules.maplayouts.MapLayoutModule) (value) );
						#line 149 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1421473455:
					{
						#line 146 "Modules/Modules.hx"
						this.battleOffers = ((global::evtedor.modules.battleoffers.BattleOffersModule) (value) );
						#line 146 "Modules/Modules.hx"
						return value;
					}
					
					
					case 381241782:
					{
						#line 160 "Modules/Modules.hx"
						this.dailyRewardsChain = ((DailyRewardsModule) (value) );
						#line 160 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1280292000:
					{
						#line 144 "Modules/Modules.hx"
						this.craft = ((CraftModule) (value) );
						#line 144 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1359485147:
					{
						#line 142 "Modules/Modules.hx"
						this.blackMarket = ((BlackMarketModule) (value) );
						#line 142 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1103060696:
					{
						#line 138 "Modules/Modules.hx"
						this.chat = ((ChatModule) (value) );
						#line 138 "Modules/Modules.hx"
						return value;
					}
					
					
					case 66146593:
					{
						#line 128 "Modules/Modules.hx"
						this.contracts = ((ContractsModule) (value) );
						#line 128 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1152336911:
					{
						#line 137 "Modules/Modules.hx"
						this.clanPerks = ((ClanPerksModule) (value) );
						#line 137 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1073374149:
					{
						#line 84 "Modules/Modules.hx"
						this.perks = ((global::evtedor.modules.perks.PerksModule) (value) );
						#line 84 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1103259606:
					{
						#line 136 "Modules/Modules.hx"
						this.clan = ((ClanModule) (value) );
						#line 136 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1585520105:
					{
						#line 135 "Modules/Modules.hx"
						this.tournament = ((TournamentModule) (value) );
						#line 135 "Modules/Modules.hx"
						return value;
					}
					
					
					case 4846128:
					{
						#line 133 "Modules/Modules.hx"
						this.ads = ((AdsModule) (value) );
						#line 133 "Modules/Modules.hx"
						return value;
					}
					
					
					case 829087137:
					{
						#line 132 "Modules/Modules.hx"
						this.prizes = ((PrizesModule) (value) );
						#line 132 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1951229563:
					{
						#line 131 "Modules/Modules.hx"
						this.advices = ((AdvicesModule) (value) );
						#line 131 "Modules/Modules.hx"
						return value;
					}
					
					
					case 45453214:
					{
						#line 140 "Modules/Modules.hx"
						this.tutorial = ((TutorialModule) (value) );
						#line 140 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1901733081:
					{
						#line 78 "Modules/Modules.hx"
						this.timeZone = ((TimeZoneModule) (value) );
						#line 78 "Modules/Modules.hx"
						return value;
					}
					
					
					case 107716900:
					{
						#line 129 "Modules/Modules.hx"
						this.achievements = ((AchievementsModule) (value) );
						#line 129 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1621328551:
					{
						#line 127 "Modules/Modules.hx"
						this.missions = ((MissionsModule) (value) );
						#line 127 "Modules/Modules.hx"
						return value;
					}
					
					
					case 755030759:
					{
						#line 124 "Modules/Modules.hx"
						this.battleReports = ((BattleReportsModule) (value) );
						#line 124 "Modules/Modules.hx"
						return value;
					}
					
					
					case 988319552:
					{
						#line 122 "Modules/Modules.hx"
						this.buffs = ((BuffsModule) (value) );
						#line 122 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1109859047:
					{
						#line 104 "Modules/Modules.hx"
						this.restrictions = ((RestrictionsModule) (value) );
						#line 104 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1130777435:
					{
						#line 119 "Modules/Modules.hx"
						this.research = ((global::evtedor.modules.research.ResearchModule) (value) );
						#line 119 "Modules/Modules.hx"
						return value;
					}
					
					
					// Replacing chests this way does not give the new instance an offers link.
					// init sets that link only on the chests module it builds.
					case 974865042:
					{
						#line 113 "Modules/Modules.hx"
						this.chests = ((global::evtedor.modules.chests.ChestsModule) (value) );
						#line 113 "Modules/Modules.hx"
						return value;
					}
					
					
					case 120003396:
					{
						#line 106 "Modules/Modules.hx"
						this.obstacles = ((ObstaclesModule) (value) );
						#line 106 "Modules/Modules.hx"
						return value;
					}
					
					
					case 2005185548:
					{
						#line 107 "Modules/Modules.hx"
						this.sales = ((SalesModule) (value) );
						#line 107 "Modules/Modules.hx"
						return value;
					}
					
					
					case 782645933:
					{
						#line 116 "Modules/Modules.hx"
						this.payments = ((PaymentsModule) (value) );
						#line 116 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1614086999:
					{
						#line 114 "Modules/Modules.hx"
						this.offers = ((OffersModule) (value) );
						#line 114 "Modules/Modules.hx"
						return value;
					}
					
					
					case 639954492:
					{
						#line 96 "Modules/Modules.hx"
						this.rareHero = ((global::evtedor.modules.heroes.RareHeroModule) (value) );
						#line 96 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1761422684:
					{
						#line 95 "Modules/Modules.hx"
						this.heroSkills = ((global::evtedor.modules.heroes.HeroSkillsModule) (value) );
						#line 95 "Modules/Modules.hx"
						return value;
					}
					
					
					case 2106764590:
					{
						#line 99 "Modules/Modules.hx"
						this.heroAbilities = ((global::evtedor.modules.heroes.HeroAbilitiesModule) (value) );
						#line 99 "Modules/Modules.hx"
						return value;
					}
					
					
					case 343224207:
					{
						#line 112 "Modules/Modules.hx"
						this.eventLottery = ((global::evtedor.modules.lotteries.LotteryModule) (value) );
						#line 112 "Modules/Modules.hx"
						return value;
					}
					
					
					case 954211639:
					{
						#line 97 "Modules/Modules.hx"
						this.heroExpertise = ((global::evtedor.modules.heroes.HeroExpertiseModule) (value) );
						#line 97 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1363007675:
					{
						#line 94 "Modules/Modules.hx"
						this.heroFuse = ((global::evtedor.modules.heroes.HeroFuseModule) (value) );
						#line 94 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1934308553:
					{
						#line 93 "Modules/Modules.hx"
						this.heroBoost = ((global::evtedor.modules.heroes.HeroBoostModule) (value) );
						#line 93 "Modules/Modules.hx"
						return value;
					}
					
					
					case 138740456:
					{
						#line 92 "Modules/Modules.hx"
						this.heroes = ((global::evtedor.modules.heroes.HeroesModule) (value) );
						#line 92 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1487753465:
					{
						#line 89 "Modules/Modules.hx"
						this.globalMap = ((GlobalMapModule) (value) );
						#line 89 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1387911441:
					{
						#line 85 "Modules/Modules.hx"
						this.resourceExchange = ((ResourceExchangeModule) (value) );
						#line 85 "Modules/Modules.hx"
						return value;
					}
					
					
					case 652700015:
					{
						#line 120 "Modules/Modules.hx"
						this.units = ((UnitsModule) (value) );
						#line 120 "Modules/Modules.hx"
						return value;
					}
					
					
					case 1440531768:
					{
						#line 82 "Modules/Modules.hx"
						this.battle = ((BattleModule) (value) );
						#line 82 "Modules/Modules.hx"
						return value;
					}
					
					
					case 934865761:
					{
						#line 80 "Modules/Modules.hx"
						this.player = ((PlayerModule) (value) );
						#line 80 "Modules/Modules.hx"
						return value;
					}
					
					
					case 5442204:
					{
						#line 79 "Modules/Modules.hx"
						this.map = ((MapModule) (value) );
						#line 79 "Modules/Modules.hx"
						return value;
					}
					
					
					case 932127235:
					{
						#line 77 "Modules/Modules.hx"
						this.random = ((RandomModule) (value) );
						#line 77 "Modules/Modules.hx"
						return value;
					}
					
					
					// Replacing the map storage here does not reach modules that received the
					// earlier instance, including those given it cast to MapStorage.
					case 1698285567:
					{
						#line 76 "Modules/Modules.hx"
						this.mapStorage = ((StateMapStorage) (value) );
						#line 76 "Modules/Modules.hx"
						return value;
					}
					
					
					default:
					{
						#line 45 "Modules/Modules.hx"
						// Hashes that match no field of this class go to the base object with
						// every argument unchanged.
						return base.__hx_setField(@field, hash, value, handleProperties);
					}
					
				}
			}
			#line default
		}
		
		
		/// <summary>
		/// Dynamic field read. "init" comes back as a closure bound to this instance. Module fields
		/// return their current value, which is null before init.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					// Each read of "init" creates a new Closure bound to this instance and the
					// same hash, so two reads return distinct objects.
					case 1169898256:
					{
						#line 68 "Modules/Modules.hx"
						return new global::haxe.lang.Closure(this, "init", (int) (1169898256) );
					}
					
					
					case 1266835934:
					{
						#line 15 "Modules/Modules.hx"
						// Field reads return the reference stored now, with no copy or cast. A
						// field written through __hx_setField shows its new value here.
						return this.transaction;
					}
					
					
					case 491094233:
					{
						#line 166 "Modules/Modules.hx"
						return this.clanHeadhunting;
					}
					
					
					case 2011358045:
					{
						#line 104 "Modules/Modules.hx"
						return this.informers;
					}
					
					
					case 855836379:
					{
						#line 105 "Modules/Modules.hx"
						return this.statuesModule;
					}
					
					
					case 728840143:
					{
						#line 164 "Modules/Modules.hx"
						return this.applyBattleResultModule;
					}
					
					
					case 1147469808:
					{
						#line 155 "Modules/Modules.hx"
						return this.gift;
					}
					
					
					case 376725394:
					{
						#line 162 "Modules/Modules.hx"
						return this.analyticsModule;
					}
					
					
					case 1147190980:
					{
						#line 14 "Modules/Modules.hx"
						return this.commandEvents;
					}
					
					
					case 156730800:
					{
						#line 86 "Modules/Modules.hx"
						return this.matchmaking;
					}
					
					
					case 2060637797:
					{
						#line 161 "Modules/Modules.hx"
						return this.clanLogs;
					}
					
					
					case 1021241968:
					{
						#line 105 "Modules/Modules.hx"
						return this.consumables;
					}
					
					
					case 1041440582:
					{
						#line 153 "Modules/Modules.hx"
						return this.inbox;
					}
					
					
					case 235094405:
					{
						#line 158 "Modules/Modules.hx"
						return this.baseSkins;
					}
					
					
					case 860273504:
					{
						#line 159 "Modules/Modules.hx"
						return this.npcChain;
					}
					
					
					case 422580797:
					{
						#line 157 "Modules/Modules.hx"
						return this.deepLinkCampaigns;
					}
					
					
					case 988155775:
					{
						#line 150 "Modules/Modules.hx"
						return this.clanWarFirstPeriod;
					}
					
					
					case 1769017165:
					{
						#line 149 "Modules/Modules.hx"
						return this.mapLayouts;
					}
					
					
					case 1421473455:
					{
						#line 146 "Modules/Modules.hx"
						return this.battleOffers;
					}
					
					
					case 381241782:
					{
						#line 160 "Modules/Modules.hx"
						return this.dailyRewardsChain;
					}
					
					
					case 1280292000:
					{
						#line 144 "Modules/Modules.hx"
						return this.craft;
					}
					
					
					case 1359485147:
					{
						#line 142 "Modules/Modules.hx"
						return this.blackMarket;
					}
					
					
					case 1103060696:
					{
						#line 138 "Modules/Modules.hx"
						return this.chat;
					}
					
					
					case 66146593:
					{
						#line 128 "Modules/Modules.hx"
						return this.contracts;
					}
					
					
					case 1152336911:
					{
						#line 137 "Modules/Modules.hx"
						return this.clanPerks;
					}
					
					
					case 1073374149:
					{
						#line 84 "Modules/Modules.hx"
						return this.perks;
					}
					
					
					case 1103259606:
					{
						#line 136 "Modules/Modules.hx"
						return this.clan;
					}
					
					
					case 1585520105:
					{
						#line 135 "Modules/Modules.hx"
						return this.tournament;
					}
					
					
					case 4846128:
					{
						#line 133 "Modules/Modules.hx"
						return this.ads;
					}
					
					
					case 829087137:
					{
						#line 132 "Modules/Modules.hx"
						return this.prizes;
					}
					
					
					case 1951229563:
					{
						#line 131 "Modules/Modules.hx"
						return this.advices;
					}
					
					
					case 45453214:
					{
						#line 140 "Modules/Modules.hx"
						return this.tutorial;
					}
					
					
					case 1901733081:
					{
						#line 78 "Modules/Modules.hx"
						return this.timeZone;
					}
					
					
					case 107716900:
					{
						#line 129 "Modules/Modules.hx"
						return this.achievements;
					}
					
					
					case 1621328551:
					{
						#line 127 "Modules/Modules.hx"
						return this.missions;
					}
					
					
					case 755030759:
					{
						#line 124 "Modules/Modules.hx"
						return this.battleReports;
					}
					
					
					case 988319552:
					{
						#line 122 "Modules/Modules.hx"
						return this.buffs;
					}
					
					
					case 1109859047:
					{
						#line 104 "Modules/Modules.hx"
						return this.restrictions;
					}
					
					
					case 1130777435:
					{
						#line 119 "Modules/Modules.hx"
						return this.research;
					}
					
					
					case 974865042:
					{
						#line 113 "Modules/Modules.hx"
						return this.chests;
					}
					
					
					case 120003396:
					{
						#line 106 "Modules/Modules.hx"
						return this.obstacles;
					}
					
					
					case 2005185548:
					{
						#line 107 "Modules/Modules.hx"
						return this.sales;
					}
					
					
					case 782645933:
					{
						#line 116 "Modules/Modules.hx"
						return this.payments;
					}
					
					
					case 1614086999:
					{
						#line 114 "Modules/Modules.hx"
						return this.offers;
					}
					
					
					case 639954492:
					{
						#line 96 "Modules/Modules.hx"
						return this.rareHero;
					}
					
					
					case 1761422684:
					{
						#line 95 "Modules/Modules.hx"
						return this.heroSkills;
					}
					
					
					case 2106764590:
					{
						#line 99 "Modules/Modules.hx"
						return this.heroAbilities;
					}
					
					
					case 343224207:
					{
						#line 112 "Modules/Modules.hx"
						return this.eventLottery;
					}
					
					
					case 954211639:
					{
						#line 97 "Modules/Modules.hx"
						return this.heroExpertise;
					}
					
					
					case 1363007675:
					{
						#line 94 "Modules/Modules.hx"
						return this.heroFuse;
					}
					
					
					case 1934308553:
					{
						#line 93 "Modules/Modules.hx"
						return this.heroBoost;
					}
					
					
					case 138740456:
					{
						#line 92 "Modules/Modules.hx"
						return this.heroes;
					}
					
					
					case 1487753465:
					{
						#line 89 "Modules/Modules.hx"
						return this.globalMap;
					}
					
					
					case 1387911441:
					{
						#line 85 "Modules/Modules.hx"
						return this.resourceExchange;
					}
					
					
					case 652700015:
					{
						#line 120 "Modules/Modules.hx"
						return this.units;
					}
					
					
					case 1440531768:
					{
						#line 82 "Modules/Modules.hx"
						return this.battle;
					}
					
					
					case 934865761:
					{
						#line 80 "Modules/Modules.hx"
						return this.player;
					}
					
					
					case 5442204:
					{
						#line 79 "Modules/Modules.hx"
						return this.map;
					}
					
					
					case 932127235:
					{
						#line 77 "Modules/Modules.hx"
						return this.random;
					}
					
					
					case 1698285567:
					{
						#line 76 "Modules/Modules.hx"
						return this.mapStorage;
					}
					
					
					default:
					{
						#line 45 "Modules/Modules.hx"
						// Unknown hashes go to the base object, passing throwErrors, isCheck and
						// handleProperties unchanged.
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
			}
			#line default
		}
		
		
		/// <summary>
		/// Dynamic call entry. Only init is dispatched here, with its two arguments read in order
		/// from dynargs. It returns null, since init returns nothing.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					// The hash for "init" here is the same one used for the closure returned by
					// __hx_getField. That keeps a closure call and a direct dynamic call on the
					// same path.
					case 1169898256:
					{
						#line 68 "Modules/Modules.hx"
						// dynargs must hold at least two elements. With fewer, indexing throws
						// IndexOutOfRangeException, and arguments of the wrong type throw
						// InvalidCastException. Any elements after the first two are ignored.
						this.init(((Context) (dynargs[0]) ), ((global::evtedor.services.ServiceProcessor) (dynargs[1]) ));
						#line 68 "Modules/Modules.hx"
						// Leaving the switch with break makes the method fall through to the
						// shared return below.
						break;
					}
					
					
					default:
					{
						#line 45 "Modules/Modules.hx"
						// Any name other than init is handed to the base object, whose result is
						// returned directly.
						return base.__hx_invokeField(@field, hash, dynargs);
					}
					
				}
				#line 45 "Modules/Modules.hx"
				// Reached only after the init case, so a dynamic init call always yields null.
				return default(object);
			}
			#line default
		}
		
		
		/// <summary>
		/// Lists the field names visible to reflection. Base class fields are appended last.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			// Module names are pushed in the same order as the cases in the two switch methods
			// above, not in the order init builds them. Reflection callers can't infer
			// dependencies from this list.
			unchecked {
				#line default
				baseArr.push("statReporter");
				#line default
				baseArr.push("clientEvents");
				#line default
				baseArr.push("services");
				#line default
				baseArr.push("serverCommands");
				#line 15 "Modules/Modules.hx"
				baseArr.push("transaction");
				#line 166 "Modules/Modules.hx"
				baseArr.push("clanHeadhunting");
				#line 104 "Modules/Modules.hx"
				baseArr.push("informers");
				#line 105 "Modules/Modules.hx"
				baseArr.push("statuesModule");
				#line 164 "Modules/Modules.hx"
				baseArr.push("applyBattleResultModule");
				#line 155 "Modules/Modules.hx"
				baseArr.push("gift");
				#line 162 "Modules/Modules.hx"
				baseArr.push("analyticsModule");
				#line 14 "Modules/Modules.hx"
				baseArr.push("commandEvents");
				#line 86 "Modules/Modules.hx"
				baseArr.push("matchmaking");
				#line 161 "Modules/Modules.hx"
				baseArr.push("clanLogs");
				#line 105 "Modules/Modules.hx"
				baseArr.push("consumables");
				#line 153 "Modules/Modules.hx"
				baseArr.push("inbox");
				#line 158 "Modules/Modules.hx"
				baseArr.push("baseSkins");
				#line 159 "Modules/Modules.hx"
				baseArr.push("npcChain");
				#line 157 "Modules/Modules.hx"
				baseArr.push("deepLinkCampaigns");
				#line 150 "Modules/Modules.hx"
				baseArr.push("clanWarFirstPeriod");
				#line 149 "Modules/Modules.hx"
				baseArr.push("mapLayouts");
				#line 146 "Modules/Modules.hx"
				baseArr.push("battleOffers");
				#line 160 "Modules/Modules.hx"
				baseArr.push("dailyRewardsChain");
				#line 144 "Modules/Modules.hx"
				baseArr.push("craft");
				#line 142 "Modules/Modules.hx"
				baseArr.push("blackMarket");
				#line 138 "Modules/Modules.hx"
				baseArr.push("chat");
				#line 128 "Modules/Modules.hx"
				baseArr.push("contracts");
				#line 137 "Modules/Modules.hx"
				baseArr.push("clanPerks");
				#line 84 "Modules/Modules.hx"
				baseArr.push("perks");
				#line 136 "Modules/Modules.hx"
				baseArr.push("clan");
				#line 135 "Modules/Modules.hx"
				baseArr.push("tournament");
				#line 133 "Modules/Modules.hx"
				baseArr.push("ads");
				#line 132 "Modules/Modules.hx"
				baseArr.push("prizes");
				#line 131 "Modules/Modules.hx"
				baseArr.push("advices");
				#line 140 "Modules/Modules.hx"
				baseArr.push("tutorial");
				#line 78 "Modules/Modules.hx"
				baseArr.push("timeZone");
				#line 129 "Modules/Modules.hx"
				baseArr.push("achievements");
				#line 127 "Modules/Modules.hx"
				baseArr.push("missions");
				#line 124 "Modules/Modules.hx"
				baseArr.push("battleReports");
				#line 122 "Modules/Modules.hx"
				baseArr.push("buffs");
				#line 104 "Modules/Modules.hx"
				baseArr.push("restrictions");
				#line 119 "Modules/Modules.hx"
				baseArr.push("research");
				#line 113 "Modules/Modules.hx"
				baseArr.push("chests");
				#line 106 "Modules/Modules.hx"
				baseArr.push("obstacles");
				#line 107 "Modules/Modules.hx"
				baseArr.push("sales");
				#line 116 "Modules/Modules.hx"
				baseArr.push("payments");
				#line 114 "Modules/Modules.hx"
				baseArr.push("offers");
				#line 96 "Modules/Modules.hx"
				baseArr.push("rareHero");
				#line 95 "Modules/Modules.hx"
				baseArr.push("heroSkills");
				#line 99 "Modules/Modules.hx"
				baseArr.push("heroAbilities");
				#line 112 "Modules/Modules.hx"
				baseArr.push("eventLottery");
				#line 97 "Modules/Modules.hx"
				baseArr.push("heroExpertise");
				#line 94 "Modules/Modules.hx"
				baseArr.push("heroFuse");
				#line 93 "Modules/Modules.hx"
				baseArr.push("heroBoost");
				#line 92 "Modules/Modules.hx"
				baseArr.push("heroes");
				#line 89 "Modules/Modules.hx"
				baseArr.push("globalMap");
				#line 85 "Modules/Modules.hx"
				baseArr.push("resourceExchange");
				#line 120 "Modules/Modules.hx"
				baseArr.push("units");
				#line 82 "Modules/Modules.hx"
				baseArr.push("battle");
				#line 80 "Modules/Modules.hx"
				baseArr.push("player");
				#line 79 "Modules/Modules.hx"
				baseArr.push("map");
				#line 77 "Modules/Modules.hx"
				baseArr.push("random");
				#line 76 "Modules/Modules.hx"
				baseArr.push("mapStorage");
				#line 45 "Modules/Modules.hx"
				// Called after this class's names, so the base's entries follow them in the same
				// array.
				base.__hx_getFields(baseArr);
			}
			#line default
		}
		
		
	}
}
