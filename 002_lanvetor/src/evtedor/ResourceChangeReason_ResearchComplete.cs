/*
 * Resource change reason case that carries a string id and an int newLevel. It is tagged with the
 * constant 20, which is passed to the base constructor and reused in the hash. getParams,
 * GetHashCode and toString keep the order id, then newLevel.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_ResearchComplete : ResourceChangeReason
    {
        public readonly string id;

        public readonly int newLevel;

        public ResourceChangeReason_ResearchComplete(string id, int newLevel) : base(20)
        {
            this.id = id;
            this.newLevel = newLevel;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.id, this.newLevel});
        }

        /// <summary>
        /// Same reference gives true. Null or another case type, such as ResearchSpeedup with
        /// identical fields, gives false through the as-cast. Otherwise id and then newLevel must
        /// each pass Type.enumEq.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_ResearchComplete result = other as ResourceChangeReason_ResearchComplete;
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
        /// Built from 20 plus id and newLevel, the same inputs Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(20, new object[]{this.id, this.newLevel});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("ResearchComplete", new object[]{this.id, this.newLevel});
        }

        public override string getTag()
        {
            return "ResearchComplete";
        }
    }
}
