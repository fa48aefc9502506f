/*
 * Tracks the squad assigned to one training ground and derives from it the unit capacity, the
 * current unit count, the training duration and the speed-up cost. The constructor reads the
 * current squad, then subscribes to squad changes and to unit mutator changes, and each such
 * change raises UnitsChanged. While the ground's state is "training", a one-shot tick is scheduled
 * at the next unit boundary. Each tick raises UnitsChanged and schedules the following tick.
 * Dispose removes the subscriptions and the pending tick, so it is needed to stop these callbacks.
 */
using Elravan.Common;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;
using System.Collections.Generic;
using Evtedor.Models.MapItemTickStateStrategies;
using Evtedor.Services.ModelServices;

namespace Evtedor.Models
{
    public class TrainingGroundModel : MapItemModel<TrainingGroundDef, TrainingGroundLevelDef>
    {
        SquadModel _squad;
        bool _signed;

        public TrainingGroundModel(TrainingGround item, TrainingGroundDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
            // Runs before subscribing, so _squad and the next-unit tick are set from the start.
            // Squad events for other grounds are filtered out in OnUnitsChanged by comparing the
            // ground id.
            OnUnitsChanged(ItemId, dataCenter.SquadsModel.GetSquadByTrainingGround(ItemId));

            dataCenter.SquadsModel.SquadChanged += OnUnitsChanged;
            _sharedLogic.Data.self.unitMutatorsChanged += OnMutatorsChanged;
            // The mutators collection may still be null here. The subscription is retried on every
            // unitMutatorsChanged until it succeeds, and _signed keeps it from being attached
            // twice.
            SignOnMutatorsItemChange();
        }

        public override bool IsBeyondMap
        {
            get { return true; }
        }

        public event Action UnitsChanged;

        public UnitDefInfoProvider GetNewUnitDefInfoProvider()
        {
            // Returns null when no squad is assigned, so callers must check before use.
            return _squad != null ? new UnitDefInfoProvider(_squad.defId, UnitLevel, _sharedLogic) : null;
        }

        public string UnitDefId
        {
            get { return _squad == null ? null : _squad.defId; }
        }

        public int UnitLevel
        {
            get { return _dataCenter.ResearchModel.GetUnitLevel(UnitDefId); }
        }

        public HeroModel Hero
        {
            get
            {
                if (_squad == null || _squad.heroId == null)
                {
                    return null;
                }

                return _dataCenter.HeroesModel.Heroes[_squad.heroId.Value];
            }
        }

        public int? HeroId
        {
            get { return _squad != null ? _squad.heroId : null; }
        }

        public string IconName
        {
            get
            {
                if (UnitDefId == null)
                {
                    return null;
                }

                return _sharedLogic.Defs.units[UnitDefId].icon;
            }
        }

        public int CalculateUnitCapacity()
        {
            if (_squad == null)
            {
                return 0;
            }
            UnitDef unit = _sharedLogic.Defs.units[UnitDefId];
            // Integer division drops the remainder: a capacity of 50 with a requiredSpace of 3
            // gives 16 units.
            return CalculateCapacity() / unit.requiredSpace;
        }

        /// <summary>
        /// The level's capacity plus the training ground capacity perk, counted as the shared logic
        /// counts it.
        /// </summary>
        public int CalculateCapacity()
        {
            // The cast to int drops any fractional part of the perk value.
            return LevelDef.capacity + (int)GetPerkProvider().getValue("TrainingGroundCapacity");
        }

        public int CalculateUnitCount()
        {
            if (_squad == null)
            {
                return 0;
            }
            int unitsCount = _squad.count;

            // Units in training are counted in proportion to elapsed time. With trainingCount 10,
            // a start of 100, an end of 300 and now at 150, the result is 10 * (50 / 200) = 2.5,
            // so 2 units are added.
            if (State.stateId == "training")
            {
                if (_squad.trainingCount != null)
                {
                    double duration = State.endTime - State.startTime;

                    double pastTime = _sharedLogic.TimeProvider.GetTime() - State.startTime;
                    int trainedUnitCount = (int)(_squad.trainingCount.Value * (pastTime / duration));

                    unitsCount += trainedUnitCount;
                }
            }
            return unitsCount;

        }

        public int EmptyUnitFreeSpace()
        {

            if (_squad == null)
            {
                return 0;
            }

            // Capacity in units minus the interpolated count, so the free space shrinks while
            // training progresses.
            int capacity = CalculateUnitCapacity();
            capacity -= CalculateUnitCount();

            return capacity;
        }

        protected override void InitSpecialStateStrategy(MapItemState state)
        {
            if (state.stateId == "training")
            {
                // The duration is taken from the squad at this moment. OnUnitsChanged later keeps
                // it current through SetDuration.
                _tickingStateStrategy = new TrainingStrategy(this, _sharedLogic, _dataCenter, _tickScheduler, GetTrainingDuration());
            }

        }

        public int GetTrainingDuration()
        {
            if (UnitDefId == null)
            {
                return 0;
            }

            // Only the missing units are charged. A capacity of 16 with a count of 6 gives 10
            // units times the per-unit trainDuration at the current research level.
            int AmountUnitsToTrain = CalculateUnitCapacity() - _squad.count;
            return (int)_dataCenter.Defs.units[UnitDefId].levels[UnitLevel].trainDuration * AmountUnitsToTrain;
        }

