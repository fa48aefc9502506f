/*
 * Defines the "NpcChain" reason case with index 74, holding seven values: six strings and one
 * field typed object. Every override lists these fields in the same fixed order: subType, value,
 * eventId, score, stage, difficulty, questId.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_NpcChain : global::evtedor.ResourceChangeReason
	{
		public readonly string subType;
		public readonly string value;
		public readonly string eventId;
		/// <summary>
		/// Declared as object rather than a specific type, so any value, including a boxed number
		/// or null, can be stored here and is passed through unchanged.
		/// </summary>
		public readonly object score;
		public readonly string stage;
		public readonly string difficulty;
		public readonly string questId;
		public ResourceChangeReason_NpcChain(string subType, string value, string eventId, object score, string stage, string difficulty, string questId) : base(74)
		{
			this.subType = subType;
			this.value = value;
			this.eventId = eventId;
			this.score = score;
			this.stage = stage;
			this.difficulty = difficulty;
			this.questId = questId;
		}
		public override global::haxe.root.Array getParams()
		{
			// Builds a seven-entry list, with score placed fourth. Code that reads parameters by
			// position depends on this order.
			return new global::haxe.root.Array(new object[]{this.subType, this.value, this.eventId, this.score, this.stage, this.difficulty, this.questId});
		}
		public override string getTag()
		{
			return "NpcChain";
		}

		public override int GetHashCode()
		{
			// Uses the same seven fields in the same order as getParams. Adding a field here but
			// not to Equals, or the reverse, breaks the rule that equal objects hash alike.
			return haxe.lang.Enum.paramsGetHashCode(74, new object[]{this.subType, this.value, this.eventId, this.score, this.stage, this.difficulty, this.questId});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			var a = other as global::evtedor.ResourceChangeReason_NpcChain;
			if (a == null)
			{
				return false;
			}
			// Compares the seven fields in declaration order and returns false at the first
			// mismatch. The score field is compared through Type.enumEq like the rest.
			if (!global::haxe.root.Type.enumEq(this.subType, a.subType)) {
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.value, a.value)) {
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.eventId, a.eventId)) {
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.score, a.score)) {
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.stage, a.stage)) {
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.difficulty, a.difficulty)) {
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.questId, a.questId)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			// Gives the tag together with all seven values in order, so the text shows every
			// parameter, including score.
			return haxe.lang.Enum.paramsToString("NpcChain", new object[]{this.subType, this.value, this.eventId, this.score, this.stage, this.difficulty, this.questId});
		}
}
}
