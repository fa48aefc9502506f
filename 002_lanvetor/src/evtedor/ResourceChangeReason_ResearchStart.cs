/*
 * Resource change reason case that carries a string id, a string saleGroup and an int newLevel. It
 * is tagged with the constant 16, which is passed to the base constructor and reused in the hash.
 * getParams, GetHashCode and toString keep the order id, saleGroup, newLevel.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_ResearchStart : ResourceChangeReason
    {
        public readonly string id;

        public readonly string saleGroup;

        public readonly int newLevel;

        public ResourceChangeReason_ResearchStart(string id, string saleGroup, int newLevel) : base(16)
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
        /// Same reference gives true. Null or any other case type, including ResearchInstant with
        /// identical fields, gives false through the as-cast. Otherwise id, saleGroup and newLevel
        /// must each pass Type.enumEq, checked in that order. Cases that differ only in newLevel
        /// reach the third check before failing.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_ResearchStart result = other as ResourceChangeReason_ResearchStart;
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
        /// Hashes 16 with all three fields in Equals order, so equal cases hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(16, new object[]{this.id, this.saleGroup, this.newLevel});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("ResearchStart", new object[]{this.id, this.saleGroup, this.newLevel});
        }

        public override string getTag()
        {
            return "ResearchStart";
        }
    }
}
