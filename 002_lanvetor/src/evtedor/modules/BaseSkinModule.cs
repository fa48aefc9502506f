/*
 * Tracks per-player progress toward unlocking base skins, and applies an unlocked skin or its
 * bonus. Skin definitions are read from context.defs under "baseSkins", keyed by skin id, with
 * optional condition, count, locationId and perk fields. Progress and choices are written to
 * context.storage under self.baseSkin and self.primaryLocation. processBaseSkins feeds each locked
 * skin's condition to the ConditionProcessor, whose callback adjusts a counter, and
 * checkBaseSkinAvailable compares the stored counter with the definition's count. Unlocks, skin
 * use and bonus use each produce a location reskin stat; the __hx_ overrides let the Haxe runtime
 * read, write and call members by name hash.
 */
using System;

namespace evtedor.modules {
	public class BaseSkinModule : global::haxe.lang.HxObject {
		
		/// <summary>
		/// Leaves context and conditions unset, so every other method would fail until they are
		/// assigned; the two-argument constructor is the one that wires them.
		/// </summary>
		public BaseSkinModule(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public BaseSkinModule(global::evtedor.Context context, global::evtedor.modules.ConditionProcessor conditions) {
			unchecked {
				global::evtedor.modules.BaseSkinModule.__hx_ctor_evtedor_modules_BaseSkinModule(this, context, conditions);
			}
		}
		
		
		/// <summary>
		/// Shared constructor body that stores the two collaborators every other method reads;
		/// neither value is null-checked here.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_BaseSkinModule(global::evtedor.modules.BaseSkinModule __hx_this, global::evtedor.Context context, global::evtedor.modules.ConditionProcessor conditions) {
			__hx_this.context = context;
			__hx_this.conditions = conditions;
		}
		
		
		/// <summary>
		/// Its defs are read for the skin definitions, its storage is read and written for player
		/// progress, and its modules.player is passed into stats.
		/// </summary>
		public global::evtedor.Context context;
		
		public global::evtedor.modules.ConditionProcessor conditions;
		
