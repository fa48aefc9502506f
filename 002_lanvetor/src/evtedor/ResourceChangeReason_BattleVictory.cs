/*
 * Resource change reason case that carries a pvp flag and a BattleVictoryType. It is tagged with
 * the constant 37, which goes to the base constructor and also into the hash. getParams,
 * GetHashCode and toString all list the fields in the same order: pvp, then type.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_BattleVictory : ResourceChangeReason
    {
        public readonly bool pvp;

        public readonly BattleVictoryType type;

        public ResourceChangeReason_BattleVictory(bool pvp, BattleVictoryType type) : base(37)
        {
            this.pvp = pvp;
            this.type = type;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.pvp, this.type});
        }

        /// <summary>
        /// Returns true for the same reference. Null, or any other case type, fails the as-cast and
        /// gives false. Otherwise it compares pvp and then type through Type.enumEq, and the first
        /// mismatch returns false.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_BattleVictory result = other as ResourceChangeReason_BattleVictory;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.pvp, result.pvp))
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.type, result.type))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(37, new object[]{this.pvp, this.type});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("BattleVictory", new object[]{this.pvp, this.type});
        }

        public override string getTag()
        {
            return "BattleVictory";
        }
    }
}
