/*
 * Accepts a rare skill when its stored definition has a given type. resolved builds the path
 * heroSkills.<skillId>, fetches that entry from DefStorage, and compares the entry's type string
 * with the type fixed at construction. The lookup uses the heroSkills table even though this
 * restriction is for rare skills. The remaining overrides expose defs, type and resolved to the
 * haxe.lang runtime by name and forward other keys to the HxObject base.
 */
namespace evtedor.modules.heroskills.restrictions {
	public class RareSkillTypeRestriction : haxe.lang.HxObject, RareskillRestriction {
		static RareSkillTypeRestriction() {
		}
		/// <summary>
		/// Runtime-only constructor; defs and type stay null until they are assigned.
		/// </summary>
		public RareSkillTypeRestriction(haxe.lang.EmptyObject empty) {
			unchecked {
			}
		}
		/// <summary>
		/// Keeps the definition store for lookups and the exact type string that a matching
		/// definition must have.
		/// </summary>
		public RareSkillTypeRestriction(evtedor.core.DefStorage defs, string type) {
			unchecked {
				evtedor.modules.heroskills.restrictions.RareSkillTypeRestriction.__hx_ctor_evtedor_modules_heroskills_restrictions_RareSkillTypeRestriction(this, defs, type);
			}
		}
		protected static void __hx_ctor_evtedor_modules_heroskills_restrictions_RareSkillTypeRestriction(evtedor.modules.heroskills.restrictions.RareSkillTypeRestriction __hx_this, evtedor.core.DefStorage defs, string type) {
			__hx_this.defs = defs;
			__hx_this.type = type;
		}
		public evtedor.core.DefStorage defs;
		public string type;
		public virtual bool resolved(object skillDef) {
			unchecked {
				#line 11 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
				// The id goes through Runtime.toString first, so the key is always a string: id 40
				// becomes "40".
				object this1 = ((object) (this.defs._get(new haxe.root.Array<object>(new object[]{"heroSkills", haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(skillDef, "skillId", 857480140, true))}))) );
				object _hx_tmp;
				#line 11 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
				// A missing definition stops the check with an exception instead of counting as a
				// mismatch.
				if (( this1 != null )) {
					#line 11 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
					_hx_tmp = ((object) (this1) );
				}
				else {
					#line 11 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx:11: characters 24-69)");
				}
				#line 11 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
				// Ordinal, case-sensitive string comparison: with type "buff", a definition of
				// type "buff" passes and "Buff" fails.
				return haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(_hx_tmp, "type", 1292432058, true)) == this.type;
			}
		}
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
				switch (hash) {
					case 1292432058:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
						// Values that are not strings are stored as their Runtime.toString form.
						this.type = global::haxe.lang.Runtime.toString(value);
						#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
						return value;
					}
					
					case 1114002190:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
						// A plain cast, so a value of another type throws InvalidCastException and
						// null clears the field.
						this.defs = ((evtedor.core.DefStorage) (value) );
						#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
						return value;
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
			}
		}
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
				switch (hash) {
					case 1292432058:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
						return this.type;
					}
					
					case 1114002190:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
						return this.defs;
					}
					
					// Returns a Closure bound to this instance, so calling resolved through the
					// runtime reaches this override.
					case 212892664:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
						return new haxe.lang.Closure(this, "resolved", 212892664);
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
			}
		}
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
				switch (hash) {
					case 212892664:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
						// Reads only the first dynamic argument; an empty array throws
						// IndexOutOfRangeException.
						return this.resolved(((object) (dynargs[0]) ));
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
			}
		}
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
				// Pushes type and defs before the base adds its fields.
				baseArr.push("type");
				#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
				baseArr.push("defs");
				#line 3 "src/evtedor/modules/heroskills/restrictions/RareSkillTypeRestriction.hx"
				base.__hx_getFields(baseArr);
			}
		}
	}
}
