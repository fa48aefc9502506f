/*
 * An event tagged JoinClan with no data; it passes index 17 to Event and overrides only getTag.
 */
namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_JoinClan : global::evtedor.Event
    {
        public Event_JoinClan() : base(17)
        {
        }

        public override string getTag()
        {
            return "JoinClan";
        }

    }
}
