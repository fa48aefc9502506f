/*
 * Schedules the clan headhunting refresh steps one timed action at a time while the clan takes
 * part in the event. A HeadhuntingChangedEvent starts or stops the cycle. Start watches the event
 * data and asks GetNextUpdateAction for the earliest of up to four candidate steps, which is
 * wrapped in a DeferredAction on the global ticks. Each finished step calls RestartUpdateAction,
 * so steps chain. Data changes reschedule only once the logic batch that carried them is applied,
 * and a counter of past-due picks halts the cycle when steps keep landing in the past.
 */
namespace Evtedor.Models.Headhunting
{
    using Assets.Scripts.Evtedor.Clans;
    using Elravan.Common;
    using Elravan.Log;
    using Elravan.Server;
    using Elravan.SharedLogic;
    using Evtedor.Models;
    using Evtedor.ServcieContainer;
    using Evtedor.Services.ModelServices;
    using Evtedor.Services.ModelServices.Events;
    using Evtedor.SharedLogic;
    using Evtedor.Utils;
    using lanvetor;
    using lanvetor.evtedor.clanData;
    using lanvetor.evtedor.defData;
    using lanvetor.evtedor.gameData;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class HeadhuntingUpdater : ModelBase
    {
        #region Constants

        /// <summary>
        /// Number of consecutive past-due picks allowed; the sixteenth makes IsFrequentUpdateError
        /// true and RestartUpdateAction stops scheduling.
        /// </summary>
        private const int MaxSkippedUpdateCount = 15;

        #endregion

        #region Delegates and events

        /// <summary>
        /// Raised after each server refresh of the headhunting data, once the member tickers are
        /// rebuilt; OnDispose swaps it back to a no-op, dropping every handler.
        /// </summary>
        public event Action UpdateFinished = () => { };

        #endregion

        #region Fields

        /// <summary>
        /// The single pending step; RestartUpdateAction disposes it before choosing a new one, so
        /// this field holds at most one scheduled step.
        /// </summary>
        private DeferredAction _updateAction;
        /// <summary>
        /// In-flight matching state request, cleared by its own Complete or Error handler or by
        /// Stop.
        /// </summary>
        private ClanHeadhuntingStateRequest _stateRequest;
        private List<ClanHeadhuntingMemberBattleTicker> _memberBattleTickers;
        /// <summary>
        /// Counts picks whose time had already come; cleared when a future time is picked or by
        /// Start.
        /// </summary>
        private int _skippedUpdateCounter;
        /// <summary>
        /// Set by any watched data change and consumed on the next applied batch, so several
        /// changes in one batch cause one reschedule.
        /// </summary>
        private bool _updateTickerNeeded;
        /// <summary>
        /// Cached time of the next matching check, kept while it still lies ahead so restarts do
        /// not move it; Start clears it.
        /// </summary>
        private double? _initGroupTime;

        #endregion

        #region Properties

        private ClanHeadhuntingData Data
        {
            get
            {
                return Logic.Clan.clanHeadhunting;
            }
        }

        private double InitializationTime
        {
            get
            {
                // Opening of the clan's initialization window. Example: start time 100000 and
                // duration 30000 give 70000.
                return Data.startTime - Logic.Defs.clanHeadhunting.initializationDuration;
            }
        }
        
        private bool IsInitializationPassed
        {
            get
            {
                return DataCenter.HeadhuntingModel.IsInitialized(Logic.Clan)
                    && Logic.TimeProvider.GetTime() >= InitializationTime;
            }
        }

        private bool IsClanSuitableForEvent
        {
            // Only clans created before the configured event start qualify; a missing clan never
            // does.
            get { return Logic.Clan != null && Logic.Clan.creationTime < Logic.Defs.clanHeadhunting.startTime; }
        }

        private bool IsFrequentUpdateError
        {
            get { return this._skippedUpdateCounter > MaxSkippedUpdateCount; }
        }

        #endregion

        #region ModelBase

        public override void OnContainerSet()
        {
            base.OnContainerSet();
            // Every headhunting change decides again whether the cycle runs or stops.
            Dispatcher.Subscribe<HeadhuntingChangedEvent>(this, e => OnHeadhuntingChanged(e));
            Subscribe();
        }

        #endregion

        #region Callbacks

        private void OnHeadhuntingChanged(HeadhuntingChangedEvent evt)
        {
            if (IsClanSuitableForEvent && Logic.Clan.HasHeadhunting()) Start();
            else Stop();
        }

        #endregion

        #region Update

        private void Start()
        {
            _initGroupTime = null;
            _skippedUpdateCounter = 0;
            Subscribe();
            RestartUpdateAction();
        }
        
        private void Stop()
        {
            Unscribe();
            if (this._stateRequest != null)
            {
                this._stateRequest.Stop();
                this._stateRequest = null;
            }
            DisposeUpdateAction();
            DisposeMemberBattleTickers();
        }

        private void Subscribe()
        {
            // Only a clan with headhunting gets its data watched; Unscribe uses the same guard.
            if (!Logic.Clan.HasHeadhunting())
            {
                return;
            }
            
            Logic.BatchChangesApplied += LogicOnBatchChangesApplied;
            Data.startTimeChanged += OnValueChanged;
            Data.rivalGroupIdChanged += OnValueChanged;
            Data.resultChanged += OnValueChanged;
        }

        private void LogicOnBatchChangesApplied()
        {
            if (!_updateTickerNeeded)
            {
                return;
            }
            
            _updateTickerNeeded = false;
            RestartUpdateAction();
        }

        /// <summary>
        /// Generic so one handler fits the start time, rival group and result change events
        /// whatever their value type; the value itself is ignored.
        /// </summary>
        private void OnValueChanged<T>(T value)
        {
            _updateTickerNeeded = true;
        }

        private void Unscribe()
        {
            if (!Logic.Clan.HasHeadhunting())
            {
                return;
            }

            Logic.BatchChangesApplied -= LogicOnBatchChangesApplied;
            Data.startTimeChanged -= OnValueChanged;
            Data.rivalGroupIdChanged -= OnValueChanged;
            Data.resultChanged -= OnValueChanged;
        }

        private void RestartUpdateAction()
        {
            DisposeUpdateAction();

            // The counter is cleared only in Start or in UpdateTimeSkippedCheck, which is not
            // reached past this return, so once tripped the cycle stays halted until the next
            // Start.
            if (IsFrequentUpdateError)
                return;

            if (!Logic.Clan.HasHeadhunting())
                return;
            
            this._updateAction = GetNextUpdateAction();
            
            // Null when none of the four candidate times applies; the cycle then idles until a
            // watched data change or Start.
            if (this._updateAction == null)
                return;
            
            this._updateAction.Start();
        }

        private bool UpdateTimeSkippedCheck(double nextUpdateTime)
        {
            long currentTime = Logic.TimeProvider.GetTime();
            
            // A time still ahead is normal and clears the counter; a time at or before now counts
            // as skipped and the caller postpones it.
            if (nextUpdateTime > currentTime)
            {
                this._skippedUpdateCounter = 0;
                return false;
            }

            this._skippedUpdateCounter++;

            // Logged when this pick pushes the counter past the limit.
            if (IsFrequentUpdateError)
            {
                Tracer.LogError("Headhunting update being called too often!", TagType.Clan);
            }
            
            return true;
        }

        private void CheckMatchingState(Action<bool> callback)
        {
            // A newer check replaces any request still running.
            if (this._stateRequest != null)
            {
                this._stateRequest.Stop();
            }
            
            this._stateRequest = new ClanHeadhuntingStateRequest(Logic.SessionId, Data.startTime);
            this._stateRequest.Complete += request =>
                                               {
                                                   // The result is read from the field before the field
                                                   // is cleared.
                                                   callback(this._stateRequest.IsMatchingFinished);
                                                   this._stateRequest = null;
                                               };
            this._stateRequest.Error += request =>
                                           {
                                               Tracer.LogError("Headhunting state info request error!", TagType.Clan);
                                               this._stateRequest = null;
                                           };
            this._stateRequest.Start();
        }

        private void CheckMatchingState(Action done)
        {
            // The whole check is skipped unless the model says the group can be initialized.
            if (!DataCenter.HeadhuntingModel.CanInitGroup())
                return;
            
            CheckMatchingState(isFinished =>
                                        {
                                            // While matching is unfinished only the cycle
                                            // restarts; once finished, the headhunting data is
                                            // refreshed from the server first.
                                            if (!isFinished)
                                            {
                                                done();
                                                return;
                                            }

                                            UpdateClanHeadhunting(done);
                                        });
        }
        
        private void UpdateClanHeadhunting(Action done)
        {
            Logic.ServerCommands.UpdateClanHeadhunting(() =>
                                                        {
                                                            // The clan may have lost headhunting while the
                                                            // command ran, so tickers are rebuilt only if it
                                                            // still has it: old tickers are disposed, then one
                                                            // ticker is made per member.
                                                            if (Logic.Clan.HasHeadhunting())
                                                            {
                                                                DisposeMemberBattleTickers();
                                                                this._memberBattleTickers =
                                                                    new List<ClanHeadhuntingMemberBattleTicker>();
                                                                foreach (ClanHeadhuntingMemberData memberData in
                                                                    Data.members.Values)
                                                                {
                                                                    this._memberBattleTickers.Add(
                                                                        new ClanHeadhuntingMemberBattleTicker(
                                                                            memberData,
                                                                            Logic));
                                                                }
                                                            }
                                                        
                                                            // Listeners are told before done runs; done is
                                                            // RestartUpdateAction here, which picks the next
                                                            // step from the refreshed data.
                                                            UpdateFinished();
                                                        
                                                            done();
                                                        });
        }

        private DeferredAction CreateAction(double time, Action<Action> action, string name)
        {
            // When the tick fires, the step receives RestartUpdateAction as its completion
            // callback; this is how each step chains to the next.
            return new DeferredAction(Logic, time, name, () => action(RestartUpdateAction));
        }

        private void TryAddAction(double? time, Action<Action> action, ICollection<DeferredAction> actions, string name)
        {
            // A null time means the step does not apply now and is left out.
            if (time.HasValue)
                actions.Add(CreateAction(time.Value, action, name));
        }

        private DeferredAction GetNextUpdateAction()
        {
            long currentTime = Logic.TimeProvider.GetTime();
            var actions = new List<DeferredAction>();

            // Candidates in fixed order: matching check, day end, result calculation, event start;
            // the last three share the same UpdateClanHeadhunting refresh.
            TryAddAction(GetInitGroupTime(currentTime), CheckMatchingState, actions, "init check");
            
            TryAddAction(GetCurrentDayEndTime(currentTime), UpdateClanHeadhunting, actions, "day end");
            
            TryAddAction(GetCalculateResultTime(currentTime), UpdateClanHeadhunting, actions, "result");
            
            TryAddAction(GetNextEventTime(currentTime), UpdateClanHeadhunting, actions, "start");

            if (actions.Count == 0)
                return null;
            
            // Min compares through DeferredAction's IComparable, so the earliest time wins; on a
            // tie the one added first is kept.
            DeferredAction nextAction = actions.Min();
            Tracer.Log("HH next update action is: " + nextAction, TagType.Clan);
            
            if (UpdateTimeSkippedCheck(nextAction.Time))
            {
                // A past-due pick is moved one second ahead, since Time is read as milliseconds,
                // instead of firing at once.
                nextAction.Time = currentTime + 1000;
            }

            return nextAction;
        }

        private double? GetCurrentDayEndTime(double currentTime)
        {
            bool isLastEventDay = DataCenter.HeadhuntingModel.IsLastEventDay();
            // No day end step before initialization, after the event end time, or on the last
            // event day.
            if (!IsInitializationPassed || Data.IsEndTimePassed(currentTime) || isLastEventDay)
                return null;

            // More expired days than recorded resets means a reset is overdue, so the step is due
            // now. Example: 3 expired days and resetsCounter 2 return currentTime, which
            // UpdateTimeSkippedCheck moves one second later and counts as skipped.
            if (Data.GetExpiredDaysCount(Logic) > Data.resetsCounter)
                return currentTime;
            
            return Data.GetCurrentDayEndTime(Logic);
        }

        private double? GetNextEventTime(double currentTime)
        {
            ClanHeadhuntingSettingsDef headhuntingDef = Logic.Defs.clanHeadhunting;
            
            double initTime = headhuntingDef.startTime - headhuntingDef.initializationDuration;
            // Resets run until resetsCount periods of resetDuration after the configured start.
            // Example: start 1000000 with 3 resets of 86400000 gives resetFinish 260200000.
            double resetFinish = headhuntingDef.startTime + headhuntingDef.resetsCount * headhuntingDef.resetDuration;
            // A clan whose own start time equals the configured start, compared as whole numbers,
            // gets no start step.
            bool isArtificialClan = (long)headhuntingDef.startTime == (long)Data.startTime;

            // Otherwise, before resets finish and while the model reports the clan inactive,
            // Utils.GetRandomTime picks a time between the initialization opening and the
            // configured start, given the current time.
            return currentTime < resetFinish && !isArtificialClan && !DataCenter.HeadhuntingModel.IsActive(Logic.Clan)
                ? Utils.GetRandomTime(initTime, headhuntingDef.startTime, currentTime)
                : null;
        }

        private double? GetCalculateResultTime(double currentTime)
        {
            // No result step once a result exists, when rewardExpireTime is missing or below 1, or
            // when no rival group was assigned.
            if (Data.result != null || Data.rewardExpireTime.GetValueOrDefault() < 1 || String.IsNullOrEmpty(Data.rivalGroupId))
                return null;
            
            // The window runs from endTime plus the minimum to endTime plus the maximum result
            // delay.
            return Utils.GetRandomTime(
                                        Data.endTime + Logic.Defs.clanHeadhunting.minCalculateResultDelay, 
                                        Data.endTime + Logic.Defs.clanHeadhunting.maxCalculateResultDelay, 
                                        currentTime);
        }

        private double? GetInitGroupTime(double currentTime)
        {
            // Matching checks run only after initialization and until a rival group arrives, and
            // not while the model reports members absent.
            if (!IsInitializationPassed || Data.rivalGroupId != null || DataCenter.HeadhuntingModel.IsMembersAbsent())
                return null;
            
            if (!_initGroupTime.HasValue)
                _initGroupTime = currentTime;

            // A fresh or past-due cache moves to now plus the smallest whole number of check
            // intervals that lands beyond the clan start time, and at least one. Example: 25000 ms
            // before start with interval 10000 gives trunc(3.5) = 3 intervals, 30000 ms from now;
            // after start the max keeps it at one interval, so checks repeat every interval.
            if (_initGroupTime != null && _initGroupTime.Value <= currentTime)
            {
                double stateCheckingInterval = Logic.Defs.clanHeadhunting.stateCheckingInterval;
                
                double steps = (Math.Max((Data.startTime - currentTime) / 
                                         stateCheckingInterval + 1,
                                         1));
                
                steps = Math.Truncate(steps);
                
                _initGroupTime =
                    currentTime +
                    (Logic.Defs.clanHeadhunting.stateCheckingInterval * steps);
            }

            return _initGroupTime;
        }

        private void DisposeMemberBattleTickers()
        {
            if (this._memberBattleTickers != null)
            {
                foreach (ClanHeadhuntingMemberBattleTicker memberBattleTicker in this._memberBattleTickers)
                {
                    memberBattleTicker.Dispose();
                }
                
                // The list is emptied but kept, so a second call disposes nothing again.
                this._memberBattleTickers.Clear();
            }
        }

        private void DisposeUpdateAction()
        {
            if (this._updateAction != null)
            {
                this._updateAction.Dispose();
            }

            this._updateAction = null;
        }

        #endregion

        #region IDisposable

        protected override void OnDispose()
        {
            base.OnDispose();
            // Stop drops the subscriptions, the pending request, the scheduled step and the
            // tickers.
            Stop();
            UpdateFinished = () => { };
        }

        #endregion

        /// <summary>
        /// Pairs a named step with its fire time and owns the global tick that runs it; Time is
        /// read as milliseconds since the Unix epoch.
        /// </summary>
        private class DeferredAction : IDisposable, IComparable
        {
            #region Constants

            private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            #endregion
            
            #region Fields

            private readonly ISharedLogic _logic;
            private readonly Action _action;
            private ITickEvent _executeTick;
            private readonly string _name;

            #endregion

            #region Properties

            public double Time { get; set; }
                
            #endregion

            #region Constructors

            public DeferredAction(ISharedLogic logic, double time, string name, Action action)
            {
                this._logic = logic;
                this._action = action;
                Time = time;
                this._name = name;
            }

            #endregion

            #region IComparable

            int IComparable.CompareTo(object obj)
            {
                var other = obj as DeferredAction;
                // Anything that is not a DeferredAction counts as smaller, so this instance sorts
                // after it.
                return other != null ? Time.CompareTo(other.Time) : 1;
            }

            #endregion

            #region IDisposable

            public void Start()
            {
                // Start is one-shot; changing Time after it does not move the scheduled tick.
                if (_executeTick != null) throw new InvalidOperationException("Deferred action has already been started.");

                _executeTick = _logic.GlobalTicks.AddAt(Time, _action);
            }

            public void Dispose()
            {
                // Can be called repeatedly; later calls find no tick to dispose.
                if (_executeTick != null)
                    _executeTick.Dispose();

                _executeTick = null;
            }

            #endregion

            #region ToString

            public override string ToString()
            {
                return this._name + " UTC " + Epoch.AddMilliseconds(Time).ToString("f"); 
            }

            #endregion
        }
    }
}