		/// <summary>
		/// Walks the skin definitions in orderedKeys order; for each skin not yet available it runs
		/// the skin's condition and saves any change to the progress counter. Example: count 3 and
		/// stored progress 2, with the condition reporting Delta 1, gives a counter of 3. That
		/// value is stored, 3 &lt;= 3 holds, so the id is appended to newAvailableSkins and an
		/// AchivementReceive stat is created.
		/// </summary>
		public virtual void processBaseSkins(double time) {
			global::evtedor.modules.BaseSkinModule module = this;
			#line 46 "src/evtedor/modules/BaseSkinModule.hx"
			// Must run first, so that self.baseSkin exists before any progress path under it is
			// read or written.
			this.checkBaseSkinExist();
			#line 49 "src/evtedor/modules/BaseSkinModule.hx"
			object baseSkins = this.context.defs._get(new global::haxe.root.Array(new object[]{"baseSkins"}));
			int keyIndex = 0;
			global::haxe.root.Array orderedKeys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(baseSkins);
			#line 49 "src/evtedor/modules/BaseSkinModule.hx"
			while (( keyIndex < orderedKeys.length )) {
				string orderedKey = global::haxe.lang.Runtime.toString(orderedKeys.__get(keyIndex));
				#line 49 "src/evtedor/modules/BaseSkinModule.hx"
				keyIndex++;
				#line 51 "src/evtedor/modules/BaseSkinModule.hx"
				// Available skins are skipped entirely. This includes skins whose definition has
				// no count, because checkBaseSkinAvailable treats those as available. The check
				// also seeds a stored counter of 0 for ids that have no counter yet.
				if ( ! (this.checkBaseSkinAvailable(orderedKey))) {
					#line 53 "src/evtedor/modules/BaseSkinModule.hx"
					int oldBaseSkinCount = this.getBaseSkinCompletedConditionCount(orderedKey);
					#line 55 "src/evtedor/modules/BaseSkinModule.hx"
					// Held in a one-element array so that the callback object can change the value
					// and this method can read it back.
					int[] newBaseSkinCount = new int[]{((int) (oldBaseSkinCount) )};
					#line 57 "src/evtedor/modules/BaseSkinModule.hx"
					// A skin with no condition field keeps its old count, so the comparison below
					// fails and nothing is written for it.
					object condition = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(baseSkins, orderedKey), "condition", 2083776923, true);
					#line 58 "src/evtedor/modules/BaseSkinModule.hx"
					if (( condition != null )) {
						#line 59 "src/evtedor/modules/BaseSkinModule.hx"
						module.conditions.processCondition(condition, new global::evtedor.modules.BaseSkinModule_processBaseSkins_31__Fun(newBaseSkinCount));
					}
					
					#line 64 "src/evtedor/modules/BaseSkinModule.hx"
					// Storage is written only when the counter moved. The check sees whatever the
					// callback has written by the time processCondition returns.
					if (( newBaseSkinCount[0] != oldBaseSkinCount )) {
						#line 65 "src/evtedor/modules/BaseSkinModule.hx"
						this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "baseSkin", "skinsProgress", orderedKey}), ((object) (newBaseSkinCount[0]) ));
						#line 77 "src/evtedor/modules/BaseSkinModule.hx"
						// Re-checks against the newly stored value. Because available skins never
						// reach this loop body, passing here means the skin has just crossed from
						// locked to available.
						if (this.checkBaseSkinAvailable(orderedKey)) {
							#line 79 "src/evtedor/modules/BaseSkinModule.hx"
							object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
							object baseSkin = ( ( self != null ) ? global::haxe.lang.Runtime.getField(self, "baseSkin", 10684206, true) : null );
							global::haxe.root.Array newAvailableSkins = ( ( baseSkin != null ) ? ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(baseSkin, "newAvailableSkins", 1708319053, true)) ) : null );
							#line 80 "src/evtedor/modules/BaseSkinModule.hx"
							// Pushes onto whatever copyObjectDynamic returns for the stored list,
							// or for a new empty Array when no list is stored, and then writes
							// that result back to the same path.
							global::haxe.root.Array copy = ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(( ( newAvailableSkins != null ) ? newAvailableSkins : new global::haxe.root.Array() ))) );
							#line 81 "src/evtedor/modules/BaseSkinModule.hx"
							copy.push(orderedKey);
							#line 82 "src/evtedor/modules/BaseSkinModule.hx"
							this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "baseSkin", "newAvailableSkins"}), ((object) (copy) ));
							#line 84 "src/evtedor/modules/BaseSkinModule.hx"
							// No reason text applies to an unlock, so the third argument is null.
							this.createLocationReskinStat("AchivementReceive", orderedKey, default(string));
						}
						
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Builds the stat from storage and the player module. The result is returned, but the
		/// callers in this class discard it.
		/// </summary>
		public virtual object createLocationReskinStat(string reasonType, string reasonSubType, string reason) {
			#line 89 "src/evtedor/modules/BaseSkinModule.hx"
			return global::evtedor.modules.stats._LocationReskinStat.LocationReskinStat_Impl_._new(this.context.storage, this.context.modules.player, reasonType, reasonSubType, reason);
		}
		
		
		/// <summary>
		/// Removes self.baseSkin.newAvailableSkins, the list that processBaseSkins appends unlocked
		/// ids to. It acts only when the list is present, so it does nothing when the list or
		/// baseSkin is absent.
		/// </summary>
		public virtual void cleanNewAvailableSkins() {
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object baseSkin = ( ( self != null ) ? global::haxe.lang.Runtime.getField(self, "baseSkin", 10684206, true) : null );
			#line 95 "src/evtedor/modules/BaseSkinModule.hx"
			if (( ( ( baseSkin != null ) ? ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(baseSkin, "newAvailableSkins", 1708319053, true)) ) : null ) != null )) {
				#line 96 "src/evtedor/modules/BaseSkinModule.hx"
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "baseSkin", "newAvailableSkins"}));
			}
			
		}
		
		
		/// <summary>
		/// Creates self.baseSkin when storage has none and leaves an existing one untouched.
		/// </summary>
		public virtual void checkBaseSkinExist() {
			#line 103 "src/evtedor/modules/BaseSkinModule.hx"
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object baseSkin = ( ( self != null ) ? global::haxe.lang.Runtime.getField(self, "baseSkin", 10684206, true) : null );
			#line 105 "src/evtedor/modules/BaseSkinModule.hx"
			if (object.ReferenceEquals(baseSkin, default(object))) {
				#line 107 "src/evtedor/modules/BaseSkinModule.hx"
				// The new object holds one empty object under the field hash that
				// getBaseSkinCompletedConditionCount reads as skinsProgress.
				baseSkin = new global::haxe.lang.DynamicObject(new int[]{1845727523}, new object[]{new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})}, new int[]{}, new double[]{});
				#line 108 "src/evtedor/modules/BaseSkinModule.hx"
				global::evtedor.core.DataStorage storage = this.context.storage;
				global::haxe.root.Array path = new global::haxe.root.Array(new object[]{"self", "baseSkin"});
				#line 108 "src/evtedor/modules/BaseSkinModule.hx"
				object value = ( ( baseSkin != null ) ? baseSkin : null );
				#line 108 "src/evtedor/modules/BaseSkinModule.hx"
				if (object.ReferenceEquals(value, default(object))) {
					#line 108 "src/evtedor/modules/BaseSkinModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BaseSkinModule.hx:73: characters 42-57)");
				}
				
				#line 108 "src/evtedor/modules/BaseSkinModule.hx"
				storage._set(path, value);
			}
			
		}
		
		
		/// <summary>
		/// Makes a skin the player's primary location. It throws a wrapped HaxeException when the
		/// skin is not available; otherwise it copies the definition's locationId into
		/// self.primaryLocation and records a ReskinUse stat.
		/// </summary>
		public virtual void setActiveBaseSkin(string baseSkinId) {
			#line 112 "src/evtedor/modules/BaseSkinModule.hx"
			if ( ! (this.checkBaseSkinAvailable(baseSkinId))) {
				#line 113 "src/evtedor/modules/BaseSkinModule.hx"
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Попытка применить недоступный скин базы ", baseSkinId));
			}
			
			#line 115 "src/evtedor/modules/BaseSkinModule.hx"
			object baseConf = global::haxe.root.Reflect.field(this.context.defs._get(new global::haxe.root.Array(new object[]{"baseSkins"})), baseSkinId);
			#line 116 "src/evtedor/modules/BaseSkinModule.hx"
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "primaryLocation"}), global::haxe.lang.Runtime.getField(baseConf, "locationId", 375809392, true));
			#line 118 "src/evtedor/modules/BaseSkinModule.hx"
			this.createLocationReskinStat("ReskinUse", baseSkinId, default(string));
		}
		
		
		/// <summary>
		/// Switches the active bonus to the given skin, after the same availability check and throw
		/// as setActiveBaseSkin.
		/// </summary>
		public virtual void setActiveSkinBonus(string baseSkinId) {
			#line 122 "src/evtedor/modules/BaseSkinModule.hx"
			if ( ! (this.checkBaseSkinAvailable(baseSkinId))) {
				#line 123 "src/evtedor/modules/BaseSkinModule.hx"
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Попытка применить бонус от недоступного скина базы ", baseSkinId));
			}
			
			#line 126 "src/evtedor/modules/BaseSkinModule.hx"
			object bonuses = this.context.defs._get(new global::haxe.root.Array(new object[]{"baseSkins"}));
			#line 129 "src/evtedor/modules/BaseSkinModule.hx"
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object baseSkin = ( ( self != null ) ? global::haxe.lang.Runtime.getField(self, "baseSkin", 10684206, true) : null );
			string prevBonus = ( ( baseSkin != null ) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(baseSkin, "activeSkinBonus", 856772668, true)) : null );
			#line 131 "src/evtedor/modules/BaseSkinModule.hx"
			// The previous bonus is deleted before the new skin's perk is checked. A skin without
			// a perk therefore leaves no active bonus at all.
			if (( prevBonus != null )) {
				#line 133 "src/evtedor/modules/BaseSkinModule.hx"
				global::haxe.root.Reflect.field(bonuses, prevBonus);
				#line 134 "src/evtedor/modules/BaseSkinModule.hx"
				this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "baseSkin", "activeSkinBonus"}));
			}
			
			#line 139 "src/evtedor/modules/BaseSkinModule.hx"
			object baseSkinBonus = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(bonuses, baseSkinId), "perk", 1247079662, true);
			#line 140 "src/evtedor/modules/BaseSkinModule.hx"
			// Only a skin whose definition has a perk becomes the active bonus and produces a
			// stat.
			if (( baseSkinBonus != null )) {
				#line 142 "src/evtedor/modules/BaseSkinModule.hx"
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "baseSkin", "activeSkinBonus"}), ((object) (baseSkinId) ));
				#line 144 "src/evtedor/modules/BaseSkinModule.hx"
				// Reads primaryLocation fresh from storage. If none is stored, this throws after
				// activeSkinBonus has already been written, and no stat is created.
				object selfAfter = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				string locationId = ( ( selfAfter != null ) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(selfAfter, "primaryLocation", 1648163863, true)) : null );
				if (( locationId == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BaseSkinModule.hx:107: characters 28-76)");
				}
				
				#line 146 "src/evtedor/modules/BaseSkinModule.hx"
				// The stat's subtype is the perk's effect keys joined by slashes, and the location
				// goes in the reason slot.
				this.createLocationReskinStat("BonusUse", this.getBonusStatString(baseSkinId), locationId);
			}
			
		}
		
		
		/// <summary>
		/// Joins the ordered keys of baseSkins[id].perk.effects with "/" between them. It returns
		/// an empty string when the perk is absent and throws when the skin definition itself is
		/// missing.
		/// </summary>
		public virtual string getBonusStatString(string baseSkinId) {
			#line 149 "src/evtedor/modules/BaseSkinModule.hx"
			object baseConf = this.context.defs._get(new global::haxe.root.Array(new object[]{"baseSkins", baseSkinId}));
			#line 150 "src/evtedor/modules/BaseSkinModule.hx"
			if (object.ReferenceEquals(baseConf, default(object))) {
				#line 151 "src/evtedor/modules/BaseSkinModule.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BaseSkinModule.hx:114: characters 23-69)");
			}
			
			#line 152 "src/evtedor/modules/BaseSkinModule.hx"
			string output = string.Empty;
			#line 154 "src/evtedor/modules/BaseSkinModule.hx"
			object bonuses = global::haxe.lang.Runtime.getField(baseConf, "perk", 1247079662, true);
			#line 156 "src/evtedor/modules/BaseSkinModule.hx"
			if (( bonuses != default(object) )) {
				#line 157 "src/evtedor/modules/BaseSkinModule.hx"
				object perk = global::haxe.lang.Runtime.getField(baseConf, "perk", 1247079662, true);
				#line 158 "src/evtedor/modules/BaseSkinModule.hx"
				if (object.ReferenceEquals(perk, default(object))) {
					#line 159 "src/evtedor/modules/BaseSkinModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/BaseSkinModule.hx:117: characters 27-46)");
				}
				
				#line 160 "src/evtedor/modules/BaseSkinModule.hx"
				int i = 0;
				#line 162 "src/evtedor/modules/BaseSkinModule.hx"
				int keyIndex = 0;
				#line 162 "src/evtedor/modules/BaseSkinModule.hx"
				global::haxe.root.Array effectKeys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(perk, "effects", 776725698, true));
				#line 162 "src/evtedor/modules/BaseSkinModule.hx"
				while (( keyIndex < effectKeys.length )) {
					#line 164 "src/evtedor/modules/BaseSkinModule.hx"
					output = global::haxe.lang.Runtime.concat(output, global::haxe.lang.Runtime.toString(effectKeys.__get(keyIndex++)));
					#line 166 "src/evtedor/modules/BaseSkinModule.hx"
					// i counts the keys appended so far, so a slash follows every key except the
					// last. Example: for keys a, b, c, i becomes 1 and 2 (both <= 2, so a slash is
					// added) and then 3 (no slash), giving "a/b/c".
					i = ( i + 1 );
					#line 168 "src/evtedor/modules/BaseSkinModule.hx"
					if (( i <= ( global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(perk, "effects", 776725698, true)).length - 1 ) )) {
						#line 169 "src/evtedor/modules/BaseSkinModule.hx"
						output = global::haxe.lang.Runtime.concat(output, "/");
					}
					
				}
				
			}
			
			#line 172 "src/evtedor/modules/BaseSkinModule.hx"
			return output;
		}
		
		
		/// <summary>
		/// Reads self.baseSkin.skinsProgress[id] as an int. A missing value yields the sentinel -1,
		/// which is replaced by 0 both in storage and in the result, so this read can write and
		/// never returns -1. A stored -1 is reset in the same way.
		/// </summary>
		public virtual int getBaseSkinCompletedConditionCount(string baseSkinId) {
			#line 175 "src/evtedor/modules/BaseSkinModule.hx"
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object baseSkin = ( ( self != null ) ? global::haxe.lang.Runtime.getField(self, "baseSkin", 10684206, true) : null );
			object skinsProgress = ( ( baseSkin != null ) ? global::haxe.lang.Runtime.getField(baseSkin, "skinsProgress", 1845727523, true) : null );
			object count = ( ( skinsProgress != null ) ? global::haxe.root.Reflect.field(skinsProgress, baseSkinId) : null );
			#line 176 "src/evtedor/modules/BaseSkinModule.hx"
			int completedCount = ( ( count != default(object) ) ? ((int) (global::haxe.lang.Runtime.toInt(count)) ) : ( - (1) ) );
			#line 178 "src/evtedor/modules/BaseSkinModule.hx"
			if (( completedCount == -1 )) {
				#line 179 "src/evtedor/modules/BaseSkinModule.hx"
				this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "baseSkin", "skinsProgress", baseSkinId}), ((object) (0) ));
				#line 180 "src/evtedor/modules/BaseSkinModule.hx"
				completedCount = 0;
			}
			
			#line 182 "src/evtedor/modules/BaseSkinModule.hx"
			return completedCount;
		}
		
		
		/// <summary>
		/// A skin is available when its definition has no count, or when the stored progress
		/// reaches the count. Example: count 5 with progress 4 gives false; progress 5 or 6 gives
		/// true. For an unseen id the call also seeds a progress entry of 0.
		/// </summary>
		public virtual bool checkBaseSkinAvailable(string baseSkinId) {
			#line 185 "src/evtedor/modules/BaseSkinModule.hx"
			int completedCount = this.getBaseSkinCompletedConditionCount(baseSkinId);
			#line 187 "src/evtedor/modules/BaseSkinModule.hx"
			bool isAvailable = true;
			#line 188 "src/evtedor/modules/BaseSkinModule.hx"
			object count = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(this.context.defs._get(new global::haxe.root.Array(new object[]{"baseSkins"})), baseSkinId), "count", 1248019663, true);
			#line 189 "src/evtedor/modules/BaseSkinModule.hx"
			if (( count != default(object) )) {
				#line 193 "src/evtedor/modules/BaseSkinModule.hx"
				isAvailable = ( global::haxe.lang.Runtime.toInt(count) <= completedCount );
			}
			
			#line 195 "src/evtedor/modules/BaseSkinModule.hx"
			return isAvailable;
		}
		
		
		/// <summary>
		/// Handles dynamic writes by field hash for conditions and context only, using C# casts
		/// that throw InvalidCastException on a value of another type. Any other hash goes to the
		/// base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			#line default
			switch (hash) {
				case 825785976:
				{
					this.conditions = ((global::evtedor.modules.ConditionProcessor) (value) );
					return value;
				}
				
				
				case 427267567:
				{
					this.context = ((global::evtedor.Context) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Handles dynamic reads: the two fields return their current values, and each method hash
		/// returns a new Closure bound to this instance. Unknown hashes fall through to the base
		/// class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				#line default
				switch (hash) {
					case 825785976:
					{
						return this.conditions;
					}
					
					
					case 427267567:
					{
						return this.context;
					}
					
					
					case 1173529299:
					{
						return new global::haxe.lang.Closure(this, "checkBaseSkinAvailable", 1173529299);
					}
					
					
					case 1351067291:
					{
						return new global::haxe.lang.Closure(this, "getBaseSkinCompletedConditionCount", 1351067291);
					}
					
					
					case 1149321038:
					{
						return new global::haxe.lang.Closure(this, "getBonusStatString", 1149321038);
					}
					
					
					case 1116086970:
					{
						return new global::haxe.lang.Closure(this, "setActiveSkinBonus", 1116086970);
					}
					
					
					case 786219606:
					{
						return new global::haxe.lang.Closure(this, "setActiveBaseSkin", 786219606);
					}
					
					
					case 1746517697:
					{
						return new global::haxe.lang.Closure(this, "checkBaseSkinExist", 1746517697);
					}
					
					
					case 478733700:
					{
						return new global::haxe.lang.Closure(this, "cleanNewAvailableSkins", 478733700);
					}
					
					
					case 875010133:
					{
						return new global::haxe.lang.Closure(this, "createLocationReskinStat", 875010133);
					}
					
					
					case 1165048086:
					{
						return new global::haxe.lang.Closure(this, "processBaseSkins", 1165048086);
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
			#line default
		}
		
		
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				#line default
				switch (hash) {
					case 1173529299:
					{
						return this.checkBaseSkinAvailable(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 1351067291:
					{
						return this.getBaseSkinCompletedConditionCount(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 1149321038:
					{
						return this.getBonusStatString(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					
					case 1116086970:
					{
						this.setActiveSkinBonus(global::haxe.lang.Runtime.toString(dynargs[0]));
						break;
					}
					
					
					case 786219606:
					{
						this.setActiveBaseSkin(global::haxe.lang.Runtime.toString(dynargs[0]));
						break;
					}
					
					
					case 1746517697:
					{
						this.checkBaseSkinExist();
						break;
					}
					
					
					case 478733700:
					{
						this.cleanNewAvailableSkins();
						break;
					}
					
					
					case 875010133:
					{
						return this.createLocationReskinStat(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]));
					}
					
					
					case 1165048086:
					{
						this.processBaseSkins(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
					
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				
			}
			#line default
			return default(object);
		}
		
		
		/// <summary>
		/// Lists this class's two field names for reflection, then appends the fields of the base
		/// class.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			#line 15 "src/evtedor/modules/BaseSkinModule.hx"
			unchecked {
				#line default
				#line default
				baseArr.push("conditions");
				baseArr.push("context");
				base.__hx_getFields(baseArr);
			}
		}
		
	}
}


#line 55 "src/evtedor/modules/BaseSkinModule.hx"
namespace evtedor.modules {
	/// <summary>
	/// This is the callback that processBaseSkins passes to processCondition. It shares the
	/// caller's one-element counter array and updates that array from each ConditionResult it
	/// receives.
	/// </summary>
	public class BaseSkinModule_processBaseSkins_31__Fun : global::haxe.lang.Function {
		
		public BaseSkinModule_processBaseSkins_31__Fun(int[] newBaseSkinCount) : base(1, 0) {
			#line 56 "src/evtedor/modules/BaseSkinModule.hx"
			this.newBaseSkinCount = newBaseSkinCount;
		}
		
		
		public int[] newBaseSkinCount;
		
		/// <summary>
		/// Takes the result from the object slot, or from the numeric slot when the object slot
		/// holds Runtime.undefined. Index 1 (Absolute) replaces the counter, index 2 (Delta) adds
		/// to it, and index 0 leaves it unchanged. Example: a counter of 2 followed by Delta 3
		/// gives 5; a later Absolute 1 then gives 1. The method returns true in every case.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.modules.ConditionResult res = ( (__fn_dyn1 == ((object) (global::haxe.lang.Runtime.undefined) )) ? ((global::evtedor.modules.ConditionResult) (((object) (__fn_float1)) )) : ((global::evtedor.modules.ConditionResult) (__fn_dyn1)) );
			#line 59 "src/evtedor/modules/BaseSkinModule.hx"
			switch (res._hx_index) {
				case 0:
				{
					break;
				}
				
				
				case 1:
				{
					#line 60 "src/evtedor/modules/BaseSkinModule.hx"
					this.newBaseSkinCount[0] = ((global::evtedor.modules.ConditionResult_Absolute) (((object) (res) )) ).v;
					break;
				}
				
				
				case 2:
				{
					#line 61 "src/evtedor/modules/BaseSkinModule.hx"
					this.newBaseSkinCount[0] = ( this.newBaseSkinCount[0] + ((global::evtedor.modules.ConditionResult_Delta) (((object) (res) )) ).v );
					break;
				}
				
				
			}
			
			#line 55 "src/evtedor/modules/BaseSkinModule.hx"
			return ((bool) (true) );
		}
		
	}
}


#line 65 "src/evtedor/modules/BaseSkinModule.hx"
