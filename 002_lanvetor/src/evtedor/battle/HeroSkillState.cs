/*
 * Mutable record that holds a def string and a powers Array, with reflective access by field hash.
 * The no-argument constructor sets both fields to null. The EmptyObject constructor skips that
 * step, and here it leaves the same nulls. __hx_setField and __hx_getField dispatch on the hash
 * argument, so a caller must pass the hash that matches a case constant, or the call falls through
 * to the base class.
 */
namespace evtedor.battle {
	using System;
	public class HeroSkillState : global::haxe.lang.HxObject {
		public HeroSkillState(global::haxe.lang.EmptyObject empty) {
		}
		public HeroSkillState() {
			unchecked {
				global::evtedor.battle.HeroSkillState.__hx_ctor_evtedor_battle_HeroSkillState(this);
			}
		}
		protected static void __hx_ctor_evtedor_battle_HeroSkillState(global::evtedor.battle.HeroSkillState __hx_this) {
			__hx_this.powers = default(global::haxe.root.Array);
			__hx_this.def = default(string);
		}
		public string def;
		public global::haxe.root.Array powers;
		public override object __hx_setField(string @field, int hash, object @value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 6830286:
					{
						// A direct cast, so a non-null value that is not an Array throws
						// InvalidCastException rather than being converted.
						this.powers = ((global::haxe.root.Array) (@value) );
						return @value;
					}
					
					case 4995525:
					{
						this.def = global::haxe.lang.Runtime.toString(@value);
						return @value;
					}
					
					default:
					{
						return base.__hx_setField(@field, hash, @value, handleProperties);
					}
					
				}
			}
		}
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 6830286:
					{
						return this.powers;
					}
					
					case 4995525:
					{
						return this.def;
					}
					
					default:
					{
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
			}
		}
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			// Own field names are pushed before the base class adds its own names, so this class's
			// names come first in baseArr.
			baseArr.push("powers");
			baseArr.push("def");
			{
				base.__hx_getFields(baseArr);
			}
		}
	}
}
