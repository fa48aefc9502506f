/*
 * Defines the "ReturnReward" reason case with index 92 and one string, id. Parameters, hash,
 * equality and text all derive from it.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_ReturnReward : global::evtedor.ResourceChangeReason
	{
		public readonly string id;
		public ResourceChangeReason_ReturnReward(string id) : base(92)
		{
			this.id = id;
		}
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.id});
		}
		public override string getTag()
		{
			return "ReturnReward";
		}

		public override int GetHashCode()
		{
			// Index 92 keeps this hash apart from the storage-sale case (index 93), which also
			// carries an id.
			return haxe.lang.Enum.paramsGetHashCode(92, new object[]{this.id});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			// Exact-type matching means a "StorageItemSold" object with the same id is not equal
			// to this one.
			var a = other as global::evtedor.ResourceChangeReason_ReturnReward;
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
			return haxe.lang.Enum.paramsToString("ReturnReward", new object[]{this.id});
		}
}
}
