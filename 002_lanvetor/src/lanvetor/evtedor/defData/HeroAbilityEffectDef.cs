/*
 * Wraps one ability effect entry. It holds a required desc string array, a required effect block
 * turned into a HeroAbilityEffect, and an optional hint left null when its key is absent. All
 * three are set at construction and exposed read-only.
 */
using lanvetor.evtedor.defData;
using System;
using haxe.root;



namespace lanvetor.evtedor.defData {
	public class HeroAbilityEffectDef   {
		
		public HeroAbilityEffectDef(object value){
			{
				global::haxe.root.Array descArray = ( (global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "desc", 1114005073, true)) );
				int descCount = descArray.length;
				string[] descLines = new string[descCount];
				// Copies back to front. With three entries the test sees 3, 2 and 1 and fills
				// indexes 2, 1 and 0, then stops on 0. An empty source gives an empty array, not
				// null.
				while (( descCount-- > 0 )) {
					descLines[descCount] = global::haxe.lang.Runtime.toString(descArray.__get(descCount));
				}
				
				this._desc = descLines;
			}
			
			this._effect = new global::lanvetor.evtedor.defData.HeroAbilityEffect(global::haxe.lang.Runtime.getField(value, "effect", 1621318289, true));
			if (global::haxe.root.Reflect.hasField(value, "hint")) {
				this._hint = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "hint", 1158561159, true));
			}
		}
		
		protected string[] _desc;
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect _effect;
		protected string _hint;
		
		public string hint { get {
			return this._get_hint();
		}}
		
		public global::lanvetor.evtedor.defData.HeroAbilityEffect effect { get {
			return this._get_effect();
		}}
		
		public string[] desc { get {
			return this._get_desc();
		}}
		
		protected string[] _get_desc() {
			return this._desc;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect _get_effect() {
			return this._effect;
		}
		
		
		protected string _get_hint() {
			return this._hint;
		}
		
		
	}
}
