/*
 * OpenWindow event. It sends the base DeltaDNA parameters and the shared offer fields, then adds
 * the real-currency type and amount when they are set. It also stores reason, cohort and stage
 * strings.
 */
using DeltaDNA;
using Evtedor.Extension;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;

namespace Evtedor.Statistic.Events
{
	[StatisticsEventType(StatisticsEventType.OpenWindow)]
	public class OpenWindowEvent : OfferEventBase
	{
		public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
		{
			base.AddDDnaParams(gameEvent, logic);
			SetEventOfferData(gameEvent);

			// Both currency parameters are optional. Each is added only when set, so a window with
			// no currency shown sends neither key.
			if (RealCurrencyType != null)
				gameEvent.AddParam("realCurrencyType", RealCurrencyType);

			if (RealCurrencyAmount.HasValue)
				gameEvent.AddParam("realCurrencyAmount", RealCurrencyAmount);
		}

		public string ReasonType { get; set; }

		public string ReasonSubType { get; set; }

		public string RealCurrencyType { get; set; }

		public long? RealCurrencyAmount { get; set; }

		public string CohortGroup { get; set; }

		public string Stage { get; set; }
	}
}
