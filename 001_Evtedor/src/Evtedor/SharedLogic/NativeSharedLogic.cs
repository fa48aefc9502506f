/*
 * Runs the game logic locally on the client and keeps its C# views in step with the server.
 * Commands run in the logic context, become batch items on the ProcessingQueue, and their changes
 * are dispatched into GameData. Server replies to batches, room switches and server commands come
 * back as change lists, which are applied to the context, GameData or ClanData. The expected call
 * order is the constructor, Init with the queue, SetDefs, then InitState, which starts the
 * session; Reset detaches everything. Global and map tick schedulers are paused while a switch or
 * a server-bound command is in flight and are resumed when it ends.
 */
using Elravan.Common;
using Elravan.Server;
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Log;
using Elravan.SharedLogic;
using JsonFx.Json;
using Elravan.Core;
using Elravan.Utils;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ModelServices.Events;
using Evtedor.Utils;
using haxe;
using haxe.lang;
using evtedor;
using evtedor.battle.skills;
using evtedor.client;
using evtedor.core;
using evtedor.modules.maplayouts;
using evtedor.modules.perks;
using evtedor.scientificRevenue;
using lanvetor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

using haxe.root;
using Test.StateTools;
using Array = haxe.root.Array;

namespace Evtedor.SharedLogic
{
    internal class NativeSharedLogic : ServiceBase, ISharedLogic
    {
        /// <summary>
        /// Adapts the logic core's Logger interface to Tracer, sending every trace line under the
        /// tag fixed at construction.
        /// </summary>
        public class LogicLogger : evtedor.core.Logger
        {
            private readonly TagType _tag;

            public LogicLogger(TagType tag)
            {
                _tag = tag;
            }
            public void trace(string msg)
            {
                Tracer.Log(msg, _tag);
            }
        }

        /// <summary>
        /// Starts at -1 so that a first SetDefs call with a parsed version other than -1 is never
        /// mistaken for a repeat.
        /// </summary>
        private int _lastDefVersionLoaded = -1;
        private string[] _lastGroupsLoaded = new string[0];

        private object _defData;
        private readonly Context _context;
        /// <summary>
        /// Stays null until Init, so SessionId and any method that touches the queue fail with a
        /// NullReferenceException before Init or after Reset.
        /// </summary>
        private ProcessingQueue _processingQueue = null;
        /// <summary>
        /// Held from OnSwitchStarted until a switch back to the player's own state, so map ticks
        /// stay paused for the whole time another player's map is shown.
        /// </summary>
        private IDisposable _switchMapTicksPauseToken;
        /// <summary>
        /// Held only for the lifetime of one switch task and released in ReleaseSwitchTask on
        /// completion or error; a second switch starting while it is set throws.
        /// </summary>
        private IDisposable _switchGlobalTicksPauseToken;
        private readonly ClientApi _api;

        /// <summary>
        /// The context must exist before ClientApi and Queries, which both wrap it. Commands and
        /// ServerCommands only route into Execute and ServerExecute here and cannot reach the
        /// server until Init supplies the queue.
        /// </summary>
        public NativeSharedLogic()
        {
            TimeProvider = new TimeProvider();
            _context = new Context(new LogicLogger(TagType.EVTEDOR_LOGIC));
            _api = ClientApi.create(_context);

            Commands = new GameCommandAPI(Execute);
            Queries = new QueryAPI(new Queries(_context));
            ServerCommands = new ServerCommandAPI<ServerCommandTask>(ServerExecute);
        }

        /// <summary>
        /// Версия состояния
        /// </summary>
        public int Ver { get; set; }

        /// <summary>
        /// Reads straight through to the queue, so the value is whatever session the queue
        /// currently holds.
        /// </summary>
        public string SessionId { get { return _processingQueue.SessionId; } }

        public event Action CommandExecuted;
        public event Action<string> CommandFailed;
        public event Action<ClanData> ClanChanged;

        public event Action<ServerCommandTask> ClanCommandExecute;
        public event Action<ServerCommandTask> ClanCommandComplete;
        public event Action<ServerCommandTask> ClanCommandError;
        public event Action<ClanData, bool, Int32[]> ClanRemoved;
        public event Action<string> ClanCreateError;
        public event Action ClanRequestRejected;
        public event Action<int> ClanDonateLevelReached;

        public event Action<string> ClanJoined;

        public event Action<ChainEvent> ChainEventSpawned;

        public event Action<RewardReason, OpenChestResult> HeroRewardAdded;
        public event Action<int> HeroAbilitiesChanged;
        public event Action<string, string> OfferGenerated;
        public event Action<string, int, RewardReason> ChestAdded;
        public event Action<string, string, int, int> NameChanged;
        public event Action<int, string> OfferwallAwardReceived;
        public event Action<string> VideoRewardReceived;
        public event Action<List<SrEventData>> SrEventRecieved;

        public event Action BatchChangesApplied;
        public event Action<string> ServiceUsed;

