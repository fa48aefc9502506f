/*
 * Defines the "StorageItemSold" reason case with index 93, carrying one string, id. Each override
 * is built from that value.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_StorageItemSold : global::evtedor.ResourceChangeReason
	{
		public readonly string id;
		public ResourceChangeReason_StorageItemSold(string id) : base(93)
		{
			this.id = id;
		}
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.id});
		}
		public override string getTag()
		{
			return "StorageItemSold";
		}

		public override int GetHashCode()
		{
			// Index 93 keeps this hash apart from the return-reward case (index 92), which also
			// holds an id.
			return haxe.lang.Enum.paramsGetHashCode(93, new object[]{this.id});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			// A "ReturnReward" object with the same id fails this cast, so the result is false.
			var a = other as global::evtedor.ResourceChangeReason_StorageItemSold;
			if (a == null)
			{
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.id, a.id)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return haxe.lang.Enum.paramsToString("StorageItemSold", new object[]{this.id});
		}
}
}
