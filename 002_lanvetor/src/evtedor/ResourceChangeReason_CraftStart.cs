/*
 * Resource change reason case that carries a string consumableId. It is tagged with the constant
 * 29, which the constructor passes to the base class and the hash reuses.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_CraftStart : ResourceChangeReason
    {
        public readonly string consumableId;

        public ResourceChangeReason_CraftStart(string consumableId) : base(29)
        {
            this.consumableId = consumableId;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.consumableId});
        }

        /// <summary>
        /// True for the same reference. False for null or for another case type, even one holding
        /// the same consumableId, such as CraftAbort. Otherwise the Type.enumEq result on
        /// consumableId is returned.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_CraftStart result = other as ResourceChangeReason_CraftStart;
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
        /// Hashes 29 with consumableId, the same field that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(29, new object[]{this.consumableId});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("CraftStart", new object[]{this.consumableId});
        }

        public override string getTag()
        {
            return "CraftStart";
        }
    }
}
