/*
 * SessionError event that sends an error code, the client version and the error message as
 * DeltaDNA parameters.
 */
using DeltaDNA;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    [StatisticsEventType(StatisticsEventType.SessionError)]
    public class SessionErrorEvent : TrackEventRequest
    {
        public string ErrorCode { get; set; }

        public string LastWindow { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// Does not call the base method, so only these three parameters are sent. ErrorMessage is
        /// sent under the cohortName key.
        /// </summary>
        public override void AddDDnaParams(GameEvent gameEvent, ISharedLogic logic)
        {
            gameEvent.AddParam("errorCode", ErrorCode);
            gameEvent.AddParam("clientVersion", ClientVersion);
            gameEvent.AddParam("cohortName", ErrorMessage);
        }
    }
}
