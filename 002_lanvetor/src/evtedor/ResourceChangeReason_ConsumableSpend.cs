/*
 * Defines the "ConsumableSpend" reason case with index 55, holding one string, materialId.
 * Parameters, hash, equality and text output all come from that field.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_ConsumableSpend : global::evtedor.ResourceChangeReason
	{
		public readonly string materialId;
		public ResourceChangeReason_ConsumableSpend(string materialId) : base(55)
		{
			this.materialId = materialId;
		}
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.materialId});
		}
		public override string getTag()
		{
			return "ConsumableSpend";
		}

		public override int GetHashCode()
		{
			// Mixes index 55 with materialId, the same data that Equals checks, so equal objects
			// hash alike.
			return haxe.lang.Enum.paramsGetHashCode(55, new object[]{this.materialId});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			// Null or a different reason type gives false; otherwise equality depends only on
			// materialId.
			var a = other as global::evtedor.ResourceChangeReason_ConsumableSpend;
			if (a == null)
			{
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.materialId, a.materialId)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return haxe.lang.Enum.paramsToString("ConsumableSpend", new object[]{this.materialId});
		}
}
}