        public event Action<lanvetor.evtedor.gameData.GameData> DataCreated; // NATIVE loaded data
        public event Action<lanvetor.evtedor.gameData.GameData> DataInited; // VERSION-SERVER validated data

        /// <summary>
        /// The scheduler is looked up from ITickingService on every access, so Pause and Clear
        /// reach the service's current instance.
        /// </summary>
        public ITickScheduler GlobalTicks { get { return Use<ITickingService>().Global; } }
        public ITickScheduler MapTicks { get { return Use<ITickingService>().Local; } }
        public TimeProvider TimeProvider { get; private set; }
        public GameCommandAPI Commands { get; private set; }
        public QueryAPI Queries { get; private set; }
        public MapLayoutQuerires MapLayoutQuerires { get { return _context.modules.mapLayouts.mapLayoutQuerires; } }
        public ServerCommandAPI<ServerCommandTask> ServerCommands { get; private set; }

        /// <summary>
        /// Initialised with empty handlers so ApplyChanges and DoApplyClanChanges can raise these
        /// events without a null check; Reset restores the same no-ops.
        /// </summary>
        public event Action ApplyChangesStarted = () => { };
        public event Action ApplyChangesCompleted = () => { };

        public DefData Defs { get; private set; }
        public GameData Data { get; private set; }
        public ClanData Clan { get; private set; }

        /// <summary>
        /// Must be called before InitState or any command. The UI lock handlers and the
        /// switch-start handler are attached here, while the batch handler is attached in
        /// InitState.
        /// </summary>
        public void Init(ProcessingQueue processingQueue)
        {
            _processingQueue = processingQueue;
            _processingQueue.SwitchRoomTaskStarted += OnSwitchStarted;
            _processingQueue.CommandQueued += OnCommandQueued;
            _processingQueue.QueueComplete += OnQueueComplete;

			Commands.Init (_processingQueue);
        }

        private void OnCommandQueued()
        {
            // Locks the UI with this instance as the owner for as long as queued commands are
            // pending; OnQueueComplete releases the same owner.
            Common.UiLockController.Lock(this, true);
        }

        private void OnQueueComplete()
        {
            Common.UiLockController.Lock(this, false);
        }

        /// <summary>
        /// The defs of the version and groups loaded last are not parsed again.
        /// </summary>
        public void SetDefs(string defs, string[] groups)
        {
            // A version string that does not parse leaves the version at 0. The skip check
            // compares only the configured version and the group list, never the defs text, so new
            // defs under an unchanged version and groups are ignored.
            int version;
            int.TryParse(Configuration.Config.Instance.DefsVersion, out version);
            // SequenceEqual is order-sensitive, so the groups {a,b} after {b,a} count as a change
            // and force a full reparse; a null groups array throws here.
            if (version == _lastDefVersionLoaded && groups.SequenceEqual(_lastGroupsLoaded))
                return;

            // Group patches are applied before the context takes the defs, and the child class
            // tables are filled from the same patched object. The version markers are updated only
            // at the end, so a throw while parsing leaves them unchanged and the next call tries
            // again.
            _defData = _context.getPatchedDefs(Json.parse(defs), groups);
            _context.setDefs(_defData);
            FillChildClassTables(_defData);
            Defs = new DefData(_defData);
            _lastDefVersionLoaded = version;
            _lastGroupsLoaded = groups;
        }

        /// <summary>
        /// The data classes of the map cells whose def class names another.
        /// </summary>
        private static readonly Dictionary<string, string> _cellDataClasses = new Dictionary<string, string>
        {
            { "GlobalMapCellMineDef", "MineMapCell" },
            { "GlobalMapCellTemporaryBuffDef", "TemporaryBuffCell" },
            { "GlobalMapCellInformersBaseDef", "InformersMapCell" },
            { "GlobalMapCellNpcChainDef", "NpcChainMapCell" },
            { "GlobalMapCellClanBaseDef", "CarrierMapCell" }
        };

