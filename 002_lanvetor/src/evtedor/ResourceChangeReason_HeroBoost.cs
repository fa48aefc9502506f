/*
 * Defines the "HeroBoost" reason case with index 49 and one string, heroId. Parameters, hash,
 * equality and text are all derived from it.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_HeroBoost : global::evtedor.ResourceChangeReason
	{
		public readonly string heroId;
		public ResourceChangeReason_HeroBoost(string heroId) : base(49)
		{
			this.heroId = heroId;
		}
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.heroId});
		}
		public override string getTag()
		{
			return "HeroBoost";
		}

		public override int GetHashCode()
		{
			// Index 49 separates this hash from other cases that carry the same heroId.
			return haxe.lang.Enum.paramsGetHashCode(49, new object[]{this.heroId});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			// The cast rejects null and any other type; after that, heroId alone decides equality.
			var a = other as global::evtedor.ResourceChangeReason_HeroBoost;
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
			return haxe.lang.Enum.paramsToString("HeroBoost", new object[]{this.heroId});
		}
}
}
