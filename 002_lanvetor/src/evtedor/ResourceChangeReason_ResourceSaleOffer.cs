/*
 * Defines the "ResourceSaleOffer" reason case with index 85, holding five values: resourceType,
 * discountGroup, discount, resource and amount. The getParams, GetHashCode, Equals and toString
 * overrides all list them in that order.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_ResourceSaleOffer : global::evtedor.ResourceChangeReason
	{
		public readonly string resourceType;
		public readonly string discountGroup;
		public readonly int discount;
		public readonly string resource;
		public readonly int amount;
		/// <summary>
		/// Stores the five values as readonly fields. The two ints, discount and amount, are later
		/// boxed wherever an object array is built.
		/// </summary>
		public ResourceChangeReason_ResourceSaleOffer(string resourceType, string discountGroup, int discount, string resource, int amount) : base(85)
		{
			this.resourceType = resourceType;
			this.discountGroup = discountGroup;
			this.discount = discount;
			this.resource = resource;
			this.amount = amount;
		}
		public override global::haxe.root.Array getParams()
		{
			// Builds a five-entry list; for example, ("gold", "g1", 20, "wood", 500) gives
			// ["gold", "g1", 20, "wood", 500].
			return new global::haxe.root.Array(new object[]{this.resourceType, this.discountGroup, this.discount, this.resource, this.amount});
		}
		public override string getTag()
		{
			return "ResourceSaleOffer";
		}

		public override int GetHashCode()
		{
			// Uses the same index and field order as getParams. Keeping the three lists aligned
			// keeps hashing consistent with Equals.
			return haxe.lang.Enum.paramsGetHashCode(85, new object[]{this.resourceType, this.discountGroup, this.discount, this.resource, this.amount});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			var a = other as global::evtedor.ResourceChangeReason_ResourceSaleOffer;
			if (a == null)
			{
				return false;
			}
			// Compares all five fields in order and returns false at the first one that differs
			// under Type.enumEq.
			if (!global::haxe.root.Type.enumEq(this.resourceType, a.resourceType)) {
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.discountGroup, a.discountGroup)) {
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.discount, a.discount)) {
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.resource, a.resource)) {
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.amount, a.amount)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			// Gives the tag and all five values in the same order as getParams.
			return haxe.lang.Enum.paramsToString("ResourceSaleOffer", new object[]{this.resourceType, this.discountGroup, this.discount, this.resource, this.amount});
		}
}
}
