/*
 * Resource change reason case that carries a string heroId. It is tagged with the constant 47,
 * which is sent to the base constructor and reused in the hash.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_NewHero : ResourceChangeReason
    {
        public readonly string heroId;

        public ResourceChangeReason_NewHero(string heroId) : base(47)
        {
            this.heroId = heroId;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.heroId});
        }

        /// <summary>
        /// Identity short-circuits to true. A SetSlotSkill with the same heroId is still unequal
        /// because of the exact-type as-cast. Otherwise Type.enumEq on heroId decides.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_NewHero result = other as ResourceChangeReason_NewHero;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.heroId, result.heroId))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes 47 with heroId, the field that Equals checks.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(47, new object[]{this.heroId});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("NewHero", new object[]{this.heroId});
        }

        public override string getTag()
        {
            return "NewHero";
        }
    }
}
