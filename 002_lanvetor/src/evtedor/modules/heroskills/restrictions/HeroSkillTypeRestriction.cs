/*
 * Accepts a hero skill when its stored definition has a given type. resolved takes skillId from
 * the skill definition it receives, looks up heroSkills.<skillId> in DefStorage, and compares that
 * entry's type string with the type fixed at construction. The other overrides expose defs, type
 * and resolved to the haxe.lang runtime's by-name access and forward unknown keys to the HxObject
 * base.
 */
namespace evtedor.modules.heroskills.restrictions {
	public class HeroSkillTypeRestriction : haxe.lang.HxObject, HeroskillRestriction {
		static HeroSkillTypeRestriction() {
		}
		/// <summary>
		/// Runtime-only constructor: defs and type stay null until they are set by name.
		/// </summary>
		public HeroSkillTypeRestriction(haxe.lang.EmptyObject empty) {
			unchecked {
			}
		}
		/// <summary>
		/// defs is the definition store used for the lookup, and type is the exact string that a
		/// matching definition must carry.
		/// </summary>
		public HeroSkillTypeRestriction(evtedor.core.DefStorage defs, string type) {
			unchecked {
				evtedor.modules.heroskills.restrictions.HeroSkillTypeRestriction.__hx_ctor_evtedor_modules_heroskills_restrictions_HeroSkillTypeRestriction(this, defs, type);
			}
		}
		protected static void __hx_ctor_evtedor_modules_heroskills_restrictions_HeroSkillTypeRestriction(evtedor.modules.heroskills.restrictions.HeroSkillTypeRestriction __hx_this, evtedor.core.DefStorage defs, string type) {
			__hx_this.defs = defs;
			__hx_this.type = type;
		}
		public evtedor.core.DefStorage defs;
		public string type;
		public virtual bool resolved(object skillDef) {
			unchecked {
				#line 11 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
				// skillId is turned into a string before the lookup, so a numeric id such as 15 is
				// looked up under "15".
				object this1 = ((object) (this.defs._get(new haxe.root.Array<object>(new object[]{"heroSkills", haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(skillDef, "skillId", 857480140, true))}))) );
				object _hx_tmp;
				#line 11 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
				// An unknown skillId is an error rather than a failed check: the call throws
				// instead of returning false.
				if (( this1 != null )) {
					#line 11 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
					_hx_tmp = ((object) (this1) );
				}
				else {
					#line 11 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx:11: characters 28-73)");
				}
				#line 11 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
				// C# string == compares ordinally and case-sensitively, so if heroSkills.s1.type
				// is "attack", the result is true for type "attack" and false for "Attack".
				return haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(_hx_tmp, "type", 1292432058, true)) == this.type;
			}
		}
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
				switch (hash) {
					case 1292432058:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
						// A value that is not a string is stored as the string Runtime.toString
						// makes of it.
						this.type = global::haxe.lang.Runtime.toString(value);
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
						return value;
					}
					
					case 1114002190:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
						// A plain cast, so a value that is not a DefStorage throws
						// InvalidCastException.
						this.defs = ((evtedor.core.DefStorage) (value) );
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
						return value;
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
			}
		}
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
				switch (hash) {
					case 1292432058:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
						return this.type;
					}
					
					case 1114002190:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
						return this.defs;
					}
					
					// Fetching resolved returns a Closure bound to this instance, so dynamic
					// callers run this override.
					case 212892664:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
						return new haxe.lang.Closure(this, "resolved", 212892664);
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
			}
		}
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
				switch (hash) {
					case 212892664:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
						// Only the first argument is used; an empty argument array throws
						// IndexOutOfRangeException.
						return this.resolved(((object) (dynargs[0]) ));
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
			}
		}
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
				// Adds type and defs, then lets the base append its own fields.
				baseArr.push("type");
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
				baseArr.push("defs");
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeroSkillTypeRestriction.hx"
				base.__hx_getFields(baseArr);
			}
		}
	}
}
