/*
 * Resource change reason case that carries a string id. It is tagged with the constant 24, which
 * is sent to the base constructor and reused in the hash.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_ContractSpeedUp : ResourceChangeReason
    {
        public readonly string id;

        public ResourceChangeReason_ContractSpeedUp(string id) : base(24)
        {
            this.id = id;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.id});
        }

        /// <summary>
        /// A ContractReward with the same id is still unequal to this case, because the as-cast
        /// only accepts this exact sealed type. Otherwise the result comes from Type.enumEq on id.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_ContractSpeedUp result = other as ResourceChangeReason_ContractSpeedUp;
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
        /// Hashes 24 with id, the same constant and field that Equals depends on.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(24, new object[]{this.id});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("ContractSpeedUp", new object[]{this.id});
        }

        public override string getTag()
        {
            return "ContractSpeedUp";
        }
    }
}
