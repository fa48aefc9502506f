/*
 * Defines the "ClanSquadRecruit" reason case with index 64 and one string, unitId. The getParams,
 * GetHashCode, Equals and toString overrides all derive their results from that value.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_ClanSquadRecruit : global::evtedor.ResourceChangeReason
	{
		public readonly string unitId;
		public ResourceChangeReason_ClanSquadRecruit(string unitId) : base(64)
		{
			this.unitId = unitId;
		}
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.unitId});
		}
		public override string getTag()
		{
			return "ClanSquadRecruit";
		}

		public override int GetHashCode()
		{
			// The hash uses the same index and parameter list as getParams, which keeps it
			// consistent with Equals.
			return haxe.lang.Enum.paramsGetHashCode(64, new object[]{this.unitId});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			// The cast fails for null and for other reason cases; after it succeeds, only unitId
			// decides the result.
			var a = other as global::evtedor.ResourceChangeReason_ClanSquadRecruit;
			if (a == null)
			{
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.unitId, a.unitId)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return haxe.lang.Enum.paramsToString("ClanSquadRecruit", new object[]{this.unitId});
		}
}
}
