/*
 * Resource change reason case that carries an int refreshNumber. It is tagged with the constant
 * 27, which is given to the base constructor and reused in the hash.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_BlackMarketRefresh : ResourceChangeReason
    {
        public readonly int refreshNumber;

        public ResourceChangeReason_BlackMarketRefresh(int refreshNumber) : base(27)
        {
            this.refreshNumber = refreshNumber;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.refreshNumber});
        }

        /// <summary>
        /// Identity short-circuits to true. Otherwise this exact type is required, so null or
        /// another case gives false. Then refreshNumber is compared through Type.enumEq.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_BlackMarketRefresh result = other as ResourceChangeReason_BlackMarketRefresh;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.refreshNumber, result.refreshNumber))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Built from 27 and refreshNumber, the same constant and field that Equals relies on.
        /// Changing one without the other would let equal cases hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(27, new object[]{this.refreshNumber});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("BlackMarketRefresh", new object[]{this.refreshNumber});
        }

        public override string getTag()
        {
            return "BlackMarketRefresh";
        }
    }
}
