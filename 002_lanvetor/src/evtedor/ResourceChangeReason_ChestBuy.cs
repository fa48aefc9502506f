/*
 * Resource change reason case that carries a defId and a saleGroup string. It is tagged with the
 * constant 43, which the base constructor and the hash both use. getParams, GetHashCode and
 * toString list the fields as defId, then saleGroup.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_ChestBuy : ResourceChangeReason
    {
        public readonly string defId;

        public readonly string saleGroup;

        public ResourceChangeReason_ChestBuy(string defId, string saleGroup) : base(43)
        {
            this.defId = defId;
            this.saleGroup = saleGroup;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.defId, this.saleGroup});
        }

        /// <summary>
        /// After the identity and exact-type checks, it compares defId and then saleGroup through
        /// Type.enumEq. Two cases that differ only in saleGroup get past the first check and are
        /// unequal at the second.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_ChestBuy result = other as ResourceChangeReason_ChestBuy;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.defId, result.defId))
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.saleGroup, result.saleGroup))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The hash covers the same two fields as Equals, in the same order, so equal cases hash
        /// alike.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(43, new object[]{this.defId, this.saleGroup});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("ChestBuy", new object[]{this.defId, this.saleGroup});
        }

        public override string getTag()
        {
            return "ChestBuy";
        }
    }
}
