/*
 * Resource change reason case that carries one string defId. It is tagged with the constant 44,
 * which is passed to the base constructor and reused in the hash.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_ChestOpen : ResourceChangeReason
    {
        public readonly string defId;

        public ResourceChangeReason_ChestOpen(string defId) : base(44)
        {
            this.defId = defId;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.defId});
        }

        /// <summary>
        /// True for the same reference. False for null or another case type, through the as-cast.
        /// Otherwise the result is decided by Type.enumEq on defId.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_ChestOpen result = other as ResourceChangeReason_ChestOpen;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.defId, result.defId))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses 44 and defId, the same inputs that Equals compares and getParams exposes.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(44, new object[]{this.defId});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("ChestOpen", new object[]{this.defId});
        }

        public override string getTag()
        {
            return "ChestOpen";
        }
    }
}
