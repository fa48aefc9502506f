/*
 * Resource change reason case that carries a string unitId. It is tagged with the constant 15,
 * which the constructor passes to the base class and the hash reuses.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_UnitRecruitSpeedup : ResourceChangeReason
    {
        public readonly string unitId;

        public ResourceChangeReason_UnitRecruitSpeedup(string unitId) : base(15)
        {
            this.unitId = unitId;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.unitId});
        }

        /// <summary>
        /// Returns true for the same reference and false for null or another case type, such as
        /// UnitRecruitAbort with an equal unitId. Otherwise it returns Type.enumEq on unitId.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_UnitRecruitSpeedup result = other as ResourceChangeReason_UnitRecruitSpeedup;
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
        /// Combines 15 with unitId, the same field that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(15, new object[]{this.unitId});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("UnitRecruitSpeedup", new object[]{this.unitId});
        }

        public override string getTag()
        {
            return "UnitRecruitSpeedup";
        }
    }
}
