/*
 * Checks a rare skill by handing the decision to RestrictionsModule. resolved reads the
 * restriction value from a skill definition and returns whatever restrictions.areRestrictionsMet
 * says about it. A definition whose restriction is null passes outright. The constructor only
 * stores the two collaborators it is given. The remaining overrides expose those fields and
 * resolved to the haxe.lang runtime's by-name access and send unknown keys to the HxObject base.
 */
namespace evtedor.modules.heroskills.restrictions {
	public class HeadquarterLevelRareSkillRestriction : haxe.lang.HxObject, RareskillRestriction {
		static HeadquarterLevelRareSkillRestriction() {
		}
		/// <summary>
		/// Runtime-only constructor that leaves both fields null; restrictions has to be set, for
		/// example through __hx_setField, before resolved sees a definition that carries a
		/// restriction.
		/// </summary>
		public HeadquarterLevelRareSkillRestriction(haxe.lang.EmptyObject empty) {
			unchecked {
			}
		}
		/// <summary>
		/// Stores both collaborators as given; nothing is checked or read here.
		/// </summary>
		public HeadquarterLevelRareSkillRestriction(global::evtedor.StateMapStorage mapStorage, global::evtedor.modules.RestrictionsModule restrictions) {
			unchecked {
				evtedor.modules.heroskills.restrictions.HeadquarterLevelRareSkillRestriction.__hx_ctor_evtedor_modules_heroskills_restrictions_HeadquarterLevelRareSkillRestriction(this, mapStorage, restrictions);
			}
		}
		protected static void __hx_ctor_evtedor_modules_heroskills_restrictions_HeadquarterLevelRareSkillRestriction(evtedor.modules.heroskills.restrictions.HeadquarterLevelRareSkillRestriction __hx_this, global::evtedor.StateMapStorage mapStorage, global::evtedor.modules.RestrictionsModule restrictions) {
			__hx_this.mapStorage = mapStorage;
			__hx_this.restrictions = restrictions;
		}
		public global::evtedor.StateMapStorage mapStorage;
		/// <summary>
		/// Evaluates the restriction value found on a skill definition, and resolved depends on it
		/// whenever that value is non-null.
		/// </summary>
		public global::evtedor.modules.RestrictionsModule restrictions;
		public virtual bool resolved(object skillDef) {
			unchecked {
				#line 11 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
				// Reads restriction by name through the runtime, so skillDef can be any dynamic
				// object that carries the field.
				object this1 = ((object) (haxe.lang.Runtime.getField(skillDef, "restriction", 996864012, true)) );
				#line 11 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
				bool _hx_tmp = ( this1 != null );
				#line 11 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
				// A null restriction counts as no limit, so RestrictionsModule is not consulted
				// and the check passes.
				if (_hx_tmp) {
					#line 12 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
					// The result is exactly what areRestrictionsMet returns for this value; this
					// class adds no further condition.
					return this.restrictions.areRestrictionsMet(((object) (this1) ));
				}
				else {
					#line 14 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
					return true;
				}
			}
		}
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
				// Switches on the key's hash: each known case replaces one collaborator and
				// returns the value it was given, and other keys go to the base.
				switch (hash) {
					case 1698285567:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
						// A plain cast: a value of another type throws InvalidCastException, while
						// null is accepted and clears the field.
						this.mapStorage = ((global::evtedor.StateMapStorage) (value) );
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
						return value;
					}
					
					case 1109859047:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
						this.restrictions = ((global::evtedor.modules.RestrictionsModule) (value) );
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
						return value;
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
			}
		}
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
				switch (hash) {
					case 1698285567:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
						return this.mapStorage;
					}
					
					case 1109859047:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
						return this.restrictions;
					}
					
					// Asking for resolved by name returns a Closure bound to this instance, so the
					// method can be passed around and still runs this override.
					case 212892664:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
						return new haxe.lang.Closure(this, "resolved", 212892664);
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
			}
		}
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
				switch (hash) {
					case 212892664:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
						// Only dynargs[0] is read: extra arguments are ignored, an empty array
						// throws IndexOutOfRangeException, and the bool result comes back boxed.
						return this.resolved(((object) (dynargs[0]) ));
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
			}
		}
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
				// Pushes restrictions, then mapStorage, and then lets the base append its names.
				baseArr.push("restrictions");
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
				baseArr.push("mapStorage");
				#line 3 "src/evtedor/modules/heroskills/restrictions/HeadquarterLevelRareSkillRestriction.hx"
				base.__hx_getFields(baseArr);
			}
		}
	}
}