        /// <summary>
        /// Fills the tables by which ChildClassFactory makes map item and map cell defs and data: the defs name the
        /// def class of each map item ("MapItemDef.defId") and cell ("GlobalMapCellDef.cellId") in _defIdToDef;
        /// typeToDef gives that class by the def's type, defIdToData the data class of the same name (a map item
        /// def's nearest one) by def id or cell id.
        /// </summary>
        private static void FillChildClassTables(object defs)
        {
            var assembly = typeof(MapItem).Assembly;
            // Reads the defs' private id-to-class table; each key is "<kind>.<id>" and each value
            // is a def class name.
            var defClasses = Runtime.getField(defs, "_defIdToDef", 1904399113, true);
            var typeToDef = new DynamicObject();
            var defIdToData = new DynamicObject();
            Array keys = Reflect.fields(defClasses);
            for (int i = 0; i < keys.length; i++)
            {
                string key = Runtime.toString(keys.__get(i));
                string defClass = Runtime.toString(Reflect.field(defClasses, key));
                // Every key must contain a dot: with IndexOf returning -1, Substring(0, -1)
                // throws. For example, "MapItemDef.tower1" splits into kind "MapItemDef" and id
                // "tower1".
                int dot = key.IndexOf('.');
                string kind = key.Substring(0, dot), id = key.Substring(dot + 1);
                bool isCell = kind == "GlobalMapCellDef";
                // Cell defs sit under globalMap.cells and map item defs under mapItems, both keyed
                // by the same id as in the table. When no def is found there, the type mapping is
                // skipped but the data class lookup still runs.
                object def = isCell
                    ? Reflect.field(Reflect.field(Reflect.field(defs, "globalMap"), "cells"), id)
                    : Reflect.field(Reflect.field(defs, "mapItems"), id);
                if (def != null)
                    Reflect.setField(typeToDef, kind + "." + Runtime.toString(Reflect.field(def, "type")), defClass);
                string dataClass = null;
                // Cells take their data class only from _cellDataClasses; a cell def class not
                // listed there gets no data entry.
                if (isCell)
                    _cellDataClasses.TryGetValue(defClass, out dataClass);
                // For map items, walks the def class and its base classes up to MapItemDef, which
                // is itself excluded, and stops at the first level that has a matching MapItem
                // data class. For a class "FooDef" whose own data class "Foo" is absent, the next
                // base class, say "BarDef", is tried as "Bar".
                for (var t = assembly.GetType("lanvetor.evtedor.defData." + defClass); !isCell && dataClass == null && t != null && t != typeof(MapItemDef); t = t.BaseType)
                {
                    // Drops the last three characters of the type name, so "FooDef" becomes "Foo";
                    // the result must name a MapItem subclass in the gameData namespace to count.
                    var data = assembly.GetType("lanvetor.evtedor.gameData." + t.Name.Substring(0, t.Name.Length - 3));
                    if (data != null && typeof(MapItem).IsAssignableFrom(data))
                        dataClass = data.Name;
                }
                if (dataClass != null)
                    Reflect.setField(defIdToData, (isCell ? "GlobalMapCell." : "MapItem.") + id, dataClass);
            }
            // The static tables are replaced only after the whole loop finishes, so
            // ChildClassFactory keeps the previous tables if any key throws.
            ChildClassFactory.typeToDef = typeToDef;
            ChildClassFactory.defIdToData = defIdToData;
        }

        /// <summary>
        /// Needs Init and SetDefs first, because it uses the queue and the defs from the last
        /// SetDefs. The callback runs only after SessionStart completes and, when there are pending
        /// services, only after they are used.
        /// </summary>
        public void InitState(string stateJson, string servicesJson, string platform, Action callback)
        {
            object state = Json.parse(stateJson);
            Array services = (Array)Json.parse(servicesJson);
            _context.init(state, _defData, services);

            Data = new GameData(state);
            if (DataCreated != null)
                DataCreated(Data);
            
            // Unsubscribing before subscribing keeps a single OnBatchTaskComplete handler when
            // InitState runs more than once on the same queue.
            _processingQueue.BatchTaskComplete -= OnBatchTaskComplete;
            _processingQueue.BatchTaskComplete += OnBatchTaskComplete;

	    // With pending services, the useServices command runs first, then ServiceUsed is raised
	    // for each service, and only then does the session start.
	    if (services.length > 0) // Пользователь вернулся и уже получил/использовал сервис до запуска
	    {
		Commands.UseServices(() =>
		{
		    OnServicesUsed(services);
		    StartSession(callback);
		});
	    }
	    else
		StartSession(callback);
        }

	    private void StartSession(Action callback)
	    {
		    var localDate = DateTime.Now;
		    var utcDate = DateTime.UtcNow;
		    var diffInMs = (localDate - utcDate).TotalMilliseconds;
		    // Rounds the local UTC offset to whole hours and sends it in milliseconds. For
		    // example, +3:00 gives 10,800,000 / 3,600,000 = 3 and then 10,800,000. A +5:30 offset
		    // gives 5.5, which Math.Round's default to-even rounding turns into 6, so 21,600,000
		    // is sent.
		    var timeZone = (int) System.Math.Round(diffInMs/(60*60*1000))*(60*60*1000);
            Commands.SessionStart(timeZone, () =>
		    {
                // DataInited is raised before the DataInitedEvent dispatch and before the caller's
                // callback, so its subscribers see the data first.
                if (DataInited != null)
				    DataInited(Data);			
			    Use<IEventDispatcher>().Dispatch(new DataInitedEvent());

			    if (callback != null)
				    callback();			   
		    });
	    }


