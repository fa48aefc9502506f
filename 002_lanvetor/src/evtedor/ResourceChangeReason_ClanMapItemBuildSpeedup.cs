/*
 * Defines the "ClanMapItemBuildSpeedup" reason case with index 70 and one string, defId. All four
 * overrides derive their results from that field together with the tag or the index.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_ClanMapItemBuildSpeedup : global::evtedor.ResourceChangeReason
	{
		public readonly string defId;
		public ResourceChangeReason_ClanMapItemBuildSpeedup(string defId) : base(70)
		{
			this.defId = defId;
		}
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.defId});
		}
		public override string getTag()
		{
			return "ClanMapItemBuildSpeedup";
		}

		public override int GetHashCode()
		{
			// Index 70 goes into the hash, so an upgrade case built from the same defId (index 71)
			// is kept apart.
			return haxe.lang.Enum.paramsGetHashCode(70, new object[]{this.defId});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			// The exact-type cast means a "ClanMapItemUpgradeSpeedup" object with the same defId
			// still returns false.
			var a = other as global::evtedor.ResourceChangeReason_ClanMapItemBuildSpeedup;
			if (a == null)
			{
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.defId, a.defId)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return haxe.lang.Enum.paramsToString("ClanMapItemBuildSpeedup", new object[]{this.defId});
		}
}
}
