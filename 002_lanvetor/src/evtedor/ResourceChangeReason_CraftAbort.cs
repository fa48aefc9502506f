/*
 * Resource change reason case that carries a string consumableId. It is tagged with the constant
 * 31, which is passed to the base constructor and reused in the hash.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_CraftAbort : ResourceChangeReason
    {
        public readonly string consumableId;

        public ResourceChangeReason_CraftAbort(string consumableId) : base(31)
        {
            this.consumableId = consumableId;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.consumableId});
        }

        /// <summary>
        /// Identity short-circuits to true. A CraftStart or CraftSpeedup holding the same
        /// consumableId is still unequal, since the as-cast only accepts this exact type. Otherwise
        /// Type.enumEq on consumableId decides.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_CraftAbort result = other as ResourceChangeReason_CraftAbort;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.consumableId, result.consumableId))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes 31 with consumableId, matching what Equals compares, so equal cases hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(31, new object[]{this.consumableId});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("CraftAbort", new object[]{this.consumableId});
        }

        public override string getTag()
        {
            return "CraftAbort";
        }
    }
}