        /// <summary>
        /// Responses without a body are ignored. Otherwise the state log is saved before anything
        /// is applied, then changes, services and clan changes are handled in that order, and
        /// BatchChangesApplied is raised last.
        /// </summary>
        private void OnBatchTaskComplete(IProcessingTask task)
        {
            if (task.Response == null)
                return;

            GameStateManager.SaveSerializedStateLogBeforeApplyLastBatchChanges(this);

			object changes;
            if (task.Response.TryGetValue("changes", out changes))
            {
                ApplyChanges(changes);
            }
            object services;
            if (task.Response.TryGetValue("services", out services))
            {
                UseServices(JsonWriter.Serialize(services));
            }
            object clanChanges;
            if (task.Response.TryGetValue("clanChanges", out clanChanges))
            {
                // Clan changes go through a generic queue task rather than being applied inline,
                // unlike state changes and services.
                ApplyClanChanges(clanChanges);
            }
            if (BatchChangesApplied != null)
                BatchChangesApplied();
        }

        public IDisposable DisableBatchAutoSending()
        {
            return _processingQueue.DisableAutoSending();
        }

        public void PingServer()
        {
            _processingQueue.SendPing();
        }

        public IProcessingTask SendBatch()
        {
            return _processingQueue.SendBatch(false);
        }

        public IProcessingTask SendBatchForce()
        {
            return _processingQueue.SendBatch(true);
        }

        #region Switch [

        /// <summary>
        /// The handlers attached here are removed in ReleaseSwitchTask, whichever of Complete or
        /// Error fires first.
        /// </summary>
        public IProcessingTask Switch(string mapId, bool isNpc)
        {
            var switchTask = _processingQueue.SendSwitch(mapId, isNpc);
            switchTask.Error += OnSwitchError;
            switchTask.Complete += OnSwitchComplete;
            return switchTask;
        }

        private void OnSwitchError(IProcessingTask task)
        {
            ReleaseSwitchTask(task);
        }

        private void OnSwitchComplete(IProcessingTask task)
        {
            // The response must carry a "state" object, otherwise the indexer throws. A state that
            // has an "owner" key is treated as another player's map and any other state as the
            // player's own.
            string stateJson = JsonWriter.Serialize(task.Response["state"]);
			if (((Dictionary<string, object>)task.Response["state"]).ContainsKey("owner"))
				SwitchToOther(stateJson);
			else
				SwitchToSelf(stateJson);
            if (task.Response.ContainsKey("services"))
            {
                UseServices(JsonWriter.Serialize(task.Response["services"]));
            }
            // The global tick pause ends only after the state and services have been applied and
            // before notifications are used.
            ReleaseSwitchTask(task);

            GameStateManager.UseNotifications(task);
        }

        /// <summary>
        /// Releases only the global tick pause; the map tick pause is left for SwitchToSelf.
        /// </summary>
        private void ReleaseSwitchTask(IProcessingTask task)
        {
            task.Complete -= OnSwitchComplete;
            task.Error -= OnSwitchError;
            if (_switchGlobalTicksPauseToken != null)
                _switchGlobalTicksPauseToken.Dispose();
            _switchGlobalTicksPauseToken = null;
        }

        private void SwitchToSelf(string stateJson)
        {
            if (_switchMapTicksPauseToken != null)
            {
                // Ends the map tick pause taken in OnSwitchStarted before the player's own state
                // is dispatched.
                _switchMapTicksPauseToken.Dispose();
            }
            else
            {
                UnityEngine.Debug.LogError("Attention: switchMapTicksPauseToken is NULL somehow!");
            }
            _switchMapTicksPauseToken = null;
            DispatchChanges(_context.switchToSelf( Json.parse(stateJson) ));
        }

        private void SwitchToOther(string stateJson)
        {
            // Leaves the map tick pause in place, so map ticks stay stopped while the other
            // player's map is shown.
            DispatchChanges(_context.switchToOther( Json.parse(stateJson) ));
        }

        #endregion ]

        /// <summary>
        /// The services are added to the context at once, while ServiceUsed fires only after the
        /// useServices command has run through the queue.
        /// </summary>
        private void UseServices(string servicesJson)
        {
            Array services = (Array)Json.parse(servicesJson);
            _context.addServices(services);
            Commands.UseServices(() =>
            {
                OnServicesUsed(services);
            });
        }

        private void OnServicesUsed(Array services)
        {
            // Returns early only to skip the loop; each service must carry a string "type" field,
            // or the cast throws.
            if (ServiceUsed == null)
                return;
            for (int i = 0; i < services.length; i++)
            {
                string serviceType = (string)Reflect.field(services[i], "type");
                ServiceUsed(serviceType);
            }
        }

        public string GetBuildId()
        {
            return Context.getBuildId();
        }

        /// <summary>
        /// The "useServices" command goes through the queue's services path and every other name
        /// through the normal command path; both call DoExecute to run it.
        /// </summary>
        private void Execute(string name, Array args, Action<object> callback)
        {
            if (name == "useServices")
            {
                _processingQueue.ExecuteServicesCommand(name, args, callback, DoExecute);
            }
            else
            {
                _processingQueue.ExecuteCommand(name, args, callback, DoExecute);
            }
        }

