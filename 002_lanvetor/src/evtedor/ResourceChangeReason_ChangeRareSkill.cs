/*
 * Defines the "ChangeRareSkill" reason case with index 51, holding two strings followed by two
 * ints. Every override walks the four fields in the same order: oldSkill, rareHeroDef, heroLevel,
 * heroFuse.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_ChangeRareSkill : global::evtedor.ResourceChangeReason
	{
		public readonly string oldSkill;
		public readonly string rareHeroDef;
		public readonly int heroLevel;
		public readonly int heroFuse;
		/// <summary>
		/// All four values are stored as readonly, so an instance keeps the same parameters, hash
		/// and equality result for its whole lifetime.
		/// </summary>
		public ResourceChangeReason_ChangeRareSkill(string oldSkill, string rareHeroDef, int heroLevel, int heroFuse) : base(51)
		{
			this.oldSkill = oldSkill;
			this.rareHeroDef = rareHeroDef;
			this.heroLevel = heroLevel;
			this.heroFuse = heroFuse;
		}
		public override global::haxe.root.Array getParams()
		{
			// The ints are boxed into the object array, so the list has four entries, for example
			// ["a", "b", 10, 2].
			return new global::haxe.root.Array(new object[]{this.oldSkill, this.rareHeroDef, this.heroLevel, this.heroFuse});
		}
		public override string getTag()
		{
			return "ChangeRareSkill";
		}

		public override int GetHashCode()
		{
			// Uses the same field order as getParams. Reordering the fields in one of these
			// methods and not the others makes equal objects disagree on their hash or text.
			return haxe.lang.Enum.paramsGetHashCode(51, new object[]{this.oldSkill, this.rareHeroDef, this.heroLevel, this.heroFuse});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			var a = other as global::evtedor.ResourceChangeReason_ChangeRareSkill;
			if (a == null)
			{
				return false;
			}
			// Fields are compared in declaration order, and the method returns false at the first
			// one that differs under Type.enumEq.
			if (!global::haxe.root.Type.enumEq(this.oldSkill, a.oldSkill)) {
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.rareHeroDef, a.rareHeroDef)) {
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.heroLevel, a.heroLevel)) {
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.heroFuse, a.heroFuse)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return haxe.lang.Enum.paramsToString("ChangeRareSkill", new object[]{this.oldSkill, this.rareHeroDef, this.heroLevel, this.heroFuse});
		}
}
}
