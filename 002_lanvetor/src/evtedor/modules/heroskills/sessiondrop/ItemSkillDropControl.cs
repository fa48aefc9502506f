/*
 * Tracks which entries of a hero's available skill list have been dropped. Each entry can be
 * marked once; when the set is complete, the record is cleared and every entry counts as available
 * again. The record lives in DataStorage at self.heroes.<forHero>.droppedSlotSkills.
 * getDroppedSkills reads it, isSkillDropped looks for an entry with the same skillId and level,
 * availableWithoutDropped filters the available list through that test, and markSkillAsDropped
 * appends an entry or deletes the whole record. Nothing is cached in this object, so every call
 * works from the stored list as it is at that moment. The remaining overrides expose the fields
 * and methods to the haxe.lang runtime by name.
 */
namespace evtedor.modules.heroskills.sessiondrop {
	public class ItemSkillDropControl : haxe.lang.HxObject {
		static ItemSkillDropControl() {
		}
		/// <summary>
		/// Runtime-only constructor: storage, available and forHero stay null, null and 0 until
		/// they are set by name.
		/// </summary>
		public ItemSkillDropControl(haxe.lang.EmptyObject empty) {
			unchecked {
			}
		}
		/// <summary>
		/// available is the full list of skill entries, each read for skillId and level, and
		/// forHero selects the hero entry in storage by its string form.
		/// </summary>
		public ItemSkillDropControl(evtedor.core.DataStorage storage, haxe.root.Array<object> available, int forHero) {
			unchecked {
				evtedor.modules.heroskills.sessiondrop.ItemSkillDropControl.__hx_ctor_evtedor_modules_heroskills_sessiondrop_ItemSkillDropControl(this, storage, available, forHero);
			}
		}
		protected static void __hx_ctor_evtedor_modules_heroskills_sessiondrop_ItemSkillDropControl(evtedor.modules.heroskills.sessiondrop.ItemSkillDropControl __hx_this, evtedor.core.DataStorage storage, haxe.root.Array<object> available, int forHero) {
			__hx_this.storage = storage;
			__hx_this.available = available;
			__hx_this.forHero = forHero;
		}
		public evtedor.core.DataStorage storage;
		/// <summary>
		/// The drop logic never modifies this list; its length decides when the record is cleared.
		/// </summary>
		public haxe.root.Array<object> available;
		public int forHero;
		public virtual void markSkillAsDropped(object skill) {
			unchecked {
				#line 8 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				// The stored list is passed through CopyObject.copyObjectDynamic, and the push
				// below goes to that result, so storage changes only through the _set or _delete
				// further down.
				global::haxe.root.Array<object> droppedSkills = ((global::haxe.root.Array<object>) (evtedor.core.CopyObject.copyObjectDynamic(this.getDroppedSkills())) );
				#line 10 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				// The duplicate test reads storage rather than droppedSkills, so it matches on
				// skillId and level against what is already saved.
				bool _hx_tmp = this.isSkillDropped(((object) (skill) ));
				#line 10 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				if (_hx_tmp) {
					#line 11 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
					// Marking the same skillId and level twice throws, and the message ends with
					// the skillId.
					throw haxe.lang.HaxeException.wrap(haxe.lang.Runtime.concat("Этот скилл уже помечен как выброшенный: ", haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(skill, "skillId", 857480140, true))));
				}
				#line 13 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				droppedSkills.push(((object) (skill) ));
				#line 14 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				// This runs before anything is written, so it sees the count without the new entry
				// and effectively asks whether this push completes the set. Example with 3
				// available: the first call sees 0 stored and saves [a]; the second sees 1 and
				// saves [a, b]; the third sees 2, which equals 3 − 1, so the record is deleted and
				// nothing counts as dropped.
				bool _hx_tmp1 = this.allSkillsDropped();
				#line 14 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				if (_hx_tmp1) {
					#line 15 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
					// Deleting the record rather than saving a full list starts the cycle over,
					// and getDroppedSkills then returns an empty array.
					this.storage._delete(new haxe.root.Array<object>(new object[]{"self", "heroes", haxe.root.Std.@string(((object) (this.forHero) )), "droppedSlotSkills"}));
				}
				else {
					#line 17 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
					// Overwrites the record with the whole grown list, at the path
					// getDroppedSkills reads.
					this.storage._set(new haxe.root.Array<object>(new object[]{"self", "heroes", haxe.root.Std.@string(((object) (this.forHero) )), "droppedSlotSkills"}), droppedSkills);
				}
			}
		}
		public virtual bool allSkillsDropped() {
			unchecked {
				#line 20 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				// True when the stored list is one short of available. With no available entries
				// the target is −1, which no length equals, so the result stays false. With one
				// available entry the target is 0, so the first mark clears the record at once.
				return this.getDroppedSkills().length == ( this.available.length - 1 );
			}
		}
		public virtual bool isSkillDropped(object skill) {
			unchecked {
				#line 23 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				global::haxe.root.Array<object> droppedSkills = this.getDroppedSkills();
				#line 24 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				{
					#line 24 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
					int _g = 0;
					#line 24 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
					while (( _g < droppedSkills.length )) {
						#line 24 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						object droppedSkill = ((object) (droppedSkills[_g]) );
						#line 24 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						 ++ _g;
						#line 25 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						// Both tests must hold: the same skillId string and the same level after
						// truncation to int. The same skill at level 2 and at level 3 is therefore
						// tracked as two separate entries.
						if (( ( haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(droppedSkill, "skillId", 857480140, true)) == haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(skill, "skillId", 857480140, true)) ) && ( ((int) (haxe.lang.Runtime.getField_f(droppedSkill, "level", 1919096196, true)) ) == ((int) (haxe.lang.Runtime.getField_f(skill, "level", 1919096196, true)) ) )) )
						{
							#line 25 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
							return true;
						}
					}
				}
				#line 27 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				// An empty or missing record means nothing has been dropped.
				return false;
			}
		}
		public virtual global::haxe.root.Array<object> availableWithoutDropped() {
			unchecked {
				#line 30 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				global::haxe.root.Array<object> droppedSkills = this.getDroppedSkills();
				#line 31 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				global::haxe.root.Array<object> filtered = new haxe.root.Array<object>(new object[]{});
				#line 33 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				{
					#line 33 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
					int _g = 0;
					#line 33 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
					global::haxe.root.Array<object> _g1 = this.available;
					#line 33 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
					while (( _g < _g1.length )) {
						#line 33 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						object skill = _g1[_g];
						#line 33 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						 ++ _g;
						#line 34 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						// Each entry triggers its own storage read through isSkillDropped, and the
						// result keeps the order of available.
						bool _hx_tmp = this.isSkillDropped(skill);
						#line 34 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						if ((!( _hx_tmp ))) {
							#line 36 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
							filtered.push(skill);
						}
					}
				}
				#line 39 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				// A new array holding the same entry objects as available, minus those already
				// recorded.
				return filtered;
			}
		}
		public virtual global::haxe.root.Array<object> getDroppedSkills() {
			unchecked {
				#line 42 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				// Null-safe walk: a missing self, heroes, hero entry or droppedSlotSkills field
				// all lead to the empty-array branch.
				object _this = haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				#line 42 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				object _this1 = ( (_this != null) ? haxe.lang.Runtime.getField(_this, "heroes", 138740456, true) : null );
				#line 42 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				object _this2 = ( (_this1 != null) ? haxe.root.Reflect.field(_this1, haxe.root.Std.@string(((object) (this.forHero) )) ) : null );
				#line 42 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				// The cast expects a haxe Array; any other non-null value stored there throws
				// InvalidCastException.
				global::haxe.root.Array<object> _this3 = ( (_this2 != null) ? ((global::haxe.root.Array<object>) (haxe.lang.Runtime.getField(_this2, "droppedSlotSkills", 1997362816, true))) : default(global::haxe.root.Array<object>) );
				#line 42 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				if (( _this3 != null )) {
					#line 42 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
					// The array object read from storage.data, so code that changes it changes the
					// stored record.
					return _this3;
				}
				else {
					#line 43 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
					// A fresh empty array on each call that is not saved anywhere, so pushing to
					// it leaves storage unchanged.
					return new haxe.root.Array<object>(new object[]{});
				}
			}
		}
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				// Only forHero is numeric; the double is truncated toward zero, so 7.6 stores 7.
				switch (hash) {
					case 1186784163:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						this.forHero = ((int) (value) );
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return value;
					}
					
					default:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return base.__hx_setField_f(field, hash, value, handleProperties);
					}
					
				}
				#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
			}
		}
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				// available and storage are plain casts, so a wrong type throws
				// InvalidCastException, and forHero goes through Runtime.toInt.
				switch (hash) {
					case 2005096905:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						this.available = ((global::haxe.root.Array<object>) (value) );
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return value;
					}
					
					case 1151917883:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						this.storage = ((evtedor.core.DataStorage) (value) );
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return value;
					}
					
					case 1186784163:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						this.forHero = ((int) (haxe.lang.Runtime.toInt(value)) );
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return value;
					}
					
					default:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
			}
		}
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				// Returns the three fields, or a Closure bound to this instance for each of the
				// five drop methods.
				switch (hash) {
					case 2005096905:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return this.available;
					}
					
					case 1151917883:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return this.storage;
					}
					
					case 1186784163:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return this.forHero;
					}
					
					case 464882540:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return new haxe.lang.Closure(this, "getDroppedSkills", 464882540);
					}
					
					case 1552322113:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return new haxe.lang.Closure(this, "availableWithoutDropped", 1552322113);
					}
					
					case 779934073:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return new haxe.lang.Closure(this, "isSkillDropped", 779934073);
					}
					
					case 189928573:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return new haxe.lang.Closure(this, "allSkillsDropped", 189928573);
					}
					
					case 992401994:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return new haxe.lang.Closure(this, "markSkillAsDropped", 992401994);
					}
					
					default:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
			}
		}
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				switch (hash) {
					// forHero is widened to double, which is exact for any int.
					case 1186784163:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return ((double) (this.forHero) );
					}
					
					default:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
					}
					
				}
				#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
			}
		}
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				// Methods that take an argument read only dynargs[0], and the bool and array
				// results are returned boxed or as they are.
				switch (hash) {
					case 464882540:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return this.getDroppedSkills();
					}
					
					case 1552322113:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return this.availableWithoutDropped();
					}
					
					case 779934073:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return this.isSkillDropped(((object) (dynargs[0]) ));
					}
					
					case 189928573:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return this.allSkillsDropped();
					}
					
					case 992401994:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						// markSkillAsDropped has no result, so this case breaks out and the call
						// returns null below.
						this.markSkillAsDropped(((object) (dynargs[0]) ));
						break;
					}
					
					default:
					{
						#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				return null;
			}
		}
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				// Adds forHero, available and storage, then lets the base add its names.
				baseArr.push("forHero");
				#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				baseArr.push("available");
				#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				baseArr.push("storage");
				#line 7 "src/evtedor/modules/heroskills/sessiondrop/ItemSkillDropControl.hx"
				base.__hx_getFields(baseArr);
			}
		}
	}
}
