/*
 * Defines the "HeroFuse" reason case with index 53 and one string, heroId. The getParams,
 * GetHashCode, Equals and toString overrides all work from it.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_HeroFuse : global::evtedor.ResourceChangeReason
	{
		public readonly string heroId;
		public ResourceChangeReason_HeroFuse(string heroId) : base(53)
		{
			this.heroId = heroId;
		}
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.heroId});
		}
		public override string getTag()
		{
			return "HeroFuse";
		}

		public override int GetHashCode()
		{
			// Index 53 is mixed in, so this case hashes apart from others that share the same
			// heroId.
			return haxe.lang.Enum.paramsGetHashCode(53, new object[]{this.heroId});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			// Null or any other type gives false; otherwise equality depends only on heroId.
			var a = other as global::evtedor.ResourceChangeReason_HeroFuse;
			if (a == null)
			{
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.heroId, a.heroId)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return haxe.lang.Enum.paramsToString("HeroFuse", new object[]{this.heroId});
		}
}
}
