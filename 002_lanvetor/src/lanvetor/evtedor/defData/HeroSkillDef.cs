/*
 * Reads a hero skill definition once: description strings, a type string and an ordered array of
 * HeroSkillEffectDef entries. Each raw effect object is handed to HeroSkillEffectDef, which
 * decides which of its optional effect kinds are present.
 */
using System;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class HeroSkillDef {
		
		public HeroSkillDef(Object value) {
			this._desc = (global::haxe.lang.Runtime.toString(Runtime.getField(value, "desc", 1114005073, true)) );
			// effects is required and must be a Haxe array. An empty array produces a skill with
			// no effects rather than null.
			global::haxe.root.Array rawEffects = ((global::haxe.root.Array) (Runtime.getField(value, "effects", 776725698, true)) );
			int effectCount = rawEffects.length;
			lanvetor.evtedor.defData.HeroSkillEffectDef[] effectDefs = new lanvetor.evtedor.defData.HeroSkillEffectDef[effectCount];
			// Fills from the last index down, so effectDefs[i] always comes from raw element i.
			while (( effectCount > 0 )) {
				int i = --effectCount;
				effectDefs[i] = new lanvetor.evtedor.defData.HeroSkillEffectDef(((Object) (rawEffects.__get(i)) ));
			}
			
			this._effects = effectDefs;
			this._shortDesc = (global::haxe.lang.Runtime.toString(Runtime.getField(value, "shortDesc", 321453293, true)) );
			this._type = (global::haxe.lang.Runtime.toString(Runtime.getField(value, "type", 1292432058, true)) );
		}
		
		
		public string type{
			get{
				return this._get_type();
			}
		}
		
		
		public string shortDesc{
			get{
				return this._get_shortDesc();
			}
		}
		
		
		/// <summary>
		/// Returns the stored array, not a copy.
		/// </summary>
		public lanvetor.evtedor.defData.HeroSkillEffectDef[] effects{
			get{
				return this._get_effects();
			}
		}
		
		
		public string desc{
			get{
				return this._get_desc();
			}
		}
		
		
		protected  string _get_desc(){
			return this._desc;
		}
		
		
		protected  lanvetor.evtedor.defData.HeroSkillEffectDef[] _get_effects(){
			return this._effects;
		}
		
		
		protected  string _get_shortDesc(){
			return this._shortDesc;
		}
		
		
		protected  string _get_type(){
			return this._type;
		}
		
		
		protected  string _desc;
		
		protected  lanvetor.evtedor.defData.HeroSkillEffectDef[] _effects;
		
		protected  string _shortDesc;
		
		protected  string _type;
	}
}
