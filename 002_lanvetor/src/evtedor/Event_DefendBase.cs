/*
 * An event tagged DefendBase with no data; it passes index 13 to Event and overrides only getTag.
 */
namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_DefendBase : global::evtedor.Event
    {
        public Event_DefendBase() : base(13)
        {
        }

        public override string getTag()
        {
            return "DefendBase";
        }

    }
}
