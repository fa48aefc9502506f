/*
 * Resource change reason case that carries a string consumableId. It is tagged with the constant
 * 30, which goes to the base constructor and into the hash.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_CraftSpeedup : ResourceChangeReason
    {
        public readonly string consumableId;

        public ResourceChangeReason_CraftSpeedup(string consumableId) : base(30)
        {
            this.consumableId = consumableId;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.consumableId});
        }

        /// <summary>
        /// Same reference gives true. Null or any other case type, including CraftStart or
        /// CraftAbort with an equal consumableId, gives false through the as-cast. Otherwise
        /// Type.enumEq on consumableId decides.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_CraftSpeedup result = other as ResourceChangeReason_CraftSpeedup;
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
        /// Hash built from 30 and consumableId, the same inputs Equals uses.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(30, new object[]{this.consumableId});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("CraftSpeedup", new object[]{this.consumableId});
        }

        public override string getTag()
        {
            return "CraftSpeedup";
        }
    }
}
