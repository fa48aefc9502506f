/*
 * Builds the squad view models for one NPC chain slot from the chain data, and sets a tick at the
 * chain's end time that asks the chains model to update. It also listens for the chain's state
 * changes and sends a statistics event when the chain reaches the started state. The constructor
 * runs OnDataInited itself. The remove-then-add subscriptions and the tick reset let that method
 * run again without duplicate handlers or ticks.
 */
using System.Collections.Generic;
using Elravan.Common;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    public class NpcChainSquadModel : SquadsModel
    {
        private readonly string _npcChainSlotId;
        private ITickEvent _finishTick;

        public NpcChainSquadModel(string npcChainSlotId,  SharedLogic.ISharedLogic logic, Services.ModelServices.IDataCenter dataCenter) : base(logic, dataCenter)
        {
            _npcChainSlotId = npcChainSlotId;
            OnDataInited(_logic.Data);
        }
        
        protected override void OnDataInited(GameData gameData)
        {
            // Drops the end tick from any earlier initialisation before setting one for the
            // current end time.
            DisposeTick();
            var chain = gameData.self.npcChains[_npcChainSlotId];
            // Removing before adding keeps a single handler if this runs again for the same chain
            // object.
            chain.stateChanged -= OnStateChanged;
            chain.stateChanged += OnStateChanged;
            _finishTick = _logic.GlobalTicks.AddAt(chain.endTime, _dataCenter.NpcChainsModel.UpdateNpcChains);

            chain.squads.ItemChanged -= OnSquadItemChanged;
            chain.squads.ItemChanged += OnSquadItemChanged;
            // Squad models are rebuilt from scratch and keyed by the same keys as the chain's
            // squads.
            Squads = new Dictionary<int, SquadModel>();
            foreach (var squad in chain.squads)
            {
                Squads[squad.Key] = new SquadModel(_dataCenter.HeroesModel, squad.Value, squad.Key, OnSquadChanged);
            }
        }

        /// <summary>
        /// Only this state value triggers the statistics event. Every other state is ignored.
        /// </summary>
        private const int _chainStartedState = 1;

        private void OnStateChanged(int state)
        {
            if(state != _chainStartedState)
                return;
            var evt =  StatisticSystem.CreateEvent<NpcChainStartedEvent>();
            var chapterEvetn = _logic.Queries.NpcChain.GetEvent(_npcChainSlotId);
            var stage = _logic.Queries.NpcChain.GetCurrentStage(_npcChainSlotId);
            // Counts the opponents plus one more. For example, three opponents give a Count of 4.
            evt.Count = chapterEvetn.opponents.Length + 1;
            evt.Difficulty = chapterEvetn.difficulty;
            evt.Stage = _logic.Queries.NpcChain.GetCurrentStageIndex(_npcChainSlotId).ToString();
            evt.DefId = stage.chain;
            // Falls back to "none" when the slot's event has no chains set id.
            var setId = _logic.Defs.npcChains.events[_npcChainSlotId].chainsSetId ?? "none";
            // Joins set id, event type and slot id with underscores. For example, no set, type "x"
            // and slot "s1" give "none_x_s1".
            evt.QuestId = string.Format("{0}_{1}_{2}", setId, _dataCenter.NpcChainsModel.GetEvenTypeForStat(_npcChainSlotId), _npcChainSlotId);
            evt.NavalHq = _dataCenter.ClanManager.ClanHeadquartersLevel;
            StatisticSystem.SendEvent(evt);
        }

        private void DisposeTick()
        {
            if (_finishTick != null)
                _finishTick.Dispose();
            _finishTick = null;
        }
        
        public override void Dispose()
        {
            // The slot may already be gone from the data, so the unsubscribe only runs when the
            // chain record still exists.
            if (_logic.Data.self.npcChains != null && _logic.Data.self.npcChains.ContainsKey(_npcChainSlotId))
                _logic.Data.self.npcChains[_npcChainSlotId].stateChanged -= OnStateChanged;
            DisposeTick();
            base.Dispose();
        }
    }
}
