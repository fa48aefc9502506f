using Elravan.Locale;

namespace Evtedor.Gui.Controllers.Inbox.ButtonSlot
{
    /// <summary>
    /// A body counting down over the message's own period, from its time for its duration, with
    /// the message header above.
    /// </summary>
    internal abstract class InboxPeriodViewModel : InboxTimebasedViewModel
    {
        protected InboxPeriodViewModel(IViewModelFactory factory) : base(factory)
        {
        }

        public override long StartTime { get { return (long)Message.time; } }
        public override long EndTime { get { return (long)(Message.time + Message.duration); } }
        public override bool IsFinished { get { return Logic.TimeProvider.GetTime() >= EndTime; } }
        public override string UnavailableDescr { get { return IsFinished ? Locale.TryGet("inbox_event_finished") : string.Empty; } }

        public InboxTopViewModel TopViewModel
        {
            get
            {
                var top = CreateChildViewModel<InboxTopViewModel>();
                top.Init(Message, StartTime, EndTime);
                return top;
            }
        }
    }

    /// <summary>
    /// An event message: available while its period runs and the player has the event mission.
    /// </summary>
    internal class InboxEventViewModel : InboxPeriodViewModel
    {
        public InboxEventViewModel(IViewModelFactory factory) : base(factory)
        {
        }

        public override bool Available { get { return !IsFinished && DataCenter.Missions.GetActiveEventMission() != null; } }
    }

    /// <summary>
    /// A clan headhunting message: available while its period runs and the player is in a clan.
    /// </summary>
    internal class InboxHeadhuntingViewModel : InboxPeriodViewModel
    {
        public InboxHeadhuntingViewModel(IViewModelFactory factory) : base(factory)
        {
        }

        public override bool Available { get { return !IsFinished && !string.IsNullOrEmpty(Logic.Data.self.clanId); } }
    }
}
