/*
 * Resource change reason case with no parameters; its constructor hands the constant 32 to the
 * base class.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_CraftResult : ResourceChangeReason
    {
        public ResourceChangeReason_CraftResult() : base(32)
        {
        }

        public override string getTag()
        {
            return "CraftResult";
        }
    }
}
