/*
 * Defines one case of a tagged reason value: tag "BuffActivate", index 56, and a single string
 * parameter. Parameter listing, equality, hashing and text output all pair that index or tag with
 * the stored string.
 */
using System;
namespace evtedor
{
public sealed class ResourceChangeReason_BuffActivate : global::evtedor.ResourceChangeReason
	{
		public readonly string buffId;
		public ResourceChangeReason_BuffActivate(string buffId) : base(56)
		{
			this.buffId = buffId;
		}
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{this.buffId});
		}
		public override string getTag()
		{
			return "BuffActivate";
		}

		public override int GetHashCode()
		{
			// Hashes the same index 56 given to the base constructor, plus the same one-element
			// list, so two objects that are equal under Equals also get equal hashes.
			return haxe.lang.Enum.paramsGetHashCode(56, new object[]{this.buffId});
		}

		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			// The as-cast yields null both for a null argument and for any other reason case, so
			// either one returns false here.
			var a = other as global::evtedor.ResourceChangeReason_BuffActivate;
			if (a == null)
			{
				return false;
			}
			if (!global::haxe.root.Type.enumEq(this.buffId, a.buffId)) {
				return false;
			}
			return true;
		}

		public override string toString()
		{
			return haxe.lang.Enum.paramsToString("BuffActivate", new object[]{this.buffId});
		}
}
}
