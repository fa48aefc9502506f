/*
 * Resource change reason case with no parameters; its constructor hands the constant 23 to the
 * base class.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_CompletedContractsCountReset : ResourceChangeReason
    {
        public ResourceChangeReason_CompletedContractsCountReset() : base(23)
        {
        }

        public override string getTag()
        {
            return "CompletedContractsCountReset";
        }
    }
}