        private void DoExecute(string name, Array args, Action<object> callback)
        {
            // The id comes from the state's last command id plus one, so with lastCommandId 41 the
            // command runs as 42; GetServerCommandParams uses the same scheme.
            int commandId = LastCommandId + 1;
            long commandTime = TimeProvider.GetTime();

			Tracer.Log("Executing command " + name + " with args " + args + " and time " + commandTime, TagType.EVTEDOR);

            bool hasServerCommand;
            object result;
            try
            {
                // A throwing command is logged and reported through CommandFailed, adds no batch
                // item and never calls the callback.
                result = _context.execute(commandId, commandTime, name, args);
            }
            catch (Exception ex)
            {
                Tracer.LogException(ex, TagType.EVTEDOR_LOGIC);
                if (CommandFailed != null)
                    CommandFailed(ex.Message);
                return;
            }

            // The result hash and changes description are sent with the batch item alongside the
            // command's name, arguments, id and time.
            var batchItem = new BatchItem(commandId, commandTime, name, Json.stringify(args), Convert.ToInt32(Reflect.field(result, "hash")), (string)Reflect.field(result, "changesDescription"));
            _processingQueue.AddBatchItem(batchItem);

            // The changes are dispatched into GameData before CommandExecuted fires and before the
            // callback runs.
            hasServerCommand = DispatchChanges((Array)Reflect.field(result, "changes"));
            if (CommandExecuted != null)
                CommandExecuted();

            // A command that issued a server command pauses both schedulers and force-sends the
            // batch. The callback waits for the send to complete, and on error the ticks are
            // resumed but the callback is never called.
            if (hasServerCommand)
            {
                Tracer.Log("Sending batch with a command that executed server command", TagType.EVTEDOR);
                var globalTicksToken = GlobalTicks.Pause();
                var mapTicksToken = MapTicks.Pause();
                if (ClanCommandExecute != null)
                    ClanCommandExecute(null);
                _processingQueue.SendBatch(true, t =>
                {
                    t.Complete += _ =>
                    {
                        globalTicksToken.Dispose();
                        mapTicksToken.Dispose();
                        callback(Reflect.field(result, "result"));
                        if (ClanCommandComplete != null)
                            ClanCommandComplete(null);
                    };
                    t.Error += _ =>
                    {
                        globalTicksToken.Dispose();
                        mapTicksToken.Dispose();
                        if (ClanCommandError != null)
                            ClanCommandError(null);
                    };
                });
            }
            else
            {
                callback(Reflect.field(result, "result"));
            }
        }

        /// <returns>Возвращает True, если нужно отправить батч с ServerCommand</returns>
        private bool DispatchChanges(Array changes)
        {
            // Only Set and Delete reach GameData, where Delete dispatches a null value. Service,
            // stat and server command changes are skipped here, server command changes only
            // setting the return flag, and client events become C# events in list order.
            bool result = false;
            for (int i = 0; i < changes.length; i++)
            {
                Change change = (Change)changes[i];
                Array path;
                object value;
                switch (change.getTag())
                {
                    case "Set":
                        var setChange = (Change_Set)change;
                        path = setChange.path;
                        value = setChange.newValue;
                        break;
                    case "Delete":
                        var deleteChange = (Change_Delete)change;
                        path = deleteChange.path;
                        value = null;
                        break;

                    case "UseService":
                        continue;
                    case "CreateService":
                        continue;
                    case "Stat":
                        continue;

                    case "ExecuteServerCommand":
                        result = true;
                        continue;

                    case "ClientEvent":
                        var eventChange = (Change_ClientEvent)change;
                        ProcessClientEvent(eventChange.@event);
                        continue;

                    default:
                        // An unknown tag throws after the earlier entries have already been
                        // dispatched, and the entries after it are never processed.
                        throw new Exception("Invalid change");
                }

                // Pushing the path from its end leaves the first segment on top. For example,
                // ["self","options","x"] pops as "self", then "options", then "x" inside
                // Data.Dispatch.
                var stack = new Stack<string>(path.length);
                for (int j = path.length; j --> 0; ) // reversed cycle
                    stack.Push((string)path[j]);
                Data.Dispatch(stack, value);
            }

            return result;
        }

        private void OnSwitchStarted(IProcessingTask processingTask)
        {
            if (_switchGlobalTicksPauseToken != null)
            {
                // Set while a previous switch task has not yet completed or failed.
                throw new Exception("Previous OnSwitchStarted global ticks pause tokens is still in place");
            }
            // Здесь может быть нелогично, но на самом деле при смене аккаунта могут не вызвать OnSwitchComplete, если произошла ошибка.
            // Локально изменения применить нельзя никак - нет сервера. Поэтому просто не выполняем свитч.
            // В тоже время старый state уже задиспачен. Если перестать обрабатывать тики - существующие объекты перестанут обрабатываться.
            if (_switchMapTicksPauseToken != null)
                _switchMapTicksPauseToken.Dispose();

            // Pending map ticks are dropped before the new pause is taken, so nothing scheduled
            // for the old map runs after the new state arrives.
            MapTicks.Clear();
            _switchMapTicksPauseToken = MapTicks.Pause();
            _switchGlobalTicksPauseToken = GlobalTicks.Pause();
        }

