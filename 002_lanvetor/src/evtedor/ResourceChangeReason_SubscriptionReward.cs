/*
 * Resource change reason case with no parameters; its constructor hands the constant 35 to the
 * base class.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_SubscriptionReward : ResourceChangeReason
    {
        public ResourceChangeReason_SubscriptionReward() : base(35)
        {
        }

        public override string getTag()
        {
            return "SubscriptionReward";
        }
    }
}
