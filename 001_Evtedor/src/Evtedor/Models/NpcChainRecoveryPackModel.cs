/*
 * Tracks the recovery packs of one NPC chain slot and keeps a single global tick set for the next
 * pack spawn time. Pack counts, capacity and spawn time are read through the shared logic queries
 * each time they are asked for, not cached. When the tick fires it runs the chain charge check.
 * When the chain's consumables change, the tick is set again and listeners are notified. Dispose
 * detaches from the chain data and cancels the pending tick.
 */
using System;
using Elravan.Common;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    public class NpcChainRecoveryPackModel : IDisposable
    {
        private readonly SharedLogic.ISharedLogic _logic;
        public event Action recoveryPacksChanged;
        private readonly string _npcChainSlotId;
        private ITickEvent _nextSpawnTick;
        private ChainEvent _eventData;

        public NpcChainRecoveryPackModel(string npcChainSlotId, SharedLogic.ISharedLogic logic)
        {
            _npcChainSlotId = npcChainSlotId;
            _logic = logic;
            // The chain record is kept so that Dispose can unsubscribe from the same object it
            // subscribed to here.
            _eventData = _logic.Data.self.npcChains[_npcChainSlotId];
            _eventData.consumablesChanged += OnRecoveryPacksChanged;
            AddTickOnNextSpawn();
        }

        public double GetNextSpawnTime()
        {
            var curTime = _logic.TimeProvider.GetTime();
            return _logic.Queries.NpcChain.GetNextSpawnTime(_npcChainSlotId, curTime);
        }

        public int GetRecoveryPacksNumber()
        {
            return _logic.Queries.NpcChain.GetRecoveryPacksNumber(_npcChainSlotId);
        }

        public int GetRecoveryPacksCapacity()
        {
            return _logic.Queries.NpcChain.GetRecoveryPacksCapacity(_npcChainSlotId);
        }

        private void OnNextSpawnTimeTick()
        {
            // After it fires, this tick is set again only when consumablesChanged is raised,
            // because no other path here calls AddTickOnNextSpawn.
            _logic.Commands.CheckNpcChainsCharge();
        }

        private void AddTickOnNextSpawn()
        {
            // Cancelling first keeps at most one pending tick, so an earlier spawn time can't fire
            // after it has been replaced.
            DisposeTick();
            _nextSpawnTick = _logic.GlobalTicks.AddAt(GetNextSpawnTime(), OnNextSpawnTimeTick);
        }

        private void OnRecoveryPacksChanged(NpcChainsConsumableRecord record)
        {
            // The new spawn time is computed from the current time, so it reflects the changed
            // pack state.
            AddTickOnNextSpawn();
            if (recoveryPacksChanged != null)
                recoveryPacksChanged.Invoke();
        }
        
        private void DisposeTick()
        {
            if (_nextSpawnTick != null)
                _nextSpawnTick.Dispose();
            // Clearing the reference makes a second DisposeTick or Dispose call do nothing.
            _nextSpawnTick = null;
        }

        public void Dispose()
        {
            _eventData.consumablesChanged -= OnRecoveryPacksChanged;
            DisposeTick();
        }
    }
}