        /// <summary>
        /// Read from the live state, so it fails before InitState sets Data or after Reset clears
        /// it.
        /// </summary>
        int LastCommandId { get { return Data.self.options.lastCommandId; } }

        /// <summary>
        /// Each case builds its C# wrapper only when the event has subscribers, except the clan
        /// cases, which update Clan whether or not anyone listens.
        /// </summary>
        void ProcessClientEvent(object data)
        {
            var clientEvent = (ClientEvent)data;
            switch (clientEvent.getTag())
            {
                case "HeroRewardAdded":
                    if (HeroRewardAdded != null)
                    {
                        var ea = (ClientEvent_HeroRewardAdded) clientEvent;
                        var reason = new RewardReason(ea.reason);
                        var result = new OpenChestResult(ea.result);
                        HeroRewardAdded(reason, result);
                    }
                    break;

                case "OfferGenerated":
                    if (OfferGenerated != null)
                    {
                        var ea = (ClientEvent_OfferGenerated) clientEvent;
                        OfferGenerated(ea.tier, ea.slot);
                    }
                    break;

                case "ChestAdded":
                    if (ChestAdded != null)
                    {
                        var ea = (ClientEvent_ChestAdded) clientEvent;
                        var reason = new RewardReason(ea.reason);
                        ChestAdded(ea.chestId, ea.count, reason);
                    }
                    break;

                case "ClanCreated":
                    var cca = (ClientEvent_ClanCreated) clientEvent;
                    // Clan is set, and ClanChanged raised, before ClanJoined, and ClanJoined fires
                    // only when the event's join flag is true.
                    SetClanData(cca.clan);
                    if (ClanJoined != null && cca.join)
                        ClanJoined(Clan.id);
                    break;
                case "ClanRemoved":
                    // The old clan is captured before SetClanData(null) clears it, so ClanRemoved
                    // still receives the removed clan.
                    var oldClan = Clan;
                    // A bare null resolves to the more specific ClanData overload, not the object
                    // overload.
                    SetClanData(null);
                    if (ClanRemoved != null)
                    {
                        var cra = (ClientEvent_ClanRemoved) clientEvent;
                        var removedHeroes = cra.removedHeroes;
                        var removedHeroIds = new List<int>();
                        if (removedHeroes != null)
                        {
                            for (var i = 0; i < removedHeroes.length; i++)
                            {
                                // Each id is turned into text and parsed, so a boxed 17 becomes
                                // "17" and then 17; an element that is not an integer throws
                                // FormatException.
                                removedHeroIds.Add(int.Parse(removedHeroes[i] + ""));
                            }
                        }

                        ClanRemoved(oldClan, cra.kicked, removedHeroIds.ToArray());
                    }
                    break;
                case "ClanCreateError":
                    if (ClanCreateError != null)
                        ClanCreateError(((ClientEvent_ClanCreateError) clientEvent).error);
                    break;

                case "ClanRequestRejected":
                    if (ClanRequestRejected != null)
                        ClanRequestRejected();
                    break;

                case "ClanDonateLevelReached":
                    if (ClanDonateLevelReached != null)
                        ClanDonateLevelReached(((ClientEvent_ClanDonateLevelReached) clientEvent).level);
                    break;

                case "NameChanged":
                    if (NameChanged != null)
                    {
                        var ea = (ClientEvent_NameChanged) clientEvent;
                        NameChanged(ea.oldName, ea.newName, ea.renameCount, ea.cost);
                    }
                    break;

                case "NpcChainSpawned":
                    if (ChainEventSpawned != null)
                    {
                        var ea = (ClientEvent_NpcChainSpawned) clientEvent;
                        var chainEvent = new ChainEvent(ea.@event);
                        ChainEventSpawned(chainEvent);
                    }
                    break;

                case "HeroAbilitiesChanged":
                    if (HeroAbilitiesChanged != null)
                    {
                        var ea = (ClientEvent_HeroAbilitiesChanged) clientEvent;
                        HeroAbilitiesChanged(ea.heroId);
                    }
                    break;

                case "OfferwallAwardReceived":
                    if(OfferwallAwardReceived != null)
                    {
                        var ea = (ClientEvent_OfferwallAwardReceived)clientEvent;
                        OfferwallAwardReceived(ea.amount, ea.currency);
                    }
                    break;

                case "VideoRewardReceived":
                    if (VideoRewardReceived != null)
                    {
                        var ea = (ClientEvent_VideoRewardReceived)clientEvent;
                        VideoRewardReceived(ea.id);
                    }
                    break;

                case "ScientificRevenueDataChanged":
                    {
                        if (SrEventRecieved != null)
                        {
                            var eventData = ((ClientEvent_ScientificRevenueDataChanged)clientEvent).data;
                            var events = new List<SrEventData>();
                            for (int i = 0; i < eventData.length; i++)
                                events.Add((SrEventData)eventData[i]);
                            SrEventRecieved(events);
                        }
                    }
                    break;

                default:
                    // Unknown client events are only logged, so a new event tag is silently
                    // ignored until a case is added here.
                    Tracer.LogWarning("Unknown client event " + clientEvent, TagType.EVTEDOR);
                    break;
            }
        }

