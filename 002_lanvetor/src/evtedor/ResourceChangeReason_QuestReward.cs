/*
 * Resource change reason case that carries a string questId. It is tagged with the constant 45,
 * which the constructor passes to the base class and the hash reuses.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_QuestReward : ResourceChangeReason
    {
        public readonly string questId;

        public ResourceChangeReason_QuestReward(string questId) : base(45)
        {
            this.questId = questId;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.questId});
        }

        /// <summary>
        /// Identity short-circuits to true. Otherwise the other object must be this exact sealed
        /// type, so null gives false, and its questId must pass Type.enumEq.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_QuestReward result = other as ResourceChangeReason_QuestReward;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.questId, result.questId))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes 45 with questId, the same field that Equals and getParams use.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(45, new object[]{this.questId});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("QuestReward", new object[]{this.questId});
        }

        public override string getTag()
        {
            return "QuestReward";
        }
    }
}
