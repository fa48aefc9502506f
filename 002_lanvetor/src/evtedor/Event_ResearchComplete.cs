/*
 * An event tagged ResearchComplete with no data; it passes index 12 to the Event base and
 * overrides only getTag.
 */
namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_ResearchComplete : global::evtedor.Event
    {
        public Event_ResearchComplete() : base(12)
        {
        }

        public override string getTag()
        {
            return "ResearchComplete";
        }

    }
}