        void SignOnMutatorsItemChange()
        {
            if (_sharedLogic.Data.self.unitMutators != null && !_signed)
            {
                _sharedLogic.Data.self.unitMutators.ItemChanged += OnMutatorsItemChanged;
                _signed = true;
            }
            
        }

        /// <summary>
        /// Any change to a single mutator is treated as a full mutator change.
        /// </summary>
        void OnMutatorsItemChanged(string key, double? b)
        {
            OnMutatorsChanged(null);
        }

        /// <summary>
        /// The optional parameter lets this handler match the unitMutatorsChanged signature and
        /// also be called directly with no argument.
        /// </summary>
        void OnMutatorsChanged(Dictionary<string, double> mutators = null)
        {
            if (!_signed)
            {
                SignOnMutatorsItemChange();
            }
            if (UnitsChanged != null)
            {
                UnitsChanged();
            }
        }

        void OnUnitsChanged(int groundId, SquadModel value)
        {
            if (groundId != ItemId)
            {
                return;
            }

            _squad = value;
            // Keeps the running training strategy's duration in line with the new squad.
            if (_tickingStateStrategy is TrainingStrategy)
            {
                (_tickingStateStrategy as TrainingStrategy).SetDuration(GetTrainingDuration());
            }


            // Reschedules the tick from scratch, because the squad or the unit level may have
            // changed.
            UpdateNextUnitTick();

            if (UnitsChanged != null)
            {
                UnitsChanged();
            }
        }

        ITickEvent _nextUnitTick;

        /// <summary>
        /// Fires once per trained unit and then chains the next tick.
        /// </summary>
        private void OnNextUnitTick()
        {
            if (UnitsChanged != null)
            {
                UnitsChanged();
            }

            UpdateNextUnitTick();
        }

        public PlayerResources CalculateUnitRecruitCost(string unitDefId, bool instant)
        {
            return PlayerResources.Create(_sharedLogic.Queries.CalculateUnitRecruitCost(ItemId, unitDefId, instant));
        }

        public PlayerResources CalculateUnitRecruitCost(bool instant)
        {
            return CalculateUnitRecruitCost(UnitDefId, instant);
        }

        public void RecruitUnits(string unitDefId, bool spendReal, bool instant)
        {
            _sharedLogic.Commands.RecruitUnits(ItemId, unitDefId, spendReal, instant, null);
        }

        private void UpdateNextUnitTick()
        {
            // Disposing first ensures that at most one next-unit tick is ever pending.
            DisposeNextUnitTick();
            if (_squad != null && _squad.defId != null && State.stateId == "training")
            {
                long now = _sharedLogic.TimeProvider.GetTime();
                double diff = now - State.startTime;
                double timePerUnit = _sharedLogic.Defs.units[_squad.defId].levels[UnitLevel].trainDuration;
                // Rounds up to the next multiple of timePerUnit after the start. With a start of
                // 100, now at 170 and 30 per unit, diff is 70 and 70 % 30 is 10, so the next tick
                // is at 170 - 10 + 30 = 190.
                double nextUnit = now - diff % timePerUnit + timePerUnit;

                _nextUnitTick = _tickScheduler.AddAt(nextUnit, OnNextUnitTick);
            }
        }

        private void DisposeNextUnitTick()
        {
            if (_nextUnitTick != null)
            {
                _nextUnitTick.Dispose();
                _nextUnitTick = null;
            }
        }

        public override void Dispose()
        {
            // Mirrors the constructor's subscriptions. The per-item handler is removed only if the
            // collection exists at this point.
            if (_sharedLogic.Data.self.unitMutators != null)
            {
                _sharedLogic.Data.self.unitMutators.ItemChanged -= OnMutatorsItemChanged;
            }
            _sharedLogic.Data.self.unitMutatorsChanged -= OnMutatorsChanged;
            _dataCenter.SquadsModel.SquadChanged -= OnUnitsChanged;
            DisposeNextUnitTick();
            base.Dispose();
        }
        public PlayerResources GetTrainingSpeedUpCost()
        {
            // No squad or nothing in training means a speed-up costs zero of the "real" resource.
            if (_squad == null || _squad.trainingCount == null)
            {
                return PlayerResources.Create(new Dictionary<string, int> { {"real", 0} });
            }

            long now = _sharedLogic.TimeProvider.GetTime();
            double pastTime = now - State.startTime;
            double duration = State.endTime - State.startTime;
            // Training has already run past its end time, so a speed-up is free.
            if (pastTime >= duration)
            {
                return PlayerResources.Create(new Dictionary<string, int> { { "real", 0 } });
            }
            
            int totalUnitsToTrain = _squad.trainingCount.Value;
            // This uses the same interpolation as CalculateUnitCount. With 10 units and a quarter
            // of the time elapsed, 2 are trained and 8 are left.
            int trainedUnitCount = (int)(totalUnitsToTrain * (pastTime / duration));
            int unitsLeft = totalUnitsToTrain - trainedUnitCount;

            var unitDef = _dataCenter.Defs.units[UnitDefId];
            double trainDurationPerUnit = unitDef.levels[UnitLevel].trainDuration;
            
            var timeLeft = (int)(State.endTime - now);

            // Passes the remaining wall-clock time and the nominal time for the remaining units.
            // The shared logic query turns these into the cost.
            var cost = _sharedLogic.Queries.GetSpeedUpCost(timeLeft, trainDurationPerUnit * unitsLeft, "recruiting");
            
            return PlayerResources.Create(cost);
        }
    }
}
