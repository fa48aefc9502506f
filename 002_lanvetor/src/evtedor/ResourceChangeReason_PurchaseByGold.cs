/*
 * Defines the "PurchaseByGold" reason case with index 73 and one string, resType. All four
 * overrides pair that value with the tag or the index.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_PurchaseByGold : global::evtedor.ResourceChangeReason
	{
		public readonly string resType;
		public ResourceChangeReason_PurchaseByGold(string resType) : base(73)
		{
			this.resType = resType;
		}
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.resType});
		}
		public override string getTag()
		{
			return "PurchaseByGold";
		}

		public override int GetHashCode()
		{
			// The hash uses the same index and field that Equals checks, so equal objects hash
			// alike.
			return haxe.lang.Enum.paramsGetHashCode(73, new object[]{this.resType});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			// The cast rejects null and other reason cases; after it succeeds, only resType
			// decides the result.
			var a = other as global::evtedor.ResourceChangeReason_PurchaseByGold;
			if (a == null)
			{
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.resType, a.resType)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return haxe.lang.Enum.paramsToString("PurchaseByGold", new object[]{this.resType});
		}
}
}
