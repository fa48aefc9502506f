/*
 * Defines the "ClanChestReward" reason case with index 86, carrying two ints, week and points.
 * Each override handles them in that order.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_ClanChestReward : global::evtedor.ResourceChangeReason
	{
		public readonly int week;
		public readonly int points;
		public ResourceChangeReason_ClanChestReward(int week, int points) : base(86)
		{
			this.week = week;
			this.points = points;
		}
		public override global::haxe.root.Array getParams()
		{
			// Both ints are boxed; for week 3 and points 120 the resulting list is [3, 120].
			return new global::haxe.root.Array(new object[]{this.week, this.points});
		}
		public override string getTag()
		{
			return "ClanChestReward";
		}

		public override int GetHashCode()
		{
			// Built from the same index and field order as getParams, so equal objects hash alike.
			return haxe.lang.Enum.paramsGetHashCode(86, new object[]{this.week, this.points});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			var a = other as global::evtedor.ResourceChangeReason_ClanChestReward;
			if (a == null)
			{
				return false;
			}
			// Both week and points must match under Type.enumEq. The method returns false at the
			// first field that differs.
			if (!global::haxe.root.Type.enumEq(this.week, a.week)) {
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.points, a.points)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return haxe.lang.Enum.paramsToString("ClanChestReward", new object[]{this.week, this.points});
		}
}
}
