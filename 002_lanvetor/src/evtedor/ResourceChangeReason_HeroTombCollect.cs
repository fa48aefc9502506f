/*
 * Resource change reason case that carries an int fuse. It is tagged with the constant 46, which
 * is passed to the base constructor and reused in the hash.
 */
namespace evtedor
{
    public sealed class ResourceChangeReason_HeroTombCollect : ResourceChangeReason
    {
        public readonly int fuse;

        public ResourceChangeReason_HeroTombCollect(int fuse) : base(46)
        {
            this.fuse = fuse;
        }

        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.fuse});
        }

        /// <summary>
        /// Identity short-circuits to true. Otherwise the other object must be this exact type, so
        /// null gives false, and its fuse must pass Type.enumEq against this one.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            ResourceChangeReason_HeroTombCollect result = other as ResourceChangeReason_HeroTombCollect;
            if (result is null)
            {
                return false;
            }

            if (!haxe.root.Type.enumEq(this.fuse, result.fuse))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Combines 46 with fuse, the same field list that Equals and getParams use.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(46, new object[]{this.fuse});
        }

        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("HeroTombCollect", new object[]{this.fuse});
        }

        public override string getTag()
        {
            return "HeroTombCollect";
        }
    }
}
