/*
 * Tracks one airport contract slot in the shared game data and moves it through its timed states.
 * Each state change schedules a tick at the slot's end time that sends the command to advance the
 * slot, then raises Updated. Public methods send the player's collect, start, replace and speed-up
 * commands, and GetSpeedUpCost prices a speed-up from the current state. Dispose cancels the tick
 * and detaches from the slot.
 */
using System;
using Evtedor.Extension;
using Evtedor.Common;
using Evtedor.Services;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;
using Elravan.Common;
using Elravan.Log;

namespace Evtedor.Models
{
    /// <summary>
    /// String ids that are compared against the slot state's stateId.
    /// </summary>
    public class ContractStateId
    {
        public const string Empty = "Empty";
        public const string Replacing = "Replacing";
        public const string Ready = "Ready";
        public const string Blocked = "Blocked";
        public const string Processing = "Processing";
        public const string Finished = "Finished";
    }

    public class ContractModel : IDisposable
    {
        public readonly int SlotId;

        private readonly ISharedLogic _logic;
        private ContractSlotData _contractSlotData;
        private ITickEvent _contractTick;
        protected ITickScheduler _tickScheduler;

        public ContractModel(ISharedLogic logic, ITickScheduler tickScheduler, int slotId)
        {
            _logic = logic;
            SlotId = slotId;
            // The slot must already exist in the player's airport data when the model is
            // constructed.
            _contractSlotData = _logic.Data.self.airport.contractSlots[SlotId];

            _tickScheduler = tickScheduler;

            // Handles the current state once so a running timer is scheduled immediately, then
            // follows later changes.
            if (_contractSlotData.state != null)
            {
                OnStateChanged(_contractSlotData.state);
            }
            _contractSlotData.stateChanged += OnStateChanged;
        }

        public event Action<bool> Updated;

        public string State => _contractSlotData.state?.stateId;
        public string Icon => _contractSlotData.data.icon;
        public string ContractType => _contractSlotData.data?.contractType ?? string.Empty;
        public double StartTime => _contractSlotData.state.startTime;
        public double EndTime => _contractSlotData.state.endTime;
        /// <summary>
        /// Becomes negative once the end time has passed.
        /// </summary>
        public double RemaningTime => _contractSlotData.state.endTime - _logic.TimeProvider.GetTime();
        public double ElapsedTime => _logic.TimeProvider.GetTime() - _contractSlotData.state.startTime;
        /// <summary>
        /// Returns 0 when the slot has no contract data.
        /// </summary>
        public double Duration => _contractSlotData.data?.levelInfo.duration ?? 0;
        public System.Collections.Generic.Dictionary<string, int> Cost => _contractSlotData.data.levelInfo.cost;
        public ContractRewardResult BaseReward => _contractSlotData.data.levelInfo.baseReward;
        public ContractRewardResult[] OptionalReward => _contractSlotData.data.levelInfo.optionalRewards;

        private void OnStateChanged(ContractState state)
        {
            // Only the owner of the loaded map schedules ticks or raises Updated. For anyone else,
            // state changes are ignored.
            var isController = _logic.Data.map.owner == _logic.Data.self.userId;

            if (!isController)
                return;
            switch (state.stateId)
            {
                case (ContractStateId.Empty):
                case (ContractStateId.Replacing):
                {
                    // Drops any earlier tick first, so only one timer is pending for the slot.
                    DisposeTick();
                    _contractTick = _tickScheduler.AddAt(EndTime, OnReplacingComplete);
                    break;
                }
                case (ContractStateId.Ready):
                {
                    break;
                }
                case (ContractStateId.Blocked):
                {
                    break;
                }
                case (ContractStateId.Processing):
                {
                    DisposeTick();
                    _contractTick = _tickScheduler.AddAt(EndTime, OnContractComplete);
                    break;
                }
                case (ContractStateId.Finished):
                {
                    break;
                }
            }

            Updated?.Invoke(true);
        }

        public void Collect(Action<lanvetor.evtedor.gameData.CollectContractRewardResult> callback)
        {
            _logic.Commands.CollectContractReward(SlotId, callback);
        }

        public void StartContract(bool spendReal)
        {
            _logic.Commands.StartContract(SlotId, spendReal,null);
        }


        /// <summary>
        /// In Empty, resets the completed contracts count. In Replacing and Processing, cancels the
        /// pending tick and sends the update or finish command, passing true for the last flag
        /// where the timer callbacks pass false. Other states do nothing.
        /// </summary>
        public void SpeedUpContract()
        {
            switch (State)
            {
                case ContractStateId.Empty:
                    _logic.Commands.ResetCompletedContractsCount(null);
                    break;
                case ContractStateId.Replacing:
                {
                    DisposeTick();
                    _logic.Commands.UpdateContract(SlotId, false, true,null);
                    break;
                }
                case ContractStateId.Processing:
                {
                    DisposeTick();
                    _logic.Commands.FinishContract(SlotId, true,null);
                    break;
                }
            }
        }

        private void DisposeTick()
        {
            if (_contractTick != null)
            {
                _contractTick.Dispose();
                _contractTick = null;
            }
        }

        public void ReplaceContract()
        {
            _logic.Commands.ReplaceContract(SlotId, null);
        }

        /// <summary>
        /// Timer callback for the end of replacement. Releases the tick and asks for the slot's
        /// contract to be updated.
        /// </summary>
        private void OnReplacingComplete()
        {
            _contractTick.Dispose();
            _logic.Commands.UpdateContract(SlotId,false, false, null);
        }

        /// <summary>
        /// Timer callback for the end of processing. Releases the tick and finishes the contract.
        /// </summary>
        private void OnContractComplete()
        {
            _contractTick.Dispose();
            _logic.Commands.FinishContract(SlotId, false, null);
        }

        /// <summary>
        /// Prices a speed-up from the remaining time and a total duration chosen by state. Empty
        /// uses the remaining time itself, Replacing uses the common replace delay, and Processing
        /// uses the contract's level duration. Other states log an error and use 0. For example,
        /// Processing with duration 3600 and 900 left asks for the cost of 900 out of 3600.
        /// </summary>
        public PlayerResources GetSpeedUpCost()
        {
            var remainingTime =  EndTime - _logic.TimeProvider.GetTime();
            double totalDuration;
            switch (State)
            {
                case (ContractStateId.Empty):
                    {
                        totalDuration = remainingTime;
                        break;
                    }
                case (ContractStateId.Replacing):
                    {
                        totalDuration = _logic.Defs.commonVariables.manuallyReplaceContractDelay;
                        break;
                    }
                case (ContractStateId.Processing):
                    {
                        totalDuration = _contractSlotData.data.levelInfo.duration;
                        break;
                    }
                default:
                {
                    Tracer.LogError($"Unproper state {State} for getting duration");
                    totalDuration = 0;
                    break;
                }
            }

            return PlayerResources.Create(_logic.Queries.GetSpeedUpCost(remainingTime, totalDuration, "contracts"));
        }

        public void Dispose()
        {
            // Stops the timer, detaches from the slot and drops all Updated subscribers.
            DisposeTick();
            _contractSlotData.stateChanged -= OnStateChanged;
            Updated = null;
        }
    }
}
