/*
 * Resource change reason case that carries a string unitId. It is tagged with the constant 14,
 * which goes to the base constructor and into the hash.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_UnitRecruitAbort : ResourceChangeReason
    {
        public readonly string unitId;

        public ResourceChangeReason_UnitRecruitAbort(string unitId) : base(14)
        {
            this.unitId = unitId;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.unitId});
        }

        /// <summary>
        /// Same reference gives true. Null or any other case type, including UnitRecruitSpeedup
        /// with the same unitId, fails the as-cast and gives false. Otherwise Type.enumEq on unitId
        /// decides.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_UnitRecruitAbort result = other as ResourceChangeReason_UnitRecruitAbort;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.unitId, result.unitId))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes 14 with unitId, the same inputs Equals uses.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(14, new object[]{this.unitId});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("UnitRecruitAbort", new object[]{this.unitId});
        }

        public override string getTag()
        {
            return "UnitRecruitAbort";
        }
    }
}
