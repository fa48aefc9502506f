/*
 * Gives model services one access point to the client's state: the player, map, hero, squad,
 * research, clan and other models, the map and global-map views, the definition and game data with
 * their query API, and a range of managers. Most members are read-only getters. SalesModel and
 * NpcChainsMediator also have setters, so they can be replaced after construction. The methods
 * mark initialization steps around the shared logic, receive the session id, and build a map for a
 * location.
 */
using Elravan.Common;

using Evtedor.Models;
using Evtedor.GlobalMap;

using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;
using Evtedor.Statistic;
using Evtedor.Tutorial;
using Evtedor.Views;
using Evtedor.Views.Common;
using Evtedor.Chat;
using Evtedor.Gui.Controllers.ChestInfo;
using Evtedor.NpcChain;

namespace Evtedor.Services.ModelServices
{
    public interface IDataCenter : IModelService
    {
        PlayerModel PlayerModel { get; }
        MapModel MapModel { get; }
        IMapView MapView { get; }
        LocationView LocationView { get; }

        GlobalMapView GlobalMapView { get; }
        ClanGlobalMapView ClanGlobalMapView { get; }
        NpcChainGlobalMapView NpcChainGlobalMapView { get; }

        HeroesModel HeroesModel { get; }
        SquadsModel SquadsModel { get; }
        ResearchModel ResearchModel { get; }
        GlobalMapModel GlobalMapModel { get; }
        RestrictionManager RestrictionManager { get; }

        DefData Defs { get; }
        GameData Data { get; }
        lanvetor.QueryAPI Queries { get; }

        MissionsModel Missions { get; }
        AchievementsModel Achievements { get; }

        TutorialModel Tutorial { get; }
        InboxModel InboxModel { get; }
        SalesModel SalesModel { get; set; }
        BuffModel BuffModel { get; }

        ClanChestModel ClanChestModel { get; }

        HeadhuntingModel HeadhuntingModel { get; }

        GameplayHelper GameplayHelper { get; }

        LogicListener StatisticsLogicListener { get; }

        TournamentModel Tournament { get; }

        ChatRoom Chat { get; }

        BattleReportsManager BattleReportsManager { get; }

        NpcChainsModel NpcChainsModel { get; }
        NpcChainsMediator NpcChainsMediator { get; set; }

        GiftModel GiftModel { get; }

        InformersModel InformersModel { get; }

        ClanManager ClanManager { get; }
        Perks.PerkManager PerkManager { get; }

        ServerCommandsManager ServerCommandsManager { get; }
        IOpenChestSequence OpenChestQueue { get; }

        // Methods /////////////////////////////////////////////////////////////////

        void BeforeSharedLogicInited();
        void AfterSharedLogicInited();
        void OnInitializerDone(string sessionId);
        /// <summary>
        /// mapCellId is optional and defaults to null. readonlyMode, damageSource and statModifier
        /// are given on each call, so the same map can be set up with different damage sources and
        /// stat modifiers.
        /// </summary>
        void InitializeMap(string location, bool readonlyMode, DamageSource damageSource, MapItemStatModifier statModifier, string mapCellId = null);
        
        /// <summary>
        /// Declared with new, so it hides an inherited Init. A call made through an IDataCenter
        /// reference binds to this member, and an implementing class may implement the two
        /// explicitly and separately.
        /// </summary>
        new void Init();
    }
}
