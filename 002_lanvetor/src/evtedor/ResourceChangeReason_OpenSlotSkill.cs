/*
 * Defines the "OpenSlotSkill" reason case with index 52 and one int, slotSkillsCount. Parameters,
 * hash, equality and text output all come from that number.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_OpenSlotSkill : global::evtedor.ResourceChangeReason
	{
		public readonly int slotSkillsCount;
		public ResourceChangeReason_OpenSlotSkill(int slotSkillsCount) : base(52)
		{
			this.slotSkillsCount = slotSkillsCount;
		}
		public override global::haxe.root.Array getParams()
		{
			// The int is boxed into the array; a count of 3, for example, gives the list [3].
			return new global::haxe.root.Array(new object[]{this.slotSkillsCount});
		}
		public override string getTag()
		{
			return "OpenSlotSkill";
		}

		public override int GetHashCode()
		{
			// Mixes index 52 with the count, so objects built with equal counts hash alike.
			return haxe.lang.Enum.paramsGetHashCode(52, new object[]{this.slotSkillsCount});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			// Null or a different type returns false; otherwise the two counts decide the result.
			var a = other as global::evtedor.ResourceChangeReason_OpenSlotSkill;
			if (a == null)
			{
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.slotSkillsCount, a.slotSkillsCount)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return haxe.lang.Enum.paramsToString("OpenSlotSkill", new object[]{this.slotSkillsCount});
		}
}
}
