/*
 * Tracks proxy channel stages. The statistics type attribute ties the class to ProxyChannel, and
 * AddDDnaParams writes the reason and the stage onto the DeltaDNA event.
 */
using DeltaDNA;
using Evtedor.SharedLogic;

namespace Assets.Scripts.Evtedor.Statistic.Events
{
    [global::Evtedor.Statistic.StatisticsEventType(global::Evtedor.Statistic.StatisticsEventType.ProxyChannel)]
	public class ProxyChannelEvent : global::Evtedor.Statistic.TrackEventRequest
    {

        public enum ProxyReason
        {
            Status
        }

        public enum StageType
        {
            ProxyTry,
            ProxySuccess,
            ProxyFails,
        }

        public ProxyReason ReasonType { get; set; }
        public StageType Stage { get; set; }

        public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
        {
            // The reason is lower-cased, so Status is sent as "status". The stage on the next line
            // keeps its enum casing, for example "ProxyTry".
            gameEvent.AddParam("reasonType", ReasonType.ToString().ToLower());
            gameEvent.AddParam("stage", Stage.ToString());
        }
    }
}
