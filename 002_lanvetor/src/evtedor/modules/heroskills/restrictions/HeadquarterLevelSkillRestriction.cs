/*
 * Checks a hero skill by handing the decision to RestrictionsModule. resolved takes a skill
 * definition, reads its restriction value and returns the result of
 * restrictions.areRestrictionsMet for it. A definition without a restriction value passes. The
 * constructor just keeps the two collaborators. The remaining overrides let the haxe.lang runtime
 * get and set those fields and call resolved by name, and pass any other key to the HxObject base.
 */
namespace evtedor.modules.heroskills.restrictions {
	public class HeadquarterLevelSkillRestriction : haxe.lang.HxObject, HeroskillRestriction {
		static HeadquarterLevelSkillRestriction() {
		}
		/// <summary>
		/// Runtime-only constructor with both fields left null; restrictions must be assigned
		/// before resolved meets a definition whose restriction is non-null.
		/// </summary>
		public HeadquarterLevelSkillRestriction(haxe.lang.EmptyObject empty) {
			unchecked {
			}
		}
		/// <summary>
		/// Forwards to the static helper, which copies both arguments into fields without checking
		/// them.
		/// </summary>
		public HeadquarterLevelSkillRestriction(global::evtedor.StateMapStorage mapStorage, global::evtedor.modules.RestrictionsModule restrictions) {
			unchecked {
				evtedor.modules.heroskills.restrictions.HeadquarterLevelSkillRestriction.__hx_ctor_evtedor_modules_heroskills_restrictions_HeadquarterLevelSkillRestriction(this, mapStorage, restrictions);
			}
		}
		protected static void __hx_ctor_evtedor_modules_heroskills_restrictions_HeadquarterLevelSkillRestriction(evtedor.modules.heroskills.restrictions.HeadquarterLevelSkillRestriction __hx_this, global::evtedor.StateMapStorage mapStorage, global::evtedor.modules.RestrictionsModule restrictions) {
			__hx_this.mapStorage = mapStorage;
			__hx_this.restrictions = restrictions;
		}
		public global::evtedor.StateMapStorage mapStorage;
		/// <summary>
		/// Used by resolved for every definition that carries a restriction.
		/// </summary>
		public global::evtedor.modules.RestrictionsModule restrictions;
		public virtual bool resolved(object skillDef) {
			unchecked {
				#line 11 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
				// Looked up by name, so any dynamic object with a restriction field can be passed
				// as skillDef.
				object this1 = ((object) (haxe.lang.Runtime.getField(skillDef, "restriction", 996864012, true)) );
				#line 11 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
				bool _hx_tmp = ( this1 != null );
				#line 11 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
				// A null restriction means the skill has no condition, so it is accepted without
				// calling RestrictionsModule.
				if (_hx_tmp) {
					#line 12 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
					// Whatever areRestrictionsMet decides for the value is returned unchanged.
					return this.restrictions.areRestrictionsMet(((object) (this1) ));
				}
				else {
					#line 14 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
					return true;
				}
			}
		}
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
				// Each known hash replaces one field and echoes the value back, and unknown keys
				// fall through to the base.
				switch (hash) {
					case 1698285567:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
						// A plain cast: a value of the wrong type throws InvalidCastException, and
						// null simply clears the field.
						this.mapStorage = ((global::evtedor.StateMapStorage) (value) );
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
						return value;
					}
					
					case 1109859047:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
						this.restrictions = ((global::evtedor.modules.RestrictionsModule) (value) );
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
						return value;
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
			}
		}
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
				switch (hash) {
					case 1698285567:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
						return this.mapStorage;
					}
					
					case 1109859047:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
						return this.restrictions;
					}
					
					// Fetching resolved by name yields a Closure bound to this object, so dynamic
					// callers reach this override.
					case 212892664:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
						return new haxe.lang.Closure(this, "resolved", 212892664);
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
			}
		}
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
				switch (hash) {
					case 212892664:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
						// Passes the first dynamic argument to resolved and boxes the bool; an
						// empty argument array throws IndexOutOfRangeException.
						return this.resolved(((object) (dynargs[0]) ));
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
			}
		}
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
				// Adds restrictions and mapStorage before the base contributes its names.
				baseArr.push("restrictions");
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
				baseArr.push("mapStorage");
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelSkillRestriction.hx"
				base.__hx_getFields(baseArr);
			}
		}
	}
}
