/*
 * Resource change reason case that carries a string id, a string saleGroup and an int newLevel. It
 * is tagged with the constant 17, which goes to the base constructor and into the hash. getParams,
 * GetHashCode and toString all keep the order id, saleGroup, newLevel.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_ResearchInstant : ResourceChangeReason
    {
        public readonly string id;

        public readonly string saleGroup;

        public readonly int newLevel;

        public ResourceChangeReason_ResearchInstant(string id, string saleGroup, int newLevel) : base(17)
        {
            this.id = id;
            this.saleGroup = saleGroup;
            this.newLevel = newLevel;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.id, this.saleGroup, this.newLevel});
        }

        /// <summary>
        /// Returns true for the same reference and false for null or any other case type. It then
        /// checks id, saleGroup and newLevel in that order through Type.enumEq. For example, two
        /// cases that match in id but not in saleGroup return false at the second check, and
        /// newLevel is never compared.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_ResearchInstant result = other as ResourceChangeReason_ResearchInstant;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.id, result.id))
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.saleGroup, result.saleGroup))
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.newLevel, result.newLevel))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes 17 with the same three fields, in the same order, that Equals checks.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(17, new object[]{this.id, this.saleGroup, this.newLevel});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("ResearchInstant", new object[]{this.id, this.saleGroup, this.newLevel});
        }

        public override string getTag()
        {
            return "ResearchInstant";
        }
    }
}
