/*
 * Resource change reason case that carries a string cellId. It is tagged with the constant 41,
 * which goes to the base constructor and into the hash.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_KeyItemRepairSpeedup : ResourceChangeReason
    {
        public readonly string cellId;

        public ResourceChangeReason_KeyItemRepairSpeedup(string cellId) : base(41)
        {
            this.cellId = cellId;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.cellId});
        }

        /// <summary>
        /// A CellOpen or KeyItemRepairStart with the same cellId is unequal here, because the
        /// as-cast accepts only this exact sealed type. Same reference gives true. Otherwise
        /// Type.enumEq on cellId decides.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_KeyItemRepairSpeedup result = other as ResourceChangeReason_KeyItemRepairSpeedup;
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
        /// Hashes 41 with cellId, matching the Equals comparison, so equal cases hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(41, new object[]{this.cellId});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("KeyItemRepairSpeedup", new object[]{this.cellId});
        }

        public override string getTag()
        {
            return "KeyItemRepairSpeedup";
        }
    }
}
