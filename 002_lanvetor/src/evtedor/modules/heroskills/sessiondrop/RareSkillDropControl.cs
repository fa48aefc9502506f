/*
 * Tracks which rare skills a hero has already dropped, recording plain skillId strings rather than
 * whole entries. The record is kept at self.heroes.<forHero>.droppedRareSkills in DataStorage.
 * getDroppedSkills reads it, isSkillDropped searches it with indexOf, availableWithoutDropped
 * removes recorded ids from the available entries, and markSkillAsDropped appends an id or deletes
 * the record once every id but the one being added is already saved. Level plays no part, so one
 * id covers every level. Each call reads storage afresh, and the remaining overrides expose fields
 * and methods to the haxe.lang runtime by name.
 */
namespace evtedor.modules.heroskills.sessiondrop {
	public class RareSkillDropControl : haxe.lang.HxObject {
		static RareSkillDropControl() {
		}
		/// <summary>
		/// Runtime-only constructor: every field keeps its default until it is assigned by name.
		/// </summary>
		public RareSkillDropControl(haxe.lang.EmptyObject empty) {
			unchecked {
			}
		}
		/// <summary>
		/// available holds entry objects that are read for skillId, while the stored record holds
		/// only the id strings.
		/// </summary>
		public RareSkillDropControl(evtedor.core.DataStorage storage, haxe.root.Array<object> available, int forHero) {
			unchecked {
				evtedor.modules.heroskills.sessiondrop.RareSkillDropControl.__hx_ctor_evtedor_modules_heroskills_sessiondrop_RareSkillDropControl(this, storage, available, forHero);
			}
		}
		protected static void __hx_ctor_evtedor_modules_heroskills_sessiondrop_RareSkillDropControl(evtedor.modules.heroskills.sessiondrop.RareSkillDropControl __hx_this, evtedor.core.DataStorage storage, haxe.root.Array<object> available, int forHero) {
			__hx_this.storage = storage;
			__hx_this.available = available;
			__hx_this.forHero = forHero;
		}
		public evtedor.core.DataStorage storage;
		/// <summary>
		/// Its length is the only thing that decides when the record is cleared; the drop logic
		/// never changes it.
		/// </summary>
		public haxe.root.Array<object> available;
		public int forHero;
		public virtual void markSkillAsDropped(string skillId) {
			unchecked {
				#line 8 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				// The push below goes to the value returned by copyObjectDynamic, and storage
				// changes only through the _set or _delete that follows.
				global::haxe.root.Array<object> droppedSkills = ((global::haxe.root.Array<object>) (evtedor.core.CopyObject.copyObjectDynamic(this.getDroppedSkills())) );
				#line 10 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				// Checks the saved record, so an id that is already stored makes the call throw
				// with that id in the message.
				bool _hx_tmp = this.isSkillDropped(skillId);
				#line 10 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				if (_hx_tmp) {
					#line 11 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
					throw haxe.lang.HaxeException.wrap(haxe.lang.Runtime.concat("Этот скилл уже помечен как выброшенный: ", skillId));
				}
				#line 13 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				// Only the id string is appended, not the entry object.
				droppedSkills.push(skillId);
				#line 14 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				// Runs before the write, so it counts the saved ids without this one. Example with
				// 4 available: after three calls the record holds 3 ids; on the fourth call 3
				// equals 4 − 1, so the record is deleted and every id is available again.
				bool _hx_tmp1 = this.allSkillsDropped();
				#line 14 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				if (_hx_tmp1) {
					#line 15 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
					// Removing the record resets the cycle, and getDroppedSkills returns an empty
					// array afterwards.
					this.storage._delete(new haxe.root.Array<object>(new object[]{"self", "heroes", haxe.root.Std.@string(((object) (this.forHero) )), "droppedRareSkills"}));
				}
				else {
					#line 17 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
					// Replaces the saved record with the grown list of ids.
					this.storage._set(new haxe.root.Array<object>(new object[]{"self", "heroes", haxe.root.Std.@string(((object) (this.forHero) )), "droppedRareSkills"}), droppedSkills);
				}
			}
		}
		public virtual bool allSkillsDropped() {
			unchecked {
				#line 20 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				// Compares the saved count with available.length − 1. With an empty available list
				// this never holds; with a single entry it holds at once, so that id is never
				// saved.
				return this.getDroppedSkills().length == ( this.available.length - 1 );
			}
		}
		public virtual bool isSkillDropped(string skillId) {
			unchecked {
				#line 23 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				global::haxe.root.Array<object> droppedSkills = this.getDroppedSkills();
				#line 24 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				// indexOf returns −1 when the id is not found, so any other position means the id
				// is already recorded.
				bool _hx_tmp = !( ( droppedSkills.indexOf(((object) (skillId) ), null) == -1 ) );
				#line 24 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				return _hx_tmp;
			}
		}
		public virtual global::haxe.root.Array<object> availableWithoutDropped() {
			unchecked {
				#line 27 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				global::haxe.root.Array<object> droppedSkills = this.getDroppedSkills();
				#line 28 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				global::haxe.root.Array<object> filtered = new haxe.root.Array<object>(new object[]{});
				#line 30 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				{
					#line 30 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
					int _g = 0;
					#line 30 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
					global::haxe.root.Array<object> _g1 = this.available;
					#line 30 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
					while (( _g < _g1.length )) {
						#line 30 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						object skill = _g1[_g];
						#line 30 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						 ++ _g;
						#line 31 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						// The entry's skillId is turned into a string before the lookup, so only
						// the id of each available entry is compared and its level is ignored.
						bool _hx_tmp = this.isSkillDropped(haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(skill, "skillId", 857480140, true)));
						#line 31 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						if ((!( _hx_tmp ))) {
							#line 33 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
							filtered.push(skill);
						}
					}
				}
				#line 36 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				// A new array that keeps the order of available and holds the same entry objects.
				return filtered;
			}
		}
		public virtual global::haxe.root.Array<object> getDroppedSkills() {
			unchecked {
				#line 39 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				// Null-safe walk: if self, heroes, the hero entry or droppedRareSkills is missing,
				// the call falls through to an empty array.
				object _this = haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				#line 39 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				object _this1 = ( (_this != null) ? haxe.lang.Runtime.getField(_this, "heroes", 138740456, true) : null );
				#line 39 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				object _this2 = ( (_this1 != null) ? haxe.root.Reflect.field(_this1, haxe.root.Std.@string(((object) (this.forHero) )) ) : null );
				#line 39 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				// The cast expects a haxe Array; another non-null type stored there throws
				// InvalidCastException.
				global::haxe.root.Array<object> _this3 = ( (_this2 != null) ? ((global::haxe.root.Array<object>) (haxe.lang.Runtime.getField(_this2, "droppedRareSkills", 1647885476, true))) : default(global::haxe.root.Array<object>) );
				#line 39 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				if (( _this3 != null )) {
					#line 39 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
					// The array object read from storage.data, so code that changes it changes the
					// stored record.
					return _this3;
				}
				else {
					#line 40 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
					// A fresh, unsaved empty array on each call, so pushing to it leaves storage
					// untouched.
					return new haxe.root.Array<object>(new object[]{});
				}
			}
		}
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				switch (hash) {
					case 1186784163:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						// The double is truncated toward zero when it is stored, so 3.9 selects
						// hero 3.
						this.forHero = ((int) (value) );
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return value;
					}
					
					default:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return base.__hx_setField_f(field, hash, value, handleProperties);
					}
					
				}
				#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
			}
		}
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				// available and storage are plain casts, and forHero goes through Runtime.toInt.
				switch (hash) {
					case 2005096905:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						this.available = ((global::haxe.root.Array<object>) (value) );
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return value;
					}
					
					case 1151917883:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						this.storage = ((evtedor.core.DataStorage) (value) );
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return value;
					}
					
					case 1186784163:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						this.forHero = ((int) (haxe.lang.Runtime.toInt(value)) );
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return value;
					}
					
					default:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
			}
		}
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				// Returns the fields, or a Closure bound to this instance for any of the five drop
				// methods.
				switch (hash) {
					case 2005096905:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return this.available;
					}
					
					case 1151917883:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return this.storage;
					}
					
					case 1186784163:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return this.forHero;
					}
					
					case 464882540:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return new haxe.lang.Closure(this, "getDroppedSkills", 464882540);
					}
					
					case 1552322113:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return new haxe.lang.Closure(this, "availableWithoutDropped", 1552322113);
					}
					
					case 779934073:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return new haxe.lang.Closure(this, "isSkillDropped", 779934073);
					}
					
					case 189928573:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return new haxe.lang.Closure(this, "allSkillsDropped", 189928573);
					}
					
					case 992401994:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return new haxe.lang.Closure(this, "markSkillAsDropped", 992401994);
					}
					
					default:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
			}
		}
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				switch (hash) {
					case 1186784163:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						// The only numeric field, widened exactly to double.
						return ((double) (this.forHero) );
					}
					
					default:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
					}
					
				}
				#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
			}
		}
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				switch (hash) {
					case 464882540:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return this.getDroppedSkills();
					}
					
					case 1552322113:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return this.availableWithoutDropped();
					}
					
					case 779934073:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						// The argument is turned into a string with Runtime.toString before the
						// search, so a numeric id 8 is looked up as "8".
						return this.isSkillDropped(haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					case 189928573:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return this.allSkillsDropped();
					}
					
					case 992401994:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						// markSkillAsDropped has no result, so this case breaks out and the call
						// returns null below.
						this.markSkillAsDropped(haxe.lang.Runtime.toString(dynargs[0]));
						break;
					}
					
					default:
					{
						#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				return null;
			}
		}
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				// Pushes forHero, available and storage, then the base adds its own names.
				baseArr.push("forHero");
				#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				baseArr.push("available");
				#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				baseArr.push("storage");
				#line 6 "src/evtedor/modules/heroskills/sessiondrop/RareSkillDropControl.hx"
				base.__hx_getFields(baseArr);
			}
		}
	}
}
