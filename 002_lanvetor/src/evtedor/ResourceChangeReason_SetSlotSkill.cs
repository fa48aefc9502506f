/*
 * Resource change reason case that carries a string heroId. It is tagged with the constant 48,
 * which goes to the base constructor and into the hash.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_SetSlotSkill : ResourceChangeReason
    {
        public readonly string heroId;

        public ResourceChangeReason_SetSlotSkill(string heroId) : base(48)
        {
            this.heroId = heroId;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.heroId});
        }

        /// <summary>
        /// Returns true for the same reference. A NewHero with the same heroId, or null, fails the
        /// exact-type as-cast and gives false. Otherwise Type.enumEq on heroId decides.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_SetSlotSkill result = other as ResourceChangeReason_SetSlotSkill;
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
        /// Hashes 48 with heroId, the field that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(48, new object[]{this.heroId});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("SetSlotSkill", new object[]{this.heroId});
        }

        public override string getTag()
        {
            return "SetSlotSkill";
        }
    }
}
