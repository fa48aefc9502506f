/*
 * Resource change reason case that carries a string offerType. It is tagged with the constant 34,
 * which is passed to the base constructor and reused in the hash.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_Offer : ResourceChangeReason
    {
        public readonly string offerType;

        public ResourceChangeReason_Offer(string offerType) : base(34)
        {
            this.offerType = offerType;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.offerType});
        }

        /// <summary>
        /// Same reference gives true. Null or another case type fails the as-cast and gives false.
        /// Otherwise the result is Type.enumEq applied to offerType.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_Offer result = other as ResourceChangeReason_Offer;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.offerType, result.offerType))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Combines 34 with offerType, the same constant and field that Equals relies on.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(34, new object[]{this.offerType});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("Offer", new object[]{this.offerType});
        }

        public override string getTag()
        {
            return "Offer";
        }
    }
}
