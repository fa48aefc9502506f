/*
 * Accepts a skill slot only when its level equals a fixed number. resolved reads level from the
 * slot settings it receives as a double, truncates it to int and compares it with the level given
 * to the constructor. The other overrides let the haxe.lang runtime read and write level by name,
 * either as a double or as an object, and call resolved dynamically. Anything else goes to the
 * HxObject base.
 */
namespace evtedor.modules.heroskills.restrictions {
	public class LevelSkillRestriction : haxe.lang.HxObject, HeroskillRestriction {
		static LevelSkillRestriction() {
		}
		/// <summary>
		/// Runtime-only constructor: level stays 0, so until it is set, only settings whose level
		/// truncates to 0 are accepted.
		/// </summary>
		public LevelSkillRestriction(haxe.lang.EmptyObject empty) {
			unchecked {
			}
		}
		public LevelSkillRestriction(int level) {
			unchecked {
				evtedor.modules.heroskills.restrictions.LevelSkillRestriction.__hx_ctor_evtedor_modules_heroskills_restrictions_LevelSkillRestriction(this, level);
			}
		}
		protected static void __hx_ctor_evtedor_modules_heroskills_restrictions_LevelSkillRestriction(evtedor.modules.heroskills.restrictions.LevelSkillRestriction __hx_this, int level) {
			__hx_this.level = level;
		}
		/// <summary>
		/// The required level, tested for exact equality; there is no minimum or range.
		/// </summary>
		public int level;
		public virtual bool resolved(object skillSlotSettings) {
			unchecked {
				#line 11 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
				// Truncation happens before the comparison, so a stored 3.0 or 3.7 counts as 3 and
				// matches level 3, while 2.9 becomes 2 and does not.
				return ((int) (haxe.lang.Runtime.getField_f(skillSlotSettings, "level", 1919096196, true)) ) == this.level;
			}
		}
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
				// Numeric setter for dynamic access; the double is truncated toward zero when it
				// is stored, so 5.8 stores 5.
				switch (hash) {
					case 1919096196:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
						this.level = ((int) (value) );
						#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
						return value;
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
						return base.__hx_setField_f(field, hash, value, handleProperties);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
			}
		}
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
				switch (hash) {
					case 1919096196:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
						// Boxed values are converted with Runtime.toInt before they are stored.
						this.level = ((int) (haxe.lang.Runtime.toInt(value)) );
						#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
						return value;
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
			}
		}
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
				// Returns level boxed as an int, or a Closure bound to this instance when resolved
				// is asked for by name.
				switch (hash) {
					case 1919096196:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
						return this.level;
					}
					
					case 212892664:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
						return new haxe.lang.Closure(this, "resolved", 212892664);
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
			}
		}
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
				// Widens level to double, which is exact for every int value.
				switch (hash) {
					case 1919096196:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
						return ((double) (this.level) );
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
			}
		}
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
				switch (hash) {
					case 212892664:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
						// Only dynargs[0] is passed on; the bool result is boxed, and an empty
						// array throws IndexOutOfRangeException.
						return this.resolved(((object) (dynargs[0]) ));
					}
					
					default:
					{
						#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
			}
		}
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
				// level is the only own field, so it is pushed before the base adds its names.
				baseArr.push("level");
				#line 3 "src/evtedor/modules/heroskills/restrictions/LevelSkillRestriction.hx"
				base.__hx_getFields(baseArr);
			}
		}
	}
}
