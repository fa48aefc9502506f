/*
 * Defines the "ChangeHeroAbilitySlotType" reason case with index 79, carrying one string. The
 * getParams, GetHashCode, Equals and toString overrides all work from that single stored value.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_ChangeHeroAbilitySlotType : global::evtedor.ResourceChangeReason
	{
		public readonly string heroId;
		public ResourceChangeReason_ChangeHeroAbilitySlotType(string heroId) : base(79)
		{
			this.heroId = heroId;
		}
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.heroId});
		}
		public override string getTag()
		{
			return "ChangeHeroAbilitySlotType";
		}

		public override int GetHashCode()
		{
			// The hash mixes index 79 with the parameter, so cases that hold the same string but
			// have different indexes usually hash apart.
			return haxe.lang.Enum.paramsGetHashCode(79, new object[]{this.heroId});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			// Only this sealed type passes the cast; after that, equality depends solely on heroId
			// compared through Type.enumEq.
			var a = other as global::evtedor.ResourceChangeReason_ChangeHeroAbilitySlotType;
			if (a == null)
			{
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.heroId, a.heroId)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return haxe.lang.Enum.paramsToString("ChangeHeroAbilitySlotType", new object[]{this.heroId});
		}
}
}
