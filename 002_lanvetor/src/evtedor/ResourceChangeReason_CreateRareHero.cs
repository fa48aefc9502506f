/*
 * Defines the "CreateRareHero" reason case with index 80, carrying one string, heroId. All of its
 * overrides are built from that one value.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_CreateRareHero : global::evtedor.ResourceChangeReason
	{
		public readonly string heroId;
		public ResourceChangeReason_CreateRareHero(string heroId) : base(80)
		{
			this.heroId = heroId;
		}
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.heroId});
		}
		public override string getTag()
		{
			return "CreateRareHero";
		}

		public override int GetHashCode()
		{
			// Index 80 is included, so other cases that also hold a heroId usually hash
			// differently.
			return haxe.lang.Enum.paramsGetHashCode(80, new object[]{this.heroId});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			// Exact-type matching means a different case holding the same heroId is not equal to
			// this one.
			var a = other as global::evtedor.ResourceChangeReason_CreateRareHero;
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
			return haxe.lang.Enum.paramsToString("CreateRareHero", new object[]{this.heroId});
		}
}
}
