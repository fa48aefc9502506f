/*
 * Resource change reason case that carries a string id and an int newLevel. It is tagged with the
 * constant 18, which goes to the base constructor and into the hash. getParams, GetHashCode and
 * toString list the fields as id, then newLevel.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_ResearchAbort : ResourceChangeReason
    {
        public readonly string id;

        public readonly int newLevel;

        public ResourceChangeReason_ResearchAbort(string id, int newLevel) : base(18)
        {
            this.id = id;
            this.newLevel = newLevel;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.id, this.newLevel});
        }

        /// <summary>
        /// After the identity and exact-type checks, it compares id and then newLevel through
        /// Type.enumEq. Two cases that differ only in newLevel pass the id check and are decided by
        /// the newLevel check.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_ResearchAbort result = other as ResourceChangeReason_ResearchAbort;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.id, result.id))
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
        /// The hash covers 18 and both fields in Equals order, so equal cases hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(18, new object[]{this.id, this.newLevel});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("ResearchAbort", new object[]{this.id, this.newLevel});
        }

        public override string getTag()
        {
            return "ResearchAbort";
        }
    }
}
