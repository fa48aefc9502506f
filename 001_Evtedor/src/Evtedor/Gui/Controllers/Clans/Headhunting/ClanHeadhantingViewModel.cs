/*
 * Supplies the headhunting screen's header values: whether the event is enabled, whether a result
 * is being calculated, the current day's end time and the day counter. Each value is read on
 * demand from HeadhuntingModel, resolved through the container. A period change refreshes the
 * enabled and calculating flags. It refreshes the time and day values only while the event is
 * active. A result change refreshes only the calculating flag.
 */
using JetBrains.Annotations;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;

namespace Evtedor.Gui.Controllers.Clans.Headhunting
{
	public class ClanHeadhantingViewModel : ViewModelBase
	{
		public ClanHeadhantingViewModel(IViewModelFactory factory) : base(factory) {}

		public override void OnContainerSet()
		{
			base.OnContainerSet();
			Model.EventPeriodChanged += UpdateProperties;
			Model.ResultChanged += OnResultChanged;
		}

		protected override void OnDispose()
		{
			Model.EventPeriodChanged -= UpdateProperties;
			Model.ResultChanged -= OnResultChanged;
			base.OnDispose();
		}

		private void OnResultChanged (ClanHeadhuntingResult result)
		{
			PropertyChanged(() => IsResultCalculating);
		}

		private void UpdateProperties()
		{
			PropertyChanged(() => EventEnabled);
			PropertyChanged(() => IsResultCalculating);
			// The end time and day text are not announced while the event is inactive, so views
			// keep their previous values.
			if (!EventEnabled) { return; }
			PropertyChanged(() => CurrentDayEndTime);
			PropertyChanged(() => ExpiredDays);
		}

		[UsedImplicitly]
		public long CurrentDayEndTime { get { return Model.GetCurrentDayEndTime(Logic.Clan); } }

		[UsedImplicitly]
		public string ExpiredDays { 
			// The shown day is one-based. For example, 2 expired days out of 5 total renders as
			// "3/5" inside the color tag.
			get { return string.Format("{0} <color=#f8e48e>{1}/{2}</color>",
				Elravan.Locale.Locale.TryGet("clan_headhunting_expired_days"), Model.GetExpiredEventDays(Logic.Clan) + 1, Model.GetTotalEventDays(Logic.Clan)
				); }
		}

		public bool EventEnabled { get { return Model.IsActive(Logic.Clan); } }
		public bool IsResultCalculating { get { return Model.CanCalculateResult(); } }

		public Elravan.Common.TimeProvider TimeProvider { get { return Logic.TimeProvider; } }

		/// <summary>
		/// Resolved through Use on every access instead of stored. Subscribing and unsubscribing
		/// therefore reach whatever HeadhuntingModel the data center holds at that moment.
		/// </summary>
		private HeadhuntingModel Model { get { return Use<IDataCenter>().HeadhuntingModel; } }
	}
}
