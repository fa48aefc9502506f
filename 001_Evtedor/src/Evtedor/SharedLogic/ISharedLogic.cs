/*
 * The contract for the game's shared logic, specialised on the command API, query API, definition
 * data and game data. It raises events for executed and failed commands, clan changes, clan
 * server-command progress, rewards, offers, chests and batch application. It holds the
 * server-command API and the current clan data, sends command batches, pings the server and
 * switches the loaded map. It also supplies perk providers, map-layout queries and two tick
 * schedulers, global and map. Init takes a ProcessingQueue.
 */
using Elravan.Common;
using Elravan.Server;
using Elravan.SharedLogic;

using Evtedor.Perks;
using evtedor.modules.perks;
using evtedor.modules.maplayouts;
using Evtedor.Server;
using Evtedor.Utils;

using evtedor.battle.skills;
using evtedor.scientificRevenue;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;
using lanvetor;
using System.Collections.Generic;
using System;
using Evtedor.Clans;

namespace Evtedor.SharedLogic
{
    public interface ISharedLogic : ISharedLogicBase<GameCommandAPI, QueryAPI, DefData, GameData>
    {
        event Action CommandExecuted;
        event Action<string> CommandFailed;

        event Action<ClanData> ClanChanged;

        /// <summary>
        /// ClanCommandExecute, ClanCommandComplete and ClanCommandError each pass the
        /// ServerCommandTask involved to handlers.
        /// </summary>
        event Action<ServerCommandTask> ClanCommandExecute; 
        event Action<ServerCommandTask> ClanCommandComplete;
        event Action<ServerCommandTask> ClanCommandError;

        event Action<string> ClanJoined;

        event Action<int> ClanDonateLevelReached;

        event Action<ClanData, bool, int[]> ClanRemoved;
        event Action<string> ClanCreateError;
        event Action ClanRequestRejected;
        event Action<RewardReason, OpenChestResult> HeroRewardAdded;
        event Action<string, string> OfferGenerated;
        event Action<string, int, RewardReason> ChestAdded;
        event Action<string, string, int, int> NameChanged;
        event Action<int, string> OfferwallAwardReceived;

        event Action<ChainEvent> ChainEventSpawned;
        event Action<int> HeroAbilitiesChanged;
        event Action<string> VideoRewardReceived;
        event Action<List<SrEventData>> SrEventRecieved;
        event Action BatchChangesApplied;
        /// <summary>
        /// Params: service name
        /// </summary>
        event Action<string> ServiceUsed;
        event Action ApplyChangesStarted;
        event Action ApplyChangesCompleted;
        
        // properties ---------------------------------------------------------

        ServerCommandAPI<ServerCommandTask> ServerCommands { get; }

        /// <summary>
        /// The only place to get access to actual clan data
        /// </summary>
        ClanData Clan { get; }

        // public methods ------------------------------------------------------

        IDisposable DisableBatchAutoSending();

        void PingServer();


        /// <summary>
        /// Send batch.
        /// </summary>
        IProcessingTask SendBatchForce();
      
        /// <summary>
        /// Returns an IProcessingTask, as SendBatchForce and Switch do, so callers can follow the
        /// send through the task.
        /// </summary>
        IProcessingTask SendBatch();

        /// <summary>
        /// Switch the specified map id.
        /// </summary>
        /// <param name="mapId">Map identifier.</param>
        IProcessingTask Switch(string mapId, bool isNpc);

        string SessionId { get; }

        void SetClanData(ClanData clanData);
        /// <summary>
        /// Besides the typed overload, this one accepts the clan data as object, for callers that
        /// hold it untyped.
        /// </summary>
        void SetClanData(object clanData);
        SkillDef GetBattleHeroSkillDef(string skillId);

        IPerksProvider GetTargetPerkProvider();
        IPerksProvider GetSelfPerkProvider();
        /// <summary>
        /// Unlike the self, target and empty providers, the clan provider is built from the trees
        /// passed in: a map from string to an inner map from string to int.
        /// </summary>
        IPerksProvider GetClanPerkProvider(Dictionary<string, Dictionary<string, int>> trees);
		IPerksProvider GetEmptyPerkProvider();
        MapLayoutQuerires MapLayoutQuerires { get; }

        /// <summary>
        /// GlobalTicks and MapTicks are separate schedulers, so ticks scoped to the loaded map are
        /// kept apart from global ones.
        /// </summary>
        ITickScheduler GlobalTicks { get; }
        ITickScheduler MapTicks { get; }
        void Init(ProcessingQueue queue);
    }
}
