/*
 * Resource change reason case with no parameters; its constructor hands the constant 42 to the
 * base class.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_TributeCollect : ResourceChangeReason
    {
        public ResourceChangeReason_TributeCollect() : base(42)
        {
        }

        public override string getTag()
        {
            return "TributeCollect";
        }
    }
}