        public SkillDef GetBattleHeroSkillDef(string skillId)
        {
            return _api.getBattleHeroSkillDef(skillId);
        }

        /// <summary>
        /// ClanChanged fires on every call, including with null and with the same clan again.
        /// </summary>
        public void SetClanData(ClanData clanData)
        {
            Clan = clanData;
            if (ClanChanged != null)
                ClanChanged(Clan);
        }

        public void SetClanData(object clanData)
        {
            // Wraps a raw logic object in ClanData; null passes through as no clan.
            SetClanData(clanData == null ? null : new ClanData(clanData));
        }

        ServerCommandTask ServerExecute(string name, Array args, Action<object> callback)
        {
            // The variable is declared before the call so the Complete and Error handlers, which
            // run later, read the task's Response through it.
            ServerCommandTask task = null;
            task = _processingQueue.SendServerCommand(GetServerCommandParams, name, Json.stringify(args), t =>
            {
                // Both schedulers stay paused from the time the task is set up until it completes
                // or fails; both outcomes call unpauseTicks.
                var globalTicksToken = GlobalTicks.Pause();
                var mapTicksToken = MapTicks.Pause();
                Action unpauseTicks = () =>
                {
                    globalTicksToken.Dispose();
                    mapTicksToken.Dispose();
                };
                t.Complete += _ =>
                {
                    unpauseTicks();
                    _processingQueue.StartGenericTask(cb =>
                    {
                        object clanVersion;
                        // A server clan version higher than the local one, for example 12 against
                        // 11, means local clan data is stale, so the reload dialog is shown.
                        // ClanCommandComplete and the callback still run afterwards.
                        if (Clan != null && task.Response.TryGetValue("clanStateVersion", out clanVersion) &&
                            (int) clanVersion > Clan.version)
                        {
                            GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.ClanStateVersionError),
                                false);
                        }
                        if (ClanCommandComplete != null)
                            ClanCommandComplete(task);
                        if (callback != null)
                        {
                            object result;
                            if (!task.Response.TryGetValue("result", out result))
                                result = null;
                            // Serialising and reparsing turns the server's JSON value into
                            // logic-side data; a missing "result" key is sent on as null.
                            callback(Json.parse(JsonWriter.Serialize(result)));
                        }
                        // Marks the generic task finished; skipping it leaves the task open.
                        cb();
                    });
                };
                t.Error += _ =>
                {
                    unpauseTicks();
                    object clanChanges;
                    // On error, any clan changes in the response are applied at once rather than
                    // queued as a generic task.
                    if (task.Response != null && task.Response.TryGetValue("clanChanges", out clanChanges))
                    {
                        DoApplyClanChanges(clanChanges);
                    }
                    if (ClanCommandError != null)
                        ClanCommandError(task);
                };
            });
            if (ClanCommandExecute != null)
                ClanCommandExecute(task);
            return task;
        }

        /// <summary>
        /// Supplies the server command's id and time with the same scheme DoExecute uses.
        /// </summary>
        void GetServerCommandParams(out int commandId, out long commandTime)
        {
            commandId = LastCommandId + 1;
            commandTime = TimeProvider.GetTime();
        }

        void ApplyChanges(object changes)
        {
            ApplyChangesStarted();
            // The JSON round trip turns server objects into logic-side values. The context applies
            // them and returns its own change list, and that list, not the raw input, is
            // dispatched into GameData.
            Array parsedChanges = (Array) Json.parse(JsonWriter.Serialize(changes));
            Array changesHx = _context.applyChanges(parsedChanges);
            DispatchChanges(changesHx);
            ApplyChangesCompleted();
        }

        void ApplyClanChanges(object clanChanges)
        {
            _processingQueue.StartGenericTask(cb =>
            {
                DoApplyClanChanges(clanChanges);
                cb();
            });
        }

        /// <summary>
        /// Ignored when there is no clan. Each change applies only when its version equals
        /// Clan.version: lower versions are skipped with a warning, and a higher one shows the
        /// reload dialog and stops without applying the rest.
        /// </summary>
        private void DoApplyClanChanges(object clanChanges)
        {
            if (Clan == null) return;

            ApplyChangesStarted();
            Array parsedChanges = (Array) Json.parse(JsonWriter.Serialize(clanChanges));

            var changes = new List<ClanChange>();

            for (int i = 0; i < parsedChanges.length; i++)
            {
                object clanChange = parsedChanges[i];
                changes.Add(
                    new ClanChange
                    {
                        HxChange = clanChange,
                        Version = (int) Reflect.field(clanChange, "version"),
                        Changes = (Array) Reflect.field(clanChange, "changes")
                    }
                );
            }

            // Sorting ascending means that, for Clan.version 5 and changes [6,4,5], the change for
            // 4 is skipped, 5 is applied, and 6 is checked against whatever version the applied
            // changes leave on Clan.
            changes.Sort((c1, c2) => c1.Version.CompareTo(c2.Version));

            foreach (var clanChange in changes)
            {
                if (Clan.version > clanChange.Version)
                {
                    Tracer.LogWarning("Got clan change for lower version. Clan.version=" + Clan.version + ", change=" +
                                      clanChange.HxChange, TagType.EVTEDOR);
                    continue;
                }

                if (Clan.version < clanChange.Version)
                {
                    GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.ClanStateVersionError), false);
                    return;
                }

                for (int i = 0; i < clanChange.Changes.length; i++)
                {
                    object change = clanChange.Changes[i];
                    Array path = (Array) Reflect.field(change, "path");
                    object value = Reflect.field(change, "value");

                    var stack = new Stack<string>(path.length);
                    // Same path-to-stack order as in DispatchChanges, applied to Clan instead of
                    // Data.
                    for (int j = path.length; j-- > 0;) // reversed cycle
                        stack.Push((string) path[j]);
                    Clan.Dispatch(stack, value);
                }
            }
            ApplyChangesCompleted();
        }

        /// <summary>
        /// Carries one server clan change with its version and change list so the batch can be
        /// sorted by version; the raw object is kept only for the warning message.
        /// </summary>
        class ClanChange
        {
            public int Version { get; set; }
            public Array Changes { get; set; }
            public object HxChange { get; set; }
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            Reset();
        }

        public IPerksProvider GetTargetPerkProvider()
        {
            return _api.getTargetPerkProvider();
        }

        public IPerksProvider GetSelfPerkProvider()
        {
            return _api.getSelfPerkProvider();
        }

        public IPerksProvider GetClanPerkProvider(Dictionary<string, Dictionary<string, int>> trees)
        {
            if (trees == null)
                return _api.getClanPerkProvider(null);

            // Converts each tree's inner dictionary and then the outer one into DynamicObjects.
            // For example, {"t": {"n": 2}} becomes an object with field t holding an object with
            // field n = 2.
            var hxTreeLevels = trees.Select(kvp =>
                new KeyValuePair<string, DynamicObject>(kvp.Key, HaxeHelper.DicToDynObj(kvp.Value))
            ).ToDictionary(
                kvp => kvp.Key,
                kvp => kvp.Value);

            var hxDic = HaxeHelper.DicToDynObj(hxTreeLevels);
            return _api.getClanPerkProvider(hxDic);
        }

        public IPerksProvider GetEmptyPerkProvider()
        {
            return EmptyPerkProvider.instance;
        }

        /// <summary>
        /// Detaches from the queue and clears Data and most events. CommandExecuted and
        /// SrEventRecieved subscribers are not cleared, Clan and Defs keep their values, and Init
        /// must be called again before the instance is used.
        /// </summary>
        public void Reset()
        {
            if (_processingQueue != null)
            {
                _processingQueue.CommandQueued -= OnCommandQueued;
                _processingQueue.QueueComplete -= OnQueueComplete;
                _processingQueue.SwitchRoomTaskStarted -= OnSwitchStarted;
                _processingQueue.SwitchRoomTaskComplete -= OnSwitchComplete;
                // BatchTaskComplete is unsubscribed as well, so after a reset the queue no longer
                // calls OnBatchTaskComplete.
                _processingQueue.BatchTaskComplete -= OnBatchTaskComplete;
                _processingQueue = null;
            }
            DataInited = null;
            CommandFailed = null;
            ClanChanged = null;
            ClanCommandExecute = null;
            ClanCommandComplete = null;
            ClanCommandError = null;
            ClanRemoved = null;
            ClanCreateError = null;
            ClanRequestRejected = null;
            ClanDonateLevelReached = null;
            ClanJoined = null;
            ChainEventSpawned = null;
            HeroRewardAdded = null;
            HeroAbilitiesChanged = null;
            OfferGenerated = null;
            ChestAdded = null;
            NameChanged = null;
            OfferwallAwardReceived = null;
            VideoRewardReceived = null;
            BatchChangesApplied = null;
            ServiceUsed = null;
            DataCreated = null;
            Data = null;
            ApplyChangesStarted = () => { };
            ApplyChangesCompleted = () => { };
        }
    }
}
