/*
 * Resource change reason case that carries a string id and an int newLevel. It is tagged with the
 * constant 19, which the constructor passes to the base class and the hash reuses. getParams,
 * GetHashCode and toString list id before newLevel.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_ResearchSpeedup : ResourceChangeReason
    {
        public readonly string id;

        public readonly int newLevel;

        public ResourceChangeReason_ResearchSpeedup(string id, int newLevel) : base(19)
        {
            this.id = id;
            this.newLevel = newLevel;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.id, this.newLevel});
        }

        /// <summary>
        /// Identity short-circuits to true. Otherwise the other object must be this exact type, so
        /// a ResearchComplete with the same fields is unequal. Then id and newLevel are compared in
        /// turn through Type.enumEq, and the first mismatch returns false.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_ResearchSpeedup result = other as ResourceChangeReason_ResearchSpeedup;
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
        /// Combines 19 with id and newLevel, the same inputs Equals depends on.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(19, new object[]{this.id, this.newLevel});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("ResearchSpeedup", new object[]{this.id, this.newLevel});
        }

        public override string getTag()
        {
            return "ResearchSpeedup";
        }
    }
}
