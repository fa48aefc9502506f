/*
 * Resource change reason case that carries a string cellId. It is tagged with the constant 40,
 * which the constructor passes to the base class and the hash reuses.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_KeyItemRepairStart : ResourceChangeReason
    {
        public readonly string cellId;

        public ResourceChangeReason_KeyItemRepairStart(string cellId) : base(40)
        {
            this.cellId = cellId;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.cellId});
        }

        /// <summary>
        /// Returns true for the same reference and false for null or any other case type, including
        /// KeyItemRepairSpeedup with the same cellId. Otherwise it returns Type.enumEq on cellId.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_KeyItemRepairStart result = other as ResourceChangeReason_KeyItemRepairStart;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.cellId, result.cellId))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses 40 and cellId, the same inputs that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(40, new object[]{this.cellId});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("KeyItemRepairStart", new object[]{this.cellId});
        }

        public override string getTag()
        {
            return "KeyItemRepairStart";
        }
    }
}
