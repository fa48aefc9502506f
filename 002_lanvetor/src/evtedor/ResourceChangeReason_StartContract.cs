/*
 * Resource change reason case that carries a string id. It is tagged with the constant 21, which
 * is passed to the base constructor and reused in the hash.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_StartContract : ResourceChangeReason
    {
        public readonly string id;

        public ResourceChangeReason_StartContract(string id) : base(21)
        {
            this.id = id;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.id});
        }

        /// <summary>
        /// Identity short-circuits to true. Otherwise the other object must be this exact type, so
        /// null or another contract case gives false, and its id must pass Type.enumEq.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_StartContract result = other as ResourceChangeReason_StartContract;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.id, result.id))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hashes 21 with id, the same field Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(21, new object[]{this.id});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("StartContract", new object[]{this.id});
        }

        public override string getTag()
        {
            return "StartContract";
        }
    }
}
