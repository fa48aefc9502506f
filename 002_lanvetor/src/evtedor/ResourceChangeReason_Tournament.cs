/*
 * Defines the "Tournament" reason case with index 58, carrying two ints, league and position.
 * Every override handles them in that order.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_Tournament : global::evtedor.ResourceChangeReason
	{
		public readonly int league;
		public readonly int position;
		public ResourceChangeReason_Tournament(int league, int position) : base(58)
		{
			this.league = league;
			this.position = position;
		}
		public override global::haxe.root.Array getParams()
		{
			// Both ints are boxed; league 2 and position 5 give the list [2, 5].
			return new global::haxe.root.Array(new object[]{this.league, this.position});
		}
		public override string getTag()
		{
			return "Tournament";
		}

		public override int GetHashCode()
		{
			// The hash uses the same order as getParams, so swapping the two values, giving (5,
			// 2), describes a different case.
			return haxe.lang.Enum.paramsGetHashCode(58, new object[]{this.league, this.position});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			var a = other as global::evtedor.ResourceChangeReason_Tournament;
			if (a == null)
			{
				return false;
			}
			// Both fields must match. With league 2 and position 5 against league 2 and position
			// 6, the second check returns false.
			if (!global::haxe.root.Type.enumEq(this.league, a.league)) {
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.position, a.position)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return haxe.lang.Enum.paramsToString("Tournament", new object[]{this.league, this.position});
		}
}
}
