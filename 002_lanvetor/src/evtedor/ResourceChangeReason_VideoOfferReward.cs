/*
 * Defines the "VideoOfferReward" reason case with index 60 and one string, offerType. Its
 * parameter list, hash, equality and text output all come from that value.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_VideoOfferReward : global::evtedor.ResourceChangeReason
	{
		public readonly string offerType;
		public ResourceChangeReason_VideoOfferReward(string offerType) : base(60)
		{
			this.offerType = offerType;
		}
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.offerType});
		}
		public override string getTag()
		{
			return "VideoOfferReward";
		}

		public override int GetHashCode()
		{
			// Mixes index 60 with offerType, the same data that Equals checks, so equal objects
			// hash alike.
			return haxe.lang.Enum.paramsGetHashCode(60, new object[]{this.offerType});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			// Null or any other reason type gives false; otherwise equality depends only on
			// offerType.
			var a = other as global::evtedor.ResourceChangeReason_VideoOfferReward;
			if (a == null)
			{
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.offerType, a.offerType)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return haxe.lang.Enum.paramsToString("VideoOfferReward", new object[]{this.offerType});
		}
}
}
