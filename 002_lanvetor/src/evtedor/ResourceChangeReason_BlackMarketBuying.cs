/*
 * Resource change reason case that carries a single string id. It is tagged with the constant 28,
 * which both the base constructor and the hash receive.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_BlackMarketBuying : ResourceChangeReason
    {
        public readonly string id;

        public ResourceChangeReason_BlackMarketBuying(string id) : base(28)
        {
            this.id = id;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.id});
        }

        /// <summary>
        /// Identity short-circuits to true. Otherwise the other object must be this exact sealed
        /// type, so null fails the as-cast, and its id must pass Type.enumEq.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_BlackMarketBuying result = other as ResourceChangeReason_BlackMarketBuying;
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
        /// Hashes the same constant and the same field that Equals uses, so equal cases hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(28, new object[]{this.id});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("BlackMarketBuying", new object[]{this.id});
        }

        public override string getTag()
        {
            return "BlackMarketBuying";
        }
    }
}
