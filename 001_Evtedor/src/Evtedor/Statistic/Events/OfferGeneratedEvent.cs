/*
 * OfferGenerated event. It sends the base DeltaDNA parameters and then the shared offer fields, so
 * SetOfferData should run before AddDDnaParams.
 */
using DeltaDNA;
using Evtedor.Extension;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;

namespace Evtedor.Statistic.Events
{
	[StatisticsEventType(StatisticsEventType.OfferGenerated)]
	public class OfferGeneratedEvent : OfferEventBase
	{
		public string ReasonType { get; set; }

		public string Result { get; set; }

		public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
		{
			base.AddDDnaParams(gameEvent, logic);
			SetEventOfferData(gameEvent);
		}
	}
}
