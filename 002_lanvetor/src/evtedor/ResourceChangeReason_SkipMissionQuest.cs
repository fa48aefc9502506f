/*
 * Resource change reason case that carries a string id, a string difficulty and an int count. It
 * is tagged with the constant 26, which the constructor passes to the base class and the hash
 * reuses. getParams, GetHashCode and toString list the fields as id, difficulty, count.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_SkipMissionQuest : ResourceChangeReason
    {
        public readonly string id;

        public readonly string difficulty;

        public readonly int count;

        public ResourceChangeReason_SkipMissionQuest(string id, string difficulty, int count) : base(26)
        {
            this.id = id;
            this.difficulty = difficulty;
            this.count = count;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.id, this.difficulty, this.count});
        }

        /// <summary>
        /// After the identity and exact-type checks, it compares id, difficulty and count in that
        /// order through Type.enumEq. For example, two cases with equal id and difficulty but
        /// counts 1 and 2 reach the last check and are decided there.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_SkipMissionQuest result = other as ResourceChangeReason_SkipMissionQuest;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.id, result.id))
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.difficulty, result.difficulty))
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.count, result.count))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Built from 26 plus the same three fields, in the same order, that Equals checks.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(26, new object[]{this.id, this.difficulty, this.count});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("SkipMissionQuest", new object[]{this.id, this.difficulty, this.count});
        }

        public override string getTag()
        {
            return "SkipMissionQuest";
        }
    }
}
