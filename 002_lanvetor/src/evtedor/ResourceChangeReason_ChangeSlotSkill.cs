/*
 * Defines the "ChangeSlotSkill" reason case with index 50 and one string, saleGroup. Parameter
 * listing, hashing, equality and text output are all built from that one value.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_ChangeSlotSkill : global::evtedor.ResourceChangeReason
	{
		public readonly string saleGroup;
		public ResourceChangeReason_ChangeSlotSkill(string saleGroup) : base(50)
		{
			this.saleGroup = saleGroup;
		}
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.saleGroup});
		}
		public override string getTag()
		{
			return "ChangeSlotSkill";
		}

		public override int GetHashCode()
		{
			// Combines index 50 with saleGroup, matching the fields that Equals checks, so equal
			// objects always share a hash.
			return haxe.lang.Enum.paramsGetHashCode(50, new object[]{this.saleGroup});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			// A null argument or any other type fails the cast and returns false before the field
			// is compared.
			var a = other as global::evtedor.ResourceChangeReason_ChangeSlotSkill;
			if (a == null)
			{
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.saleGroup, a.saleGroup)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return haxe.lang.Enum.paramsToString("ChangeSlotSkill", new object[]{this.saleGroup});
		}
}
}
