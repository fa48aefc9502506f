/*
 * Black-market map item model that merges reputation, black-market state and level changes into
 * one StatusUpdated event. It also tracks lottery availability and raises LotteryUpdated when that
 * availability flips. The constructor subscribes to shared-data change events and applies the
 * current state at once. Dispose removes those subscriptions and the pending refresh tick. A tick
 * scheduled at the state's autoRefreshTime raises StatusUpdated again when the refresh moment
 * arrives.
 */
using Elravan.Common;
using Elravan.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;

namespace Evtedor.Models
{
    public class BlackMarketModel : MapItemModel<BlackMarketDef, BlackMarketLevelDef>
    {
        public event Action StatusUpdated;
        public event Action LotteryUpdated;

        public BlackMarketModel(MapItem item, BlackMarketDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, IDataCenter dataCenter) : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
            _sharedLogic.Data.self.reputationChanged += OnReputationChanged;
            if (_sharedLogic.Data.self.reputation != null)
            {
                _sharedLogic.Data.self.reputation.ItemChanged += OnReputationItemChanged;
            }

            _sharedLogic.Data.self.blackMarketStateChanged += OnBlackMarketStateChanged;
            if (_sharedLogic.Data.self.blackMarketState != null)
            {
                // Applies a state that already exists, so the refresh tick is scheduled without
                // waiting for a change event.
                OnBlackMarketStateChanged(_sharedLogic.Data.self.blackMarketState);
            }

            // The collection-level event is hooked only when chains are absent at construction.
            // Otherwise the call below hooks item changes directly.
            if (_sharedLogic.Data.self.npcChains == null)
            {
                _sharedLogic.Data.self.npcChainsChanged += OnNpcChainsChanged;
            }

            // Runs even with null chains, so IsLotteryExist gets an initial value. The handler
            // then skips the item subscription.
            OnNpcChainsChanged(_sharedLogic.Data.self.npcChains);
        }

        private void OnNpcChainItemChanged(string chainId, ChainEvent chainEvent)
        {
            UpdateLotteryAvability();
        }

        private void OnNpcChainsChanged(System.Collections.Generic.Dictionary<string, ChainEvent> chains)
        {
            // Hooks item changes on whichever chains dictionary is current and then recomputes
            // availability.
            if (_sharedLogic.Data.self.npcChains != null)
            {
                _sharedLogic.Data.self.npcChains.ItemChanged += OnNpcChainItemChanged;
            }

            UpdateLotteryAvability();
        }

        private void UpdateLotteryAvability()
        {
            // Availability is evaluated at the current time. The property setter raises
            // LotteryUpdated only when the result differs from the stored one.
            IsLotteryExist = _sharedLogic.Queries.IsAnyLotteryAvailable(_sharedLogic.TimeProvider.GetTime());
        }

        private void OnBlackMarketStateChanged(BlackMarketState state)
        {
            // The previous tick is disposed first, so only the latest state's refresh time stays
            // scheduled.
            if (_tickEvent != null)
            {
                _tickEvent.Dispose();
            }

            _tickEvent = _sharedLogic.MapTicks.AddAt(state.autoRefreshTime, CheckStatusChanged);
            // Raises the status event at once as well as at the refresh time.
            CheckStatusChanged();
        }

        private void OnReputationChanged(System.Collections.Generic.Dictionary<string, int> reputation)
        {
            CheckStatusChanged();
        }

        private void OnReputationItemChanged(string type, int? value)
        {
            CheckStatusChanged();
        }

        /// <summary>
        /// A level change can alter the market's status, so subscribers are notified after the base
        /// class handles it.
        /// </summary>
        protected override void OnLevelChanged(int level)
        {
            base.OnLevelChanged(level);
            CheckStatusChanged();
        }

        private void CheckStatusChanged()
        {
            if (StatusUpdated != null)
            {
                StatusUpdated();
            }
        }

        /// <summary>
        /// Reverses the constructor's subscriptions and cancels the tick before the base class is
        /// disposed.
        /// </summary>
        public override void Dispose()
        {
            if (_tickEvent != null)
            {
                _tickEvent.Dispose();
                _tickEvent = null;
            }

            if (_sharedLogic.Data.self.reputation != null)
            {
                _sharedLogic.Data.self.reputation.ItemChanged -= OnReputationItemChanged;
            }

            _sharedLogic.Data.self.reputationChanged -= OnReputationChanged;
            _sharedLogic.Data.self.blackMarketStateChanged -= OnBlackMarketStateChanged;
            _sharedLogic.Data.self.npcChainsChanged -= OnNpcChainsChanged;
            if (_sharedLogic.Data.self.npcChains != null)
            {
                _sharedLogic.Data.self.npcChains.ItemChanged -= OnNpcChainItemChanged;
            }

            base.Dispose();
        }

        internal bool ShouldBeRefreshed
        {
            get
            {
                // True when there is no state or the refresh time has passed. For example, with
                // autoRefreshTime 1000 and a current time of 1001 the result is true, while at
                // exactly 1000 it is false.
                return _sharedLogic.Data.self.blackMarketState == null || _sharedLogic.Data.self.blackMarketState.autoRefreshTime < _sharedLogic.TimeProvider.GetTime(); ;
            }
        }

        public bool IsLotteryExist
        {
            get
            {
                return _isLotteryExist;
            }
            private set
            {
                if (_isLotteryExist != value)
                {
                    _isLotteryExist = value;
                    if (LotteryUpdated != null)
                    {
                        LotteryUpdated();
                    }
                }

            }
        }


        private ITickEvent _tickEvent;
        private bool _isLotteryExist;
    }
}
