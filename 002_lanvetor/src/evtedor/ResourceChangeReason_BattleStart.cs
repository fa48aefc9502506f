/*
 * Resource change reason case with no parameters; its constructor hands the constant 36 to the
 * base class.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_BattleStart : ResourceChangeReason
    {
        public ResourceChangeReason_BattleStart() : base(36)
        {
        }

        public override string getTag()
        {
            return "BattleStart";
        }
    }
}
