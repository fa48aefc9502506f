/*
 * Defines the "LotteryRun" reason case with index 89, carrying one string, tokenOrigin. All of its
 * overrides derive their results from that field.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_LotteryRun : global::evtedor.ResourceChangeReason
	{
		public readonly string tokenOrigin;
		public ResourceChangeReason_LotteryRun(string tokenOrigin) : base(89)
		{
			this.tokenOrigin = tokenOrigin;
		}
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.tokenOrigin});
		}
		public override string getTag()
		{
			return "LotteryRun";
		}

		public override int GetHashCode()
		{
			// Index 89 separates this hash from the reset case (index 88) that holds the same
			// tokenOrigin.
			return haxe.lang.Enum.paramsGetHashCode(89, new object[]{this.tokenOrigin});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			// Exact-type matching means a "LotteryReset" object with the same tokenOrigin is not
			// equal to this one.
			var a = other as global::evtedor.ResourceChangeReason_LotteryRun;
			if (a == null)
			{
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.tokenOrigin, a.tokenOrigin)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return haxe.lang.Enum.paramsToString("LotteryRun", new object[]{this.tokenOrigin});
		}
}
}
