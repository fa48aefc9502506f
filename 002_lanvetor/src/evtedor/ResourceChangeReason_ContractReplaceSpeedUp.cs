/*
 * Resource change reason case with no parameters; its constructor hands the constant 22 to the
 * base class.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_ContractReplaceSpeedUp : ResourceChangeReason
    {
        public ResourceChangeReason_ContractReplaceSpeedUp() : base(22)
        {
        }

        public override string getTag()
        {
            return "ContractReplaceSpeedUp";
        }
    }
}
