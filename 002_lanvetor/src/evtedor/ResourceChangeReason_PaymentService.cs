/*
 * Resource change reason case that carries a string productId. It is tagged with the constant 33,
 * which goes to the base constructor and into the hash.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_PaymentService : ResourceChangeReason
    {
        public readonly string productId;

        public ResourceChangeReason_PaymentService(string productId) : base(33)
        {
            this.productId = productId;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.productId});
        }

        /// <summary>
        /// Returns true for the same reference. Null or any other case type gives false through the
        /// as-cast. Otherwise equality is the Type.enumEq result on productId.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_PaymentService result = other as ResourceChangeReason_PaymentService;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.productId, result.productId))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes 33 with productId, matching the Equals comparison, so equal cases hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(33, new object[]{this.productId});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("PaymentService", new object[]{this.productId});
        }

        public override string getTag()
        {
            return "PaymentService";
        }
    }
}
