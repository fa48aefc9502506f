/*
 * Timer-based view model for an NPC chain inbox message. The chain id and start time come from the
 * message, while the end time, finish state and level requirement come from the player's live
 * chain entry when one exists. When no entry exists they fall back to the chain definitions. The
 * header receives its own time range, which is computed from the message fields.
 */
using Evtedor.Gui.Controllers.NpcChain;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers.Inbox
{
	internal class InboxNpcChainViewModel : Evtedor.Gui.Controllers.Inbox.ButtonSlot.InboxTimebasedViewModel
	{
		private long _startTime;

		private ChainEvent Chain
		{
			get
			{
				// This is null when the id is null, when the player has no chain table, or when
				// the table has no entry for this id.
				return (ChainId != null && Logic.Data.self.npcChains != null && Logic.Data.self.npcChains.ContainsKey(ChainId)) ? Logic.Data.self.npcChains[ChainId] : null;
			}
		}

		public string ChainId
		{
			get;
			private set;
		}

		public InboxTopViewModel TopViewModel
		{
			get
			{
				return this.CreateTopViewModel();
			}
		}

		protected override void OnMessageSet()
		{
			base.OnMessageSet();
			// The message's typeValueId serves as the chain id.
			this.Init(Message.typeValueId, Message.chainStartTime);
		}

		private void Init(string chainId, double? chainStartTime)
		{
			ChainId = chainId;
			// A missing chain start time becomes 0 before it is resolved, and the result is
			// truncated to long.
			_startTime = (long)DataCenter.NpcChainsModel.Queries.GetExplicitChainStartTime(chainStartTime.GetValueOrDefault());
		}

		private int MinPlayerLevel
		{
			get
			{
				// With no live chain, the minimum level comes from the chain definition.
				return (Chain != null) ? Chain.minPlayerLevel : Logic.Defs.npcChains.events[ChainId].minLevel;
			}
		}

		public override long StartTime
		{
			get
			{
				return _startTime;
			}
		}
		public override long EndTime
		{
			get
			{
				// EndTime is 0 when the player has no live chain entry.
				return (Chain == null) ? 0 : (long)Chain.endTime;
			}
		}

		public override bool IsFinished
		{
			get
			{
				// Before the start time, a missing chain does not count as finished.
				return Started && Chain == null;
			}
		}

		public override string UnavailableDescr
		{
			get
			{
				// The level text is given MinPlayerLevel + 1 as its argument.
				return IsFinished ? Elravan.Locale.Locale.TryGet("inbox_event_finished") : Elravan.Locale.Locale.TryGet("npc_chain_level_not_enough", new object[]{ MinPlayerLevel + 1});
				
			}
		}

		public override bool Available
		{
			get
			{
				// A null experience value counts as 0 when the level is computed.
				return !IsFinished && Logic.Queries.GetLevel(Logic.Data.self.player.exp ?? 0) >= MinPlayerLevel;
			}
		}

		public InboxNpcChainViewModel(IViewModelFactory factory) : base(factory)
		{
		}

		private InboxTopViewModel CreateTopViewModel()
		{
			long startTime = (long)(Message.chainStartTime ?? Message.time);
			// Both chainStartTime and chainDuration must be present for the chain range to be
			// used, for example 100 + 50 = 150. Otherwise the end is time + duration. This holds
			// even when startTime above came from chainStartTime.
			long endTime = (long)(((Message.chainStartTime == null || Message.chainDuration == null) ? (Message.time + Message.duration) : (Message.chainStartTime + Message.chainDuration)).Value);
			var inboxTopViewModel = this.CreateChildViewModel<InboxTopViewModel>();
			inboxTopViewModel.Init(Message, startTime, endTime);
			return inboxTopViewModel;
		}
	}
}
