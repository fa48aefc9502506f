/*
 * Base view model for inbox bodies that count down first to a start time and then to an end time.
 * Subclasses supply StartTime, EndTime, IsFinished, Available and UnavailableDescr, and the shared
 * flags and texts come from comparing those values with Logic.TimeProvider. Once the container is
 * set, UpdateTimer schedules itself on the local ticking service for exactly the remaining time.
 * Each phase boundary therefore re-raises change notifications for every derived property.
 * Disposal releases the pending tick.
 */
using System;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Services.ModelServices;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers.Inbox.ButtonSlot
{
	internal abstract class InboxTimebasedViewModel : InboxBodyViewModelBase
	{
		private ITickEvent _tick;

		public abstract long StartTime { get; }
		public abstract long EndTime { get; }
		public abstract bool IsFinished { get; }
		public abstract string UnavailableDescr { get; }

		public bool TimerActive { get { return Available && !IsFinished; } }
		public bool HasTimerAction { get { return Started && TimerActive; } }
		public string Description { get { return IsFinished ? string.Empty : Locale.TryGet(Started ? "inbox_till_finish_title" : "inbox_starts_in"); } }
		public abstract bool Available { get; }
        protected bool Started { get { return Logic.TimeProvider.GetTime() >= StartTime; } }
        public string TimeLeftText { get { return TimeLeft.MsToFormatedString(); } }
	    /// <summary>
	    /// Before the start this counts to StartTime, and after it to EndTime. With StartTime 1000
	    /// and now 400 it gives 600; with now 1500 and EndTime 2000 it gives 500. At exactly now ==
	    /// StartTime it yields 0.
	    /// </summary>
	    private long TimeLeft { get { var now = Logic.TimeProvider.GetTime(); return StartTime < now ? EndTime - now : StartTime - now; } }

		protected InboxTimebasedViewModel(IViewModelFactory factory) : base(factory) { }

        public override void OnContainerSet()
        {
            UpdateTimer();
        }

        private void UpdateTimer()
        {
            // The previous tick is released before rescheduling, so at most one callback is ever
            // pending.
            if (_tick != null) _tick.Dispose();
            _tick = null;
            // A finished item schedules no further tick, but the notifications below still fire so
            // the view shows the finished state.
            if (!IsFinished)
                _tick = this.Use<ITickingService>().Local.AddIn(TimeLeft, UpdateTimer);
            PropertyChanged(() => TimerActive);
            PropertyChanged(() => HasTimerAction);
            PropertyChanged(() => IsFinished);
            PropertyChanged(() => UnavailableDescr);
            PropertyChanged(() => Description);
            PropertyChanged(() => Available);
            PropertyChanged(() => Started);
            PropertyChanged(() => TimeLeftText);
        }

        protected override void OnDispose()
		{
			if (_tick != null) _tick.Dispose();
		}

    }
}
