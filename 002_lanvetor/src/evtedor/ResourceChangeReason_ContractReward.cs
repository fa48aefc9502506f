/*
 * Resource change reason case that carries a string id. It is tagged with the constant 25, which
 * the constructor passes to the base class and the hash reuses.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_ContractReward : ResourceChangeReason
    {
        public readonly string id;

        public ResourceChangeReason_ContractReward(string id) : base(25)
        {
            this.id = id;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.id});
        }

        /// <summary>
        /// Same reference gives true. Null or a different case type fails the as-cast and gives
        /// false. Otherwise equality rests entirely on Type.enumEq applied to id.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_ContractReward result = other as ResourceChangeReason_ContractReward;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.id, result.id))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Combines 25 with id, matching the field list that Equals checks. Keep the two in step if
        /// fields are added.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(25, new object[]{this.id});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("ContractReward", new object[]{this.id});
        }

        public override string getTag()
        {
            return "ContractReward";
        }
    }
}
