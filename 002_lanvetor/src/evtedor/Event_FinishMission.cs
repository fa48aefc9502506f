/*
 * An event tagged FinishMission with no data; it passes index 22 to Event and overrides only
 * getTag.
 */
namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_FinishMission : global::evtedor.Event
    {
        public Event_FinishMission() : base(22)
        {
        }

        public override string getTag()
        {
            return "FinishMission";
        }

    }
}
