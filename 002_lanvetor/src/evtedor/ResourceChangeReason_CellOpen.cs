/*
 * Resource change reason case that carries a string cellId. It is tagged with the constant 39,
 * which is passed to the base constructor and reused in the hash.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_CellOpen : ResourceChangeReason
    {
        public readonly string cellId;

        public ResourceChangeReason_CellOpen(string cellId) : base(39)
        {
            this.cellId = cellId;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.cellId});
        }

        /// <summary>
        /// Returns true for the same reference and false for null or any other case type. Otherwise
        /// it returns the Type.enumEq result on cellId.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_CellOpen result = other as ResourceChangeReason_CellOpen;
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
        /// The hash combines 39 with cellId, in the same one-element list that Equals compares and
        /// getParams returns.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(39, new object[]{this.cellId});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("CellOpen", new object[]{this.cellId});
        }

        public override string getTag()
        {
            return "CellOpen";
        }
    }
}
