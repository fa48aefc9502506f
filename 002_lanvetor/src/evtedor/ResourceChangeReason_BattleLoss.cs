/*
 * Resource change reason case with no parameters; its constructor hands the constant 38 to the
 * base class.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_BattleLoss : ResourceChangeReason
    {
        public ResourceChangeReason_BattleLoss() : base(38)
        {
        }

        public override string getTag()
        {
            return "BattleLoss";
        }
    }
}
