/*
 * An event tagged CollectContractReward with no data; it passes index 19 to Event and overrides
 * only getTag.
 */
namespace evtedor
{
    #pragma warning disable 109, 114, 219, 429, 162
    public sealed class Event_CollectContractReward : global::evtedor.Event
    {
        public Event_CollectContractReward() : base(19)
        {
        }

        public override string getTag()
        {
            return "CollectContractReward";
        }

    }
}
