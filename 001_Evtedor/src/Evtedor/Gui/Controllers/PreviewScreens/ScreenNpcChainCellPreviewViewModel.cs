/*
 * Backs the NPC chain cell preview by deriving its title, level and button availability from the
 * data center and shared logic for the last opened chain event. It rebuilds itself whenever that
 * data changes. Init stores the cell id, fills the base preview state and subscribes to squad,
 * chain-list and chain-state events. Reinit unsubscribes first and then calls Init again, so
 * handlers are not stacked. Starting the event sends a command batch and reinitialises once the
 * batch completes.
 */
using System.Linq.Expressions;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Server;
using Evtedor.GlobalMap;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    public class ScreenNpcChainCellPreviewViewModel : ScreenPreviewViewModel
    {
        /// <summary>
        /// The field is static, so a freshly opened screen's view model can Reinit for the same
        /// cell without being given the id again.
        /// </summary>
        private static int _chainMapCellId;

        public ScreenNpcChainCellPreviewViewModel(IViewModelFactory factory)
            : base(factory)
        {
        }

        public override void Reinit()
        {
            Unsubscribe();
            Init(_chainMapCellId, BackType);
        }

        public bool NeedCloseAll { get; private set; }
        public IDataCenter GetDataCenter()
        {
            return DataCenter;
        }
        public ISharedLogic GetLogic()
        {
            return Logic;
        }
        private string EventId => DataCenter.NpcChainsModel.LastOpenedNpcChainEventId;
        public bool EventStarted => Logic.Queries.NpcChain.IsEventStarted(EventId);

        private bool EventLocked => Logic.Queries.NpcChain.IsEventLocked(EventId);

        /// <summary>
        /// AttackAvailable and NpcControllerkAvailable are exact opposites. When the event is
        /// started, has units and is unlocked, attack is true and the NPC panel is false, and any
        /// one condition failing flips both.
        /// </summary>
        public bool AttackAvailable
            => EventStarted && NpcChainSquadsHelper.HasUnitsInChain(DataCenter) && !EventLocked;

        public bool NpcControllerkAvailable
            => !EventStarted || !NpcChainSquadsHelper.HasUnitsInChain(DataCenter) || EventLocked;
        public void Init(int chainMapCellId, BackButtonType backButonType)
        {
            CanRefreshBindings = true;
            _chainMapCellId = chainMapCellId;
            BackType = backButonType;
            // The cell id maps to a map id that selects the NPC base definition, and only its
            // level is used below.
            var cellDef = DataCenter.Defs.npcBases[DataCenter.NpcChainsModel.GetChainCellMapId(_chainMapCellId)];
            var eventDefId = Logic.Data.self.npcChains[EventId].eventDefId;
            var eventName = Logic.Defs.npcChains.events[eventDefId].name;
            // The localised title receives the cell number plus one, so cell 0 is shown as 1.
            Init(Locale.TryGet(eventName, _chainMapCellId + 1), cellDef.level, 0);

            foreach (var squad in DataCenter.NpcChainsModel.Squads)
            {
                squad.Value.SquadChanged += OnSquadChanged;
            }
            Logic.Data.self.npcChains.ItemChanged += OnNpcChainEventChanged;
            Logic.Data.self.npcChains[EventId].stateChanged += OnChainStateChanged;
            // Raising these after subscribing makes the view re-read the derived flags, which are
            // computed on each read rather than stored.
            PropertyChanged(() => EventStarted);
            PropertyChanged(() => AttackAvailable);
            PropertyChanged(() => NpcControllerkAvailable);
            PropertyChanged(() => BackType);
        }

        public override void TryAttack()
        {
            var eventId = DataCenter.NpcChainsModel.GetChainCellMapId(_chainMapCellId);
            GameStateManager.StartNpcChainBattle(_chainMapCellId, eventId);
        }

        private void Unsubscribe()
        {
            // Each lookup is guarded because this runs from both Reinit and dispose, when the
            // model, the chain list or this event's entry may be absent.
            if (DataCenter.NpcChainsModel != null && DataCenter.NpcChainsModel.Squads != null)
            {
                foreach (var squad in DataCenter.NpcChainsModel.Squads)
                {
                    squad.Value.SquadChanged -= OnSquadChanged;
                }
            }

            if (Logic.Data.self.npcChains != null)
            {
                Logic.Data.self.npcChains.ItemChanged -= OnNpcChainEventChanged;
                if (EventId != null && Logic.Data.self.npcChains.ContainsKey(EventId))
                {
                    Logic.Data.self.npcChains[EventId].stateChanged -= OnChainStateChanged;
                }
            }
        }

        public void StartChainEvent()
        {
            Logic.Commands.StartChainEvent(EventId);
            // The command is queued before the batch is sent, and completion triggers Reinit so
            // the flags reflect the processed batch.
            Logic.SendBatch().Complete += OnStartChainBatchComplete;
        }

        private void OnStartChainBatchComplete(IProcessingTask task)
        {
            Reinit();
        }

        private void OnChainStateChanged(int state)
        {
            Reinit();
        }

        private void OnSquadChanged(int id, SquadModel squad)
        {
            Reinit();
        }

        protected override int GetWinRating()
        {
            return 0;
        }

        protected override PlayerResources GetTotalResources()
        {
            return null;
        }

        private void OnNpcChainEventChanged(string slotId, lanvetor.evtedor.gameData.ChainEvent eventData)
        {
            // This reacts only when the current event's entry is reported with null data, and then
            // it closes all dialogs and returns the game home.
            if(slotId != EventId || eventData != null)
                return;
            ChangeProperty(() => NeedCloseAll, true);
            GameStateManager.ReturnHome();
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            Unsubscribe();
        }
    }
}
