/*
 * Keeps each hero's ability slots, the player's stock of ability cards and the set bonuses and
 * effects that follow from them. It works on player data in context.storage.data: slot records
 * under self.heroes[heroId].abilitySlots, keyed by stringified index, each with a state
 * ("Blocked", "Empty" or "Filled"), a type and, when filled, an ability {id, level}; and card
 * counts under self.heroAbilityCards[id][level]. Rules come from context.defs. Putting an ability
 * into a slot uses up one matching card, and taking it out gives the card back. Set bonuses are
 * worked out from the filled slots, and effects combine per-level card effects with bonus rank
 * effects. Changes that other parts must see are pushed onto context.modules.transaction.changes.
 */
using System;
using System.Collections.Generic;
using haxe.root;


namespace evtedor.modules.heroes {
	public class HeroAbilitiesModule : haxe.lang.HxObject {
		/// <summary>
		/// Leaves context unset. Every other method reads this.context, so context must be
		/// assigned, for example through __hx_setField, before any of them is called.
		/// </summary>
		public HeroAbilitiesModule(haxe.lang.EmptyObject empty) {
		}
		
		/// <summary>
		/// Normal constructor; it hands the work to the static helper below.
		/// </summary>
		public HeroAbilitiesModule(Context context) {
			evtedor.modules.heroes.HeroAbilitiesModule.__hx_ctor_evtedor_modules_heroes_HeroAbilitiesModule(this, context);
		}
		
		
		/// <summary>
		/// Stores the shared Context without checking it. A null context only fails later, at the
		/// first method that reads storage or defs.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_heroes_HeroAbilitiesModule(evtedor.modules.heroes.HeroAbilitiesModule __hx_this, Context context) {
			__hx_this.context = context;
		}
		
		
		/// <summary>
		/// Only the hash that __hx_getField also maps to context is handled here. Every other field
		/// name goes to the base class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			int _hx_tmp = hash;
			
			if (( _hx_tmp == 427267567 )) {
				this.context = ((Context) (value) );
				return value;
			}
			
			return base.__hx_setField(@field, hash, value, handleProperties);
		}
		
		
		/// <summary>
		/// Lets callers look up members by name hash. Method hashes return a Closure bound to this
		/// instance, so the method can be called later. The context hash returns the field's
		/// current value, and unknown hashes fall through to the base class.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1605120469:
				{
					return new haxe.lang.Closure(this, @"getAbilityEffectsForHero", 1605120469);
				}
				
				
				case 1038165000:
				{
					return new haxe.lang.Closure(this, @"getHeroAbilityEffects", 1038165000);
				}
				
				
				case 1303974646:
				{
					return new haxe.lang.Closure(this, @"sacrificeCardsToLevelUpAbilities", 1303974646);
				}
				
				
				case 1401289170:
				{
					return new haxe.lang.Closure(this, @"sellHeroAbilityCardItems", 1401289170);
				}
				
				
				case 928206724:
				{
					return new haxe.lang.Closure(this, @"removeHeroAbilityCardItems", 928206724);
				}
				
				
				case 1330249771:
				{
					return new haxe.lang.Closure(this, @"addAbilitiesCardsForTutorial", 1330249771);
				}
				
				
				case 1300728622:
				{
					return new haxe.lang.Closure(this, @"getAbilityCardNameForStat", 1300728622);
				}
				
				
				case 1133814241:
				{
					return new haxe.lang.Closure(this, @"addHeroAbilityCardItems", 1133814241);
				}
				
				
				case 1048655812:
				{
					return new haxe.lang.Closure(this, @"setHeroAbilitiesInSlots", 1048655812);
				}
				
				
				case 2116770926:
				{
					return new haxe.lang.Closure(this, @"removeAbilityFromSlot", 2116770926);
				}
				
				
				case 1117374726:
				{
					return new haxe.lang.Closure(this, @"setAbilityIntoSlot", 1117374726);
				}
				
				
				case 1284709919:
				{
					return new haxe.lang.Closure(this, @"getAbilitySetBonuses", 1284709919);
				}
				
				
				case 784825864:
				{
					return new haxe.lang.Closure(this, @"getAbilitiesForBonus", 784825864);
				}
				
				
				case 193973546:
				{
					return new haxe.lang.Closure(this, @"getBonusForAbility", 193973546);
				}
				
				
				case 834017733:
				{
					return new haxe.lang.Closure(this, @"getHeroAbilitySetBonuses", 834017733);
				}
				
				
				case 1001487854:
				{
					return new haxe.lang.Closure(this, @"updateHeroAbilitySlots", 1001487854);
				}
				
				
				case 158309396:
				{
					return new haxe.lang.Closure(this, @"getHeroOpenSlotsCount", 158309396);
				}
				
				
				case 52149114:
				{
					return new haxe.lang.Closure(this, @"getOpenSlotsCount", 52149114);
				}
				
				
				case 199147675:
				{
					return new haxe.lang.Closure(this, @"checkHeroesAbilitySlots", 199147675);
				}
				
				
				case 427267567:
				{
					return this.context;
				}
				
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Calls a method by hash with untyped arguments. Each argument is converted with
		/// Runtime.toInt or Runtime.toString, or cast, in the order the method expects, so dynargs
		/// must hold at least as many entries as that method's parameter list.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			switch (hash) {
				case 1605120469:
				{
					return this.getAbilityEffectsForHero(dynargs[0]);
				}
				
				
				case 1038165000:
				{
					return this.getHeroAbilityEffects(global::haxe.lang.Runtime.toInt(dynargs[0]));
				}
				
				
				case 784825864:
				{
					return this.getAbilitiesForBonus(dynargs[0], global::haxe.lang.Runtime.toInt(dynargs[1]));
				}
				
				
				case 193973546:
				{
					return this.getBonusForAbility(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1300728622:
				{
					return this.getAbilityCardNameForStat(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
				}
				
				
				case 1284709919:
				{
					return this.getAbilitySetBonuses(dynargs[0]);
				}
				
				
				case 834017733:
				{
					return this.getHeroAbilitySetBonuses(global::haxe.lang.Runtime.toInt(dynargs[0]));
				}
				
				
				case 158309396:
				{
					return this.getHeroOpenSlotsCount(global::haxe.lang.Runtime.toInt(dynargs[0]));
				}
				
				
				case 52149114:
				{
					return this.getOpenSlotsCount(global::haxe.lang.Runtime.toInt(dynargs[0]));
				}
				
				
				case 2116770926:
				{
					this.removeAbilityFromSlot(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), ((global::evtedor.ResourceChangeReason) (dynargs[2]) ));
					break;
				}
				
				
				case 1303974646:
				{
					this.sacrificeCardsToLevelUpAbilities(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
					break;
				}
				
				
				case 1401289170:
				{
					this.sellHeroAbilityCardItems(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]));
					break;
				}
				
				
				case 199147675:
				{
					this.checkHeroesAbilitySlots();
					break;
				}
				
				
				case 1330249771:
				{
					return this.addAbilitiesCardsForTutorial(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1133814241:
				{
					this.addHeroAbilityCardItems(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), dynargs[3]);
					break;
				}
				
				
				case 1001487854:
				{
					this.updateHeroAbilitySlots(global::haxe.lang.Runtime.toInt(dynargs[0]));
					break;
				}
				
				
				case 928206724:
				{
					this.removeHeroAbilityCardItems(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), dynargs[3]);
					break;
				}
				
				
				case 1048655812:
				{
					this.setHeroAbilitiesInSlots(global::haxe.lang.Runtime.toInt(dynargs[0]), ((global::haxe.root.Array) (dynargs[1]) ));
					break;
				}
				
				
				case 1117374726:
				{
					this.setAbilityIntoSlot(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]), ((global::evtedor.ResourceChangeReason) (dynargs[4]) ));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			
			// Reached only by the cases for void methods, which break out of the switch, so those
			// calls report null.
			return null;
		}
		
		
		/// <summary>
		/// Reports context as this class's only own field, then adds the base class's fields to the
		/// same array.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push(@"context");
			{
				base.__hx_getFields(baseArr);
			}
		}
		
		
		/// <summary>
		/// Shared environment that gives access to storage (player data read and written by path),
		/// defs (definitions looked up by path) and modules (the other game modules).
		/// </summary>
		public Context context;
		
		/// <summary>
		/// Brings the slot records of every hero in self.heroes up to date. Throws if self or
		/// self.heroes is missing.
		/// </summary>
		public virtual void checkHeroesAbilitySlots() {
			object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, @"self", 1280347020, true);
			object shs = ( (( selfData == null )) ? (null) : (global::haxe.lang.Runtime.getField(selfData, @"heroes", 138740456, true)) );
			if (( shs == null )) {
				throw global::haxe.lang.HaxeException.wrap(@"Value is null! (at src/evtedor/modules/heroes/HeroAbilitiesModule.hx:17: characters 22-61)");
			}
			// Hero records are keyed by string; each key is parsed to an int before being passed
			// to updateHeroAbilitySlots.
			global::haxe.root.Array heroIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(shs);
			int heroIdx = 0;
			while (( heroIdx < heroIds.length )) {
				object shId = heroIds.__get(heroIdx);
				 ++ heroIdx;
				this.updateHeroAbilitySlots(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(shId))));
			}
		}
		
		
		private static global::System.Collections.Generic.Dictionary<string, int> df;
		
		/// <summary>
		/// Sums additionalAbilitySlots over heroExpertiseLevels entries 0 through expertiseLevel,
		/// inclusive. For example, entries with values 2, none, 1 give 2 at level 0, 2 at level 1
		/// and 3 at level 2. A level of -1 makes the loop run zero times, so the result is 0.
		/// </summary>
		public virtual int getOpenSlotsCount(int expertiseLevel) {
			global::haxe.root.Array expertiseLevels = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{((string) (@"heroExpertiseLevels") )}))) );
			int openSlots = 0;
			{
				int levelIdx = 0;
				int levelsCount = (expertiseLevel + 1);
				while (( levelIdx < levelsCount )) {
					int i = levelIdx++;
					object additionalSlots = global::haxe.lang.Runtime.getField(expertiseLevels.__get(i), @"additionalAbilitySlots", 472754738, true);
					// An entry without additionalAbilitySlots adds nothing, but the levels after
					// it still count.
					if (( additionalSlots != null )) {
						openSlots += global::haxe.lang.Runtime.toInt(additionalSlots);
					}
					
				}
				
			}
			
			return openSlots;
		}
		
		
		/// <summary>
		/// Looks up the stored hero and turns its expertiseLevel into an open-slot count. Throws if
		/// the hero is missing.
		/// </summary>
		public virtual int getHeroOpenSlotsCount(int heroId) {
			object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, @"self", 1280347020, true);
			object shs = ( (( selfData == null )) ? (null) : (global::haxe.lang.Runtime.getField(selfData, @"heroes", 138740456, true)) );
			object sh = ( (( shs == null )) ? (null) : (Reflect.field(shs, global::haxe.root.Std.@string(((object) (heroId) )))) );
			if (( sh == null )) {
				throw global::haxe.lang.HaxeException.wrap(@"Value is null! (at src/evtedor/modules/heroes/HeroAbilitiesModule.hx:35: characters 20-67)");
			}
			
			object expertiseLevel = global::haxe.lang.Runtime.getField(sh, @"expertiseLevel", 1578832691, true);
			// A hero with no expertiseLevel is passed as -1, which gives 0 open slots.
			return this.getOpenSlotsCount(( (( expertiseLevel != null )) ? (global::haxe.lang.Runtime.toInt(expertiseLevel)) : (-1) ));
		}
		
		
		/// <summary>
		/// Makes sure slot records 0 through maxAbilitySlots-1 exist for the hero. Missing slots
		/// are created as "Empty" below the open count and "Blocked" above it. Existing "Blocked"
		/// slots below the open count are opened. For example, with maxAbilitySlots 4 and 2 open
		/// slots on a hero with no records, slots 0 and 1 become Empty and slots 2 and 3 become
		/// Blocked. If the open count later rises to 3, only slot 2 changes. Empty or Filled slots
		/// are left as they are even when their index is at or above the open count.
		/// </summary>
		public virtual void updateHeroAbilitySlots(int heroId) {
			object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, @"self", 1280347020, true);
			object shs = ( (( selfData == null )) ? (null) : (global::haxe.lang.Runtime.getField(selfData, @"heroes", 138740456, true)) );
			object sh = ( (( shs == null )) ? (null) : (Reflect.field(shs, global::haxe.root.Std.@string(((object) (heroId) )))) );
			if (( sh == null )) {
				throw global::haxe.lang.HaxeException.wrap(@"Value is null! (at src/evtedor/modules/heroes/HeroAbilitiesModule.hx:40: characters 17-64)");
			}
			
			// The hero's definition is found through the stored defId. Its abilityTypes array
			// supplies each slot's type by index.
			object shDef = this.context.defs._get(new global::haxe.root.Array(new object[]{((string) (@"heroes") ), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(sh, @"defId", 1461859584, true))}));
			if (( shDef == null )) {
				throw global::haxe.lang.HaxeException.wrap(@"Value is null! (at src/evtedor/modules/heroes/HeroAbilitiesModule.hx:41: characters 17-60)");
			}
			
			int maxSlotsCount = global::haxe.lang.Runtime.toInt(this.context.defs._get(new global::haxe.root.Array(new object[]{((string) (@"expertiseSettings") ), ((string) (@"maxAbilitySlots") )})));
			int openSlots = this.getHeroOpenSlotsCount(heroId);
			{
				int slotCounter = 0;
				while (( slotCounter < maxSlotsCount )) {
					int slotIdx = slotCounter++;
					// The slot path is read again from storage on every pass, so each check sees
					// the slot as it is stored at that moment, including writes made earlier in
					// this loop.
					object currentSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, @"self", 1280347020, true);
					object currentShs = ( (( currentSelf == null )) ? (null) : (global::haxe.lang.Runtime.getField(currentSelf, @"heroes", 138740456, true)) );
					object currentSh = ( (( currentShs == null )) ? (null) : (Reflect.field(currentShs, global::haxe.root.Std.@string(((object) (heroId) )))) );
					object shSlots = ( (( currentSh == null )) ? (null) : (global::haxe.lang.Runtime.getField(currentSh, @"abilitySlots", 1537484459, true)) );
					object slot = ( (( shSlots == null )) ? (null) : (Reflect.field(shSlots, global::haxe.root.Std.@string(((object) (slotIdx) )))) );
					if (( slot != null )) {
						// Only a Blocked slot inside the open range changes. A Filled slot keeps
						// its ability.
						if (( ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(slot, @"state", 67859985, true)) == @"Blocked" ) && ( slotIdx < openSlots ) )) {
							string slotType = global::haxe.lang.Runtime.toString(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(shDef, @"abilityTypes", 2007185007, true)) ).__get(slotIdx));
							// Writes a fresh record holding only state "Empty" and the type, in
							// place of the old slot object.
							this.context.storage._set(new global::haxe.root.Array(new object[]{((string) (@"self") ), ((string) (@"heroes") ), global::haxe.root.Std.@string(((object) (heroId) )), ((string) (@"abilitySlots") ), global::haxe.root.Std.@string(((object) (slotIdx) ))}), new global::haxe.lang.DynamicObject(new int[]{67859985, 1292432058}, new object[]{@"Empty", slotType}, new int[]{}, new double[]{}));
						}
						
					}
					else {
						// A missing slot starts as Blocked and becomes Empty only if its index is
						// below openSlots.
						string state = ((string) ("Blocked") );
						if (( slotIdx < openSlots )) {
							state = "Empty";
						}
						
						string slotType = global::haxe.lang.Runtime.toString(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(shDef, @"abilityTypes", 2007185007, true)) ).__get(slotIdx));
						this.context.storage._set(new global::haxe.root.Array(new object[]{((string) (@"self") ), ((string) (@"heroes") ), global::haxe.root.Std.@string(((object) (heroId) )), ((string) (@"abilitySlots") ), global::haxe.root.Std.@string(((object) (slotIdx) ))}), new global::haxe.lang.DynamicObject(new int[]{67859985, 1292432058}, new object[]{state, slotType}, new int[]{}, new double[]{}));
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Set bonuses for a stored hero. A missing hero or hero without abilitySlots gives an
		/// empty array rather than an exception.
		/// </summary>
		public virtual global::haxe.root.Array getHeroAbilitySetBonuses(int heroId) {
			global::haxe.root.Array bonuses = new global::haxe.root.Array();
			object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, @"self", 1280347020, true);
			object shs = ( (( selfData == null )) ? (null) : (global::haxe.lang.Runtime.getField(selfData, @"heroes", 138740456, true)) );
			object sh = ( (( shs == null )) ? (null) : (Reflect.field(shs, global::haxe.root.Std.@string(((object) (heroId) )))) );
			object slots = ( (( sh == null )) ? (null) : (global::haxe.lang.Runtime.getField(sh, @"abilitySlots", 1537484459, true)) );
			if (( slots != null )) {
				bonuses = this.getAbilitySetBonuses(slots);
			}
			
			return bonuses;
		}
		
		
		/// <summary>
		/// Returns the first set-bonus id, in the order orderedKeys gives, whose abilities list
		/// contains the given card id, or null if none does.
		/// </summary>
		public virtual string getBonusForAbility(string id) {
			object bonusesDefs = this.context.defs._get(new global::haxe.root.Array(new object[]{((string) (@"heroAbilitySetBonuses") )}));
			{
				int bonusIdx = 0;
				global::haxe.root.Array bonusIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(bonusesDefs);
				while (( bonusIdx < bonusIds.length )) {
					string bonusId = global::haxe.lang.Runtime.toString(bonusIds.__get(bonusIdx));
					 ++ bonusIdx;
					if (( ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(Reflect.field(bonusesDefs, bonusId), @"abilities", 1370543240, true)) ).indexOf(id, default(global::haxe.lang.Null<int>)) != -1 )) {
						return bonusId;
					}
					
				}
				
			}
			
			return default(string);
		}
		
		
		/// <summary>
		/// Builds the list of {id, level} requirements for one rank of a set bonus. Every id in
		/// bonusDef.abilities is required at the rank's abilitiesLevel. After that, the abilities
		/// listed in each rank from 0 up to the given rank are added at that same level. For
		/// example, with abilities [a, b], ranks[0] = {abilitiesLevel 1} and ranks[1] =
		/// {abilitiesLevel 2, abilities [c]}, rank 1 gives a@2, b@2, c@2 and rank 0 gives a@1, b@1.
		/// </summary>
		public virtual global::haxe.root.Array getAbilitiesForBonus(object bonusDef, int rank) {
			object rankDef = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(bonusDef, @"ranks", 1679796551, true)) ).__get(rank);
			global::haxe.root.Array abilities = new global::haxe.root.Array();
			{
				int abilityIdx = 0;
				global::haxe.root.Array bonusAbilityIds = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(bonusDef, @"abilities", 1370543240, true)) );
				while (( abilityIdx < bonusAbilityIds.length )) {
					object s = bonusAbilityIds.__get(abilityIdx);
					 ++ abilityIdx;
					string id = global::haxe.lang.Runtime.toString(s);
					// getField_f returns a double, and the cast to int drops any fraction.
					int abilitiesLevel = ((int) (global::haxe.lang.Runtime.getField_f(rankDef, @"abilitiesLevel", 518538204, true)) );
					abilities.push(new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{id}, new int[]{1919096196}, new double[]{abilitiesLevel}));
				}
				
			}
			
			{
				int rankIdx = 0;
				int ranksCount = (rank + 1);
				while (( rankIdx < ranksCount )) {
					int i = rankIdx++;
					object rankDef1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(bonusDef, @"ranks", 1679796551, true)) ).__get(i);
					global::haxe.root.Array ar = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(rankDef1, @"abilities", 1370543240, true)) );
					// A rank without its own abilities list adds no extra requirements.
					if (( ar != null )) {
						{
							int rankAbilityIdx = 0;
							while (( rankAbilityIdx < ar.length )) {
								object s1 = ar.__get(rankAbilityIdx);
								 ++ rankAbilityIdx;
								string id1 = global::haxe.lang.Runtime.toString(s1);
								// The level comes from rankDef, the requested rank, not from
								// rankDef1, so extra ids from lower ranks are also required at the
								// requested rank's level.
								int abilitiesLevel1 = ((int) (global::haxe.lang.Runtime.getField_f(rankDef, @"abilitiesLevel", 518538204, true)) );
								abilities.push(new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{id1}, new int[]{1919096196}, new double[]{abilitiesLevel1}));
							}
							
						}
						
					}
					
				}
				
			}
			
			return abilities;
		}
		
		
		/// <summary>
		/// Finds, for each set bonus, the highest rank whose requirements the filled slots meet.
		/// Equipped abilities are first gathered from slots in state "Filled". Ranks are then tried
		/// in ascending order: each ability crosses off at most one matching requirement, and the
		/// first rank with anything left over stops the search. For example, with a@2 and b@1
		/// equipped, rank 0 (a@1, b@1) is met, while rank 1 (a@2, b@2, c@2) still needs b@2 and
		/// c@2, so the result is {id, rank 0}.
		/// </summary>
		public virtual global::haxe.root.Array getAbilitySetBonuses(object slots) {
			global::haxe.root.Array bonuses = new global::haxe.root.Array();
			global::haxe.root.Array abilities = new global::haxe.root.Array();
			{
				int slotKeyIdx = 0;
				global::haxe.root.Array slotKeys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(slots);
				while (( slotKeyIdx < slotKeys.length )) {
					string slotIdx = global::haxe.lang.Runtime.toString(slotKeys.__get(slotKeyIdx));
					 ++ slotKeyIdx;
					// Empty and Blocked slots add nothing, even if an ability field is present.
					if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(Reflect.field(slots, slotIdx), @"state", 67859985, true)) != @"Filled" )) {
						continue;
					}
					
					object ability = global::haxe.lang.Runtime.getField(Reflect.field(slots, slotIdx), @"ability", 761356714, true);
					if (( ability != null )) {
						abilities.push(ability);
					}
					
				}
				
			}
			
			object bonusesDefs = this.context.defs._get(new global::haxe.root.Array(new object[]{((string) (@"heroAbilitySetBonuses") )}));
			{
				int bonusIdx = 0;
				global::haxe.root.Array bonusIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(bonusesDefs);
				while (( bonusIdx < bonusIds.length )) {
					string bonusId = global::haxe.lang.Runtime.toString(bonusIds.__get(bonusIdx));
					 ++ bonusIdx;
					object bonusDef = Reflect.field(bonusesDefs, bonusId);
					int curRank = -1;
					{
						int rankIdx = 0;
						int ranksCount = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(bonusDef, @"ranks", 1679796551, true)) ).length;
						while (( rankIdx < ranksCount )) {
							int rank = rankIdx++;
							// A new requirements list is built for every rank, so the removals
							// below only affect the rank being checked.
							global::haxe.root.Array bonusAbilities = this.getAbilitiesForBonus(bonusDef, rank);
							{
								int abilityIdx = 0;
								while (( abilityIdx < abilities.length )) {
									object ability = abilities.__get(abilityIdx);
									 ++ abilityIdx;
									{
										int bonusAbilityIdx = 0;
										while (( bonusAbilityIdx < bonusAbilities.length )) {
											object bonusAbility = bonusAbilities.__get(bonusAbilityIdx);
											 ++ bonusAbilityIdx;
											// A requirement is met only by the same id at an equal
											// or higher level. For example, a@3 meets a@2, but a@1
											// does not.
											if (( (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(bonusAbility, @"id", 23515, true)) != global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(ability, @"id", 23515, true)) )) || (( ((int) (global::haxe.lang.Runtime.getField_f(bonusAbility, @"level", 1919096196, true)) ) > ((int) (global::haxe.lang.Runtime.getField_f(ability, @"level", 1919096196, true)) ) )) )) {
												continue;
											}
											
											// Crossing off the requirement stops a second copy of
											// the same ability from counting for it. The break
											// means one equipped ability covers only one
											// requirement per rank.
											bonusAbilities.remove(bonusAbility);
											break;
										}
										
									}
									
								}
								
							}
							
							// Ranks must be met in order, so a higher rank is not checked once a
							// lower one fails.
							if (( bonusAbilities.length > 0 )) {
								break;
							}
							
							curRank = rank;
						}
						
					}
					
					// Bonuses with no fully met rank, where curRank stays -1, are left out of the
					// result.
					if (( curRank >= 0 )) {
						bonuses.push(new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{bonusId}, new int[]{1269058988}, new double[]{curRank}));
					}
					
				}
				
			}
			
			return bonuses;
		}
		
		
		/// <summary>
		/// Places a card ability at the given level into one of a hero's slots. The slot must exist
		/// and be "Empty", a heroAbilityCards definition must exist for the id, and the card's
		/// abilityType must equal the slot's type. The slot then becomes Filled with {id, level},
		/// and one card of that id and level is taken from the player's stock.
		/// </summary>
		public virtual void setAbilityIntoSlot(int heroId, int slotIdx, string id, int level, global::evtedor.ResourceChangeReason reason) {
			object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, @"self", 1280347020, true);
			object shs = ( (( selfData == null )) ? (null) : (global::haxe.lang.Runtime.getField(selfData, @"heroes", 138740456, true)) );
			object sh = ( (( shs == null )) ? (null) : (Reflect.field(shs, global::haxe.root.Std.@string(((object) (heroId) )))) );
			object shSlots = ( (( sh == null )) ? (null) : (global::haxe.lang.Runtime.getField(sh, @"abilitySlots", 1537484459, true)) );
			object slot = ( (( shSlots == null )) ? (null) : (Reflect.field(shSlots, global::haxe.root.Std.@string(((object) (slotIdx) )))) );
			if (( slot != null )) {
				// Blocked and Filled slots are both refused. The message names the slot index and
				// the hero id.
				if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(slot, @"state", 67859985, true)) != @"Empty" )) {
					throw global::haxe.lang.HaxeException.wrap(((string) (global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(@"Слот под абилку ", global::haxe.lang.Runtime.toString(((object) (slotIdx) ))), @" у героя "), global::haxe.lang.Runtime.toString(((object) (heroId) ))), @" не пустой")) ));
				}
				
				object abilityCardDef = this.context.defs._get(new global::haxe.root.Array(new object[]{((string) (@"heroAbilityCards") ), id}));
				if (( abilityCardDef == null )) {
					throw global::haxe.lang.HaxeException.wrap(@"Value is null! (at src/evtedor/modules/heroes/HeroAbilitiesModule.hx:167: characters 32-77)");
				}
				
				string abilityType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(abilityCardDef, @"abilityType", 1780915588, true));
				string slotType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(slot, @"type", 1292432058, true));
				// The type check compares the card definition's abilityType with the type stored
				// on the slot record, which updateHeroAbilitySlots copied from the hero
				// definition.
				if (( slotType != abilityType )) {
					throw global::haxe.lang.HaxeException.wrap(((string) (global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(@"Неверный тип абилки (", abilityType), @") для слота с типом "), slotType)) ));
				}
				
				this.context.storage._set(new global::haxe.root.Array(new object[]{((string) (@"self") ), ((string) (@"heroes") ), global::haxe.root.Std.@string(((object) (heroId) )), ((string) (@"abilitySlots") ), global::haxe.root.Std.@string(((object) (slotIdx) )), ((string) (@"state") )}), ((object) (((string) (@"Filled") )) ));
				this.context.storage._set(new global::haxe.root.Array(new object[]{((string) (@"self") ), ((string) (@"heroes") ), global::haxe.root.Std.@string(((object) (heroId) )), ((string) (@"abilitySlots") ), global::haxe.root.Std.@string(((object) (slotIdx) )), ((string) (@"ability") )}), ((object) (new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{id}, new int[]{1919096196}, new double[]{level})) ));
				// The stat is created from the caller's reason. removeHeroAbilityCardItems records
				// the card spend in it.
				object stat = this.context.modules.player.createResourceChangeStat(reason);
				// Throws "Not enough abilityCards to remove" if the player holds no card of this
				// id and level. This call comes after the slot writes above.
				this.removeHeroAbilityCardItems(id, level, 1, stat);
				evtedor.core.TransactionManager transaction = this.context.modules.transaction;
				// A client event with the converted stat is queued only when StatUtils.checkParams
				// accepts the stat's params.
				if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(stat, @"params", 1836776262, true))) {
					global::haxe.root.Array events = evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
					if (( events.length >= 0 )) {
						transaction.changes.push(evtedor.core.Change.ClientEvent(evtedor.client.ClientEvent.ScientificRevenueDataChanged(events)));
					}
					
				}
				
			}
			else {
				// A slot index with no record on the hero throws. The message names the hero id
				// and the slot index.
				throw global::haxe.lang.HaxeException.wrap(((string) (global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(@"Герой ", global::haxe.lang.Runtime.toString(((object) (heroId) ))), @" не имеет слота под абилку с индексом "), global::haxe.lang.Runtime.toString(((object) (slotIdx) )))) ));
			}
			
		}
		
		
		/// <summary>
		/// Takes the ability out of a Filled slot and gives its card back to the player's stock. A
		/// missing slot or a slot that is not Filled makes this return without doing anything.
		/// </summary>
		public virtual void removeAbilityFromSlot(int heroId, int slotIdx, global::evtedor.ResourceChangeReason reason) {
			object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, @"self", 1280347020, true);
			object shs = ( (( selfData == null )) ? (null) : (global::haxe.lang.Runtime.getField(selfData, @"heroes", 138740456, true)) );
			object sh = ( (( shs == null )) ? (null) : (Reflect.field(shs, global::haxe.root.Std.@string(((object) (heroId) )))) );
			object shSlots = ( (( sh == null )) ? (null) : (global::haxe.lang.Runtime.getField(sh, @"abilitySlots", 1537484459, true)) );
			object slot = ( (( shSlots == null )) ? (null) : (Reflect.field(shSlots, global::haxe.root.Std.@string(((object) (slotIdx) )))) );
			if (( slot != null )) {
				if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(slot, @"state", 67859985, true)) != @"Filled" )) {
					return;
				}
				
				object ability = global::haxe.lang.Runtime.getField(slot, @"ability", 761356714, true);
				if (( ability == null )) {
					throw global::haxe.lang.HaxeException.wrap(@"Value is null! (at src/evtedor/modules/heroes/HeroAbilitiesModule.hx:191: characters 27-46)");
				}
				
				// The slot goes back to "Empty" and its ability field is deleted, leaving state
				// and type.
				this.context.storage._set(new global::haxe.root.Array(new object[]{((string) (@"self") ), ((string) (@"heroes") ), global::haxe.root.Std.@string(((object) (heroId) )), ((string) (@"abilitySlots") ), global::haxe.root.Std.@string(((object) (slotIdx) )), ((string) (@"state") )}), ((object) (((string) (@"Empty") )) ));
				this.context.storage._delete(new global::haxe.root.Array(new object[]{((string) (@"self") ), ((string) (@"heroes") ), global::haxe.root.Std.@string(((object) (heroId) )), ((string) (@"abilitySlots") ), global::haxe.root.Std.@string(((object) (slotIdx) )), ((string) (@"ability") )}));
				object stat = this.context.modules.player.createResourceChangeStat(reason);
				// Gives back one card at the id and level read from the slot's ability.
				this.addHeroAbilityCardItems(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(ability, @"id", 23515, true)), ((int) (global::haxe.lang.Runtime.getField_f(ability, @"level", 1919096196, true)) ), 1, stat);
				evtedor.core.TransactionManager transaction = this.context.modules.transaction;
				if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(stat, @"params", 1836776262, true))) {
					global::haxe.root.Array events = evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
					if (( events.length >= 0 )) {
						transaction.changes.push(evtedor.core.Change.ClientEvent(evtedor.client.ClientEvent.ScientificRevenueDataChanged(events)));
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Replaces all of a hero's slotted abilities with the given array, indexed by slot number.
		/// Every slot is emptied first, which returns its card to stock. Then each slot whose index
		/// has an entry with an id in abilities is filled again. Emptying first means a card taken
		/// out of one slot can be placed into another in the same call. Entries past the array's
		/// end, or with a null id, leave their slot empty. If an entry points at a Blocked slot or
		/// a mismatched type, setAbilityIntoSlot throws. A hero without slot records gets no
		/// changes and no events.
		/// </summary>
		public virtual void setHeroAbilitiesInSlots(int heroId, global::haxe.root.Array abilities) {
			object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, @"self", 1280347020, true);
			object shs = ( (( selfData == null )) ? (null) : (global::haxe.lang.Runtime.getField(selfData, @"heroes", 138740456, true)) );
			object sh = ( (( shs == null )) ? (null) : (Reflect.field(shs, global::haxe.root.Std.@string(((object) (heroId) )))) );
			object shSlots = ( (( sh == null )) ? (null) : (global::haxe.lang.Runtime.getField(sh, @"abilitySlots", 1537484459, true)) );
			if (( shSlots != null )) {
				global::haxe.root.Array indices = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(shSlots);
				// A single comparator instance is created once, stored in the static __hx_current
				// field and reused on later calls.
				evtedor.modules.heroes.HeroAbilitiesModule_setHeroAbilitiesInSlots_203__Fun compare;
				if (( evtedor.modules.heroes.HeroAbilitiesModule_setHeroAbilitiesInSlots_203__Fun.__hx_current != null )) {
					compare = evtedor.modules.heroes.HeroAbilitiesModule_setHeroAbilitiesInSlots_203__Fun.__hx_current;
				}
				else {
					compare = new evtedor.modules.heroes.HeroAbilitiesModule_setHeroAbilitiesInSlots_203__Fun();
					evtedor.modules.heroes.HeroAbilitiesModule_setHeroAbilitiesInSlots_203__Fun.__hx_current = compare;
				}
				
				indices.sort(compare);
				{
					int removeIdx = 0;
					while (( removeIdx < indices.length )) {
						int i = removeIdx++;
						// Slot keys are strings and are parsed back to ints. Slots that are not
						// Filled are skipped inside removeAbilityFromSlot.
						this.removeAbilityFromSlot(heroId, ((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(indices.__get(i))))) ), global::evtedor.ResourceChangeReason.ChangeHeroAbility);
					}
					
				}
				
				{
					int setIdx = 0;
					while (( setIdx < indices.length )) {
						int index = setIdx++;
						int idx = ((int) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(indices.__get(index))))) );
						if (( abilities.length <= idx )) {
							continue;
						}
						
						object ability = abilities.__get(idx);
						string id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(ability, @"id", 23515, true));
						if (( id == null )) {
							continue;
						}
						
						this.setAbilityIntoSlot(heroId, idx, id, ((int) (global::haxe.lang.Runtime.getField_f(ability, @"level", 1919096196, true)) ), global::evtedor.ResourceChangeReason.ChangeHeroAbility);
					}
					
				}
				
				// Heroes that isClanMapHero reports as clan map heroes also queue the server
				// command updateClanHeroExpertiseData with the hero id.
				if (this.context.modules.heroes.isClanMapHero(heroId)) {
					this.context.modules.transaction.changes.push(evtedor.core.Change.ExecuteServerCommand(@"updateClanHeroExpertiseData", new global::haxe.root.Array(new object[]{((object) (heroId) )})));
				}
				
				// One HeroAbilitiesChanged event is queued per call, after all slot changes.
				this.context.modules.transaction.changes.push(evtedor.core.Change.ClientEvent(evtedor.client.ClientEvent.HeroAbilitiesChanged(heroId)));
			}
			
		}
		
		
		/// <summary>
		/// Adds count cards to self.heroAbilityCards[id][level], treating a missing entry as 0. For
		/// example, with no entry and count 1, the value 1 is written. A null stat skips recording
		/// the gain. Otherwise the gain is recorded as a consumable under
		/// getAbilityCardNameForStat.
		/// </summary>
		public virtual void addHeroAbilityCardItems(string id, int level, int count, object stat) {
			object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, @"self", 1280347020, true);
			object abilitiesCardsLevels = ( (( selfData == null )) ? (null) : (global::haxe.lang.Runtime.getField(selfData, @"heroAbilityCards", 143020467, true)) );
			object levels = ( (( abilitiesCardsLevels == null )) ? (null) : (Reflect.field(abilitiesCardsLevels, id)) );
			object current = ( (( levels == null )) ? (null) : (Reflect.field(levels, global::haxe.root.Std.@string(((object) (level) )))) );
			if (( stat != null )) {
				evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.receiveItem(stat, this.getAbilityCardNameForStat(id, level), @"consumable", count);
			}
			
			this.context.storage._set(new global::haxe.root.Array(new object[]{((string) (@"self") ), ((string) (@"heroAbilityCards") ), id, global::haxe.root.Std.@string(((object) (level) ))}), ((object) (( (( current != null )) ? (global::haxe.lang.Runtime.toInt(current)) : (0) ) + count) ));
		}
		
		
		/// <summary>
		/// Joins the id and the level plus one, so level 0 of "a2" becomes "a2_1". Stored levels
		/// start at zero, while the stat names start at one.
		/// </summary>
		public virtual string getAbilityCardNameForStat(string id, int level) {
			return ((string) (global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(id, @"_"), global::haxe.lang.Runtime.toString(((object) (level + 1) )))) );
		}
		
		
		/// <summary>
		/// Gives one level-0 card matching the slot type, but only while self.tutorialStage is
		/// "heroAbilities0". Otherwise it returns null without changing anything. "attack",
		/// "defend" and "disarm" map to the card ids set below. The returned id is the one granted,
		/// and the gain is recorded under the Tutorial reason.
		/// </summary>
		public virtual string addAbilitiesCardsForTutorial(string slotType) {
			object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, @"self", 1280347020, true);
			string currentStage = ( (( selfData != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(selfData, @"tutorialStage", 1499459136, true))) : (default(string)) );
			if (( currentStage != @"heroAbilities0" )) {
				return default(string);
			}
			
			string id = default(string);
			{
				string _g1 = ((string) (slotType) );
				switch (_g1) {
					case "attack":
					{
						id = ((string) (@"a2") );
						break;
					}
					
					
					case "defend":
					{
						id = ((string) (@"d2") );
						break;
					}
					
					
					case "disarm":
					{
						id = ((string) (@"e2") );
						break;
					}
					
				}
				
			}
			
			this.addHeroAbilityCardItems(id, 0, 1, this.context.modules.player.createResourceChangeStat(global::evtedor.ResourceChangeReason.Tutorial));
			return id;
		}
		
		
		/// <summary>
		/// Takes count cards from self.heroAbilityCards[id][level] and throws if fewer are held.
		/// When the count reaches zero the key is deleted, not set to 0. For example, holding 3 and
		/// removing 3 deletes the entry, while removing 2 leaves 1. The spend is recorded in stat,
		/// when one is given, before storage changes.
		/// </summary>
		public virtual void removeHeroAbilityCardItems(string id, int level, int count, object stat) {
			object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, @"self", 1280347020, true);
			object abilitiesCardsLevels = ( (( selfData == null )) ? (null) : (global::haxe.lang.Runtime.getField(selfData, @"heroAbilityCards", 143020467, true)) );
			object levels = ( (( abilitiesCardsLevels == null )) ? (null) : (Reflect.field(abilitiesCardsLevels, id)) );
			object current = ( (( levels == null )) ? (null) : (Reflect.field(levels, global::haxe.root.Std.@string(((object) (level) )))) );
			int currentCount = ( (( current != null )) ? (global::haxe.lang.Runtime.toInt(current)) : (0) );
			if (( currentCount < count )) {
				throw global::haxe.lang.HaxeException.wrap(((string) (@"Not enough abilityCards to remove") ));
			}
			
			if (( stat != null )) {
				evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.spendItem(stat, this.getAbilityCardNameForStat(id, level), @"consumable", count);
			}
			
			int @new = currentCount - count;
			if (( @new == 0 )) {
				this.context.storage._delete(new global::haxe.root.Array(new object[]{((string) (@"self") ), ((string) (@"heroAbilityCards") ), id, global::haxe.root.Std.@string(((object) (level) ))}));
			}
			else {
				this.context.storage._set(new global::haxe.root.Array(new object[]{((string) (@"self") ), ((string) (@"heroAbilityCards") ), id, global::haxe.root.Std.@string(((object) (level) ))}), ((object) (@new) ));
			}
			
		}
		
		
		/// <summary>
		/// Sells count cards of one id and level. The card definition must exist, the cards are
		/// removed (throwing if too few are held), and sellCost multiplied by count is added to the
		/// player's resources.
		/// </summary>
		public virtual void sellHeroAbilityCardItems(string id, int level, int count) {
			object data = this.context.defs._get(new global::haxe.root.Array(new object[]{((string) (@"heroAbilityCards") ), id}));
			if (( data == null )) {
				throw global::haxe.lang.HaxeException.wrap(@"Value is null! (at src/evtedor/modules/heroes/HeroAbilitiesModule.hx:271: characters 19-64)");
			}
			
			// The stat used for the card spend carries StorageItemSold with an empty label.
			object stat = this.context.modules.player.createResourceChangeStat(global::evtedor.ResourceChangeReason.StorageItemSold(((string) (@"") )));
			this.removeHeroAbilityCardItems(id, level, count, stat);
			evtedor.core.TransactionManager transaction = this.context.modules.transaction;
			if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(stat, @"params", 1836776262, true))) {
				global::haxe.root.Array events = evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
				if (( events.length >= 0 )) {
					transaction.changes.push(evtedor.core.Change.ClientEvent(evtedor.client.ClientEvent.ScientificRevenueDataChanged(events)));
				}
				
			}
			
			// The resource reason label is id, "_", level, with the zero-based level.
			// getAbilityCardNameForStat adds one to the level instead.
			this.context.modules.player.addResources(global::evtedor.ResourceTools.mul(global::haxe.lang.Runtime.getField(data, @"sellCost", 605071103, true), ((int) (count) )), global::evtedor.ResourceChangeReason.StorageItemSold(((string) (global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(@"", id), @"_"), global::haxe.lang.Runtime.toString(((object) (level) )))) )));
		}
		
		
		/// <summary>
		/// Spends upgradeSlotsRequired cards of one id and level to make one card of the next
		/// level. If too few of the id are held, cards of its substitute id at the same level (from
		/// abilitiesCardsSubstitutions) make up the rest. The tab and per-level restrictions must
		/// be met, and the level must have an entry in upgradeEntries, whose upgradeCost is paid in
		/// consumables. For example, with 3 required, 1 card of x held and 5 of its substitute y
		/// held, the spend is x:1 and y:2.
		/// </summary>
		public virtual void sacrificeCardsToLevelUpAbilities(string itemsId, int level) {
			object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, @"self", 1280347020, true);
			object abilitiesCardsLevels = ( (( selfData == null )) ? (null) : (global::haxe.lang.Runtime.getField(selfData, @"heroAbilityCards", 143020467, true)) );
			object levels = ( (( abilitiesCardsLevels == null )) ? (null) : (Reflect.field(abilitiesCardsLevels, itemsId)) );
			object current = ( (( levels == null )) ? (null) : (Reflect.field(levels, global::haxe.root.Std.@string(((object) (level) )))) );
			int currentCount = ( (( current != null )) ? (global::haxe.lang.Runtime.toInt(current)) : (0) );
			object upgradeSettings = this.context.defs._get(new global::haxe.root.Array(new object[]{((string) (@"workshopAbilitiesUpgradeSettings") )}));
			int requiredSlots = ((int) (global::haxe.lang.Runtime.getField_f(upgradeSettings, @"upgradeSlotsRequired", 1565316344, true)) );
			// spendItems starts with this id and the smaller of the held and required counts, so
			// nothing is taken beyond what the upgrade needs.
			object spendItems = global::haxe.root._DynamicObject.DynamicObject_Impl_.make(itemsId, ((object) (( (( currentCount < requiredSlots )) ? (currentCount) : (requiredSlots) )) ));
			if (( currentCount < requiredSlots )) {
				object substitutions = global::haxe.lang.Runtime.getField(upgradeSettings, @"abilitiesCardsSubstitutions", 1691435227, true);
				if (( (( substitutions != null )) && (global::haxe.root.Reflect.hasField(substitutions, itemsId)) )) {
					object selfDataSub = global::haxe.lang.Runtime.getField(this.context.storage.data, @"self", 1280347020, true);
					object abilitiesCardsLevelsSub = ( (( selfDataSub == null )) ? (null) : (global::haxe.lang.Runtime.getField(selfDataSub, @"heroAbilityCards", 143020467, true)) );
					object levelsSub = ( (( abilitiesCardsLevelsSub == null )) ? (null) : (Reflect.field(abilitiesCardsLevelsSub, global::haxe.lang.Runtime.toString(Reflect.field(substitutions, itemsId)))) );
					object currentSub = ( (( levelsSub == null )) ? (null) : (Reflect.field(levelsSub, global::haxe.root.Std.@string(((object) (level) )))) );
					int currentCountSub = ( (( currentSub != null )) ? (global::haxe.lang.Runtime.toInt(currentSub)) : (0) );
					if (( currentCountSub > 0 )) {
						// Only the shortfall is taken from the substitute. If the substitute holds
						// less than that, all of it is used and the check below decides.
						int neededToSpend = ( requiredSlots - currentCount );
						int spendSub = ((int) (( (( currentCountSub < neededToSpend )) ? (currentCountSub) : (neededToSpend) )) );
						global::haxe.root.Reflect.setField(spendItems, global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(substitutions, itemsId)), ((object) (spendSub) ));
						currentCount += spendSub;
					}
					
				}
				
			}
			
			// The tab restriction is checked before the card count, so its failure is reported
			// before "Not enough abilityCards".
			object tabRestriction = global::haxe.lang.Runtime.getField(upgradeSettings, @"tabUnlockRestriction", 1121356179, true);
			object maybeTabRestriction = ( (( tabRestriction != null )) ? (tabRestriction) : (null) );
			if (( maybeTabRestriction != null )) {
				this.context.modules.restrictions.ensureRestrictionsMet(maybeTabRestriction);
			}
			
			if (( currentCount < requiredSlots )) {
				throw global::haxe.lang.HaxeException.wrap(((string) (@"Not enough abilityCards") ));
			}
			
			// The level picks an index into upgradeEntries, so it must be below that array's
			// length.
			if (( ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(upgradeSettings, @"upgradeEntries", 1855630356, true)) ).length <= level )) {
				throw global::haxe.lang.HaxeException.wrap(((string) (@"Invalid ability level") ));
			}
			
			object upgradeEntry = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(upgradeSettings, @"upgradeEntries", 1855630356, true)) ).__get(level);
			if (( global::haxe.lang.Runtime.getField(upgradeEntry, @"upgradeRestriction", 1103569104, true) != null )) {
				global::evtedor.modules.RestrictionsModule restrictionsModule = this.context.modules.restrictions;
				object maybeRestriction = global::haxe.lang.Runtime.getField(upgradeEntry, @"upgradeRestriction", 1103569104, true);
				if (( maybeRestriction == null )) {
					throw global::haxe.lang.HaxeException.wrap(@"Value is null! (at src/evtedor/modules/heroes/HeroAbilitiesModule.hx:345: characters 64-98)");
				}
				
				restrictionsModule.ensureRestrictionsMet(maybeRestriction);
			}
			
			// Consumables are spent before any card is removed. The card removals and the new card
			// are then recorded in one stat under LevelUpHeroAbility.
			this.context.modules.consumables.spendConsumables(global::haxe.lang.Runtime.getField(upgradeEntry, @"upgradeCost", 1866210569, true), global::evtedor.ResourceChangeReason.LevelUpHeroAbility, false);
			object stat = this.context.modules.player.createResourceChangeStat(global::evtedor.ResourceChangeReason.LevelUpHeroAbility);
			global::haxe.root.Array itemsToSpend = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(spendItems);
			{
				int itemIdx = 0;
				while (( itemIdx < itemsToSpend.length )) {
					string itemId = global::haxe.lang.Runtime.toString(itemsToSpend.__get(itemIdx));
					 ++ itemIdx;
					// Each entry in spendItems, meaning the main id and possibly its substitute,
					// is removed at the same level.
					this.removeHeroAbilityCardItems(itemId, level, global::haxe.lang.Runtime.toInt(Reflect.field(spendItems, itemId)), stat);
				}
				
			}
			
			// The result is one card of the main id at level + 1, even when some of the cards
			// spent were substitutes.
			this.addHeroAbilityCardItems(itemsId, (level + 1), 1, stat);
			evtedor.core.TransactionManager transaction = this.context.modules.transaction;
			if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(stat, @"params", 1836776262, true))) {
				global::haxe.root.Array events = evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
				if (( events.length >= 0 )) {
					transaction.changes.push(evtedor.core.Change.ClientEvent(evtedor.client.ClientEvent.ScientificRevenueDataChanged(events)));
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Throws if the stored hero is missing; otherwise returns the effects worked out from its
		/// record.
		/// </summary>
		public virtual global::haxe.root.Array getHeroAbilityEffects(int heroId) {
			object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, @"self", 1280347020, true);
			object shs = ( (( selfData == null )) ? (null) : (global::haxe.lang.Runtime.getField(selfData, @"heroes", 138740456, true)) );
			object sh = ( (( shs == null )) ? (null) : (Reflect.field(shs, global::haxe.root.Std.@string(((object) (heroId) )))) );
			object hero = null;
			if (( sh != null )) {
				hero = sh;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(@"Value is null! (at src/evtedor/modules/heroes/HeroAbilitiesModule.hx:377: characters 20-67)");
			}
			
			return this.getAbilityEffectsForHero(hero);
		}
		
		
		/// <summary>
		/// Collects effect strings for a hero record passed in directly. For each slot with an
		/// ability, whatever its state, the effects at that level in the card definition's levels
		/// array are added. After that come the effects of each set bonus's reached rank. The
		/// result can hold the same effect string more than once. An empty array is returned when
		/// the record has no abilitySlots.
		/// </summary>
		public virtual global::haxe.root.Array getAbilityEffectsForHero(object hero) {
			global::haxe.root.Array effects = new global::haxe.root.Array(new object[]{});
			object slots = global::haxe.lang.Runtime.getField(hero, @"abilitySlots", 1537484459, true);
			if (( slots != null )) {
				{
					int slotKeyIdx = 0;
					global::haxe.root.Array slotKeys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(slots);
					while (( slotKeyIdx < slotKeys.length )) {
						object slotIdx = slotKeys.__get(slotKeyIdx);
						 ++ slotKeyIdx;
						object ability = global::haxe.lang.Runtime.getField(Reflect.field(slots, global::haxe.lang.Runtime.toString(slotIdx)), @"ability", 761356714, true);
						if (( ability != null )) {
							object abilityDef = this.context.defs._get(new global::haxe.root.Array(new object[]{((string) (@"heroAbilityCards") ), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(ability, @"id", 23515, true))}));
							if (( abilityDef == null )) {
								throw global::haxe.lang.HaxeException.wrap(@"Value is null! (at src/evtedor/modules/heroes/HeroAbilitiesModule.hx:387: characters 35-88)");
							}
							
							{
								int effectIdx = 0;
								// The stored ability level is used directly as an index into the
								// definition's levels array.
								global::haxe.root.Array levelEffects = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(abilityDef, @"levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(ability, @"level", 1919096196, true)) )), @"effects", 776725698, true)) );
								while (( effectIdx < levelEffects.length )) {
									object effect = levelEffects.__get(effectIdx);
									 ++ effectIdx;
									effects.push(global::haxe.lang.Runtime.toString(effect));
								}
								
							}
							
						}
						
					}
					
				}
				
				// Bonuses are worked out by the instance registered as
				// context.modules.heroAbilities, which need not be this one. Its
				// getAbilitySetBonuses counts only Filled slots, unlike the ability loop above.
				global::haxe.root.Array bonuses = this.context.modules.heroAbilities.getAbilitySetBonuses(slots);
				{
					int bonusIdx = 0;
					while (( bonusIdx < bonuses.length )) {
						object bonus = bonuses.__get(bonusIdx);
						 ++ bonusIdx;
						object bonusDef = this.context.defs._get(new global::haxe.root.Array(new object[]{((string) (@"heroAbilitySetBonuses") ), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(bonus, @"id", 23515, true))}));
						if (( bonusDef == null )) {
							throw global::haxe.lang.HaxeException.wrap(@"Value is null! (at src/evtedor/modules/heroes/HeroAbilitiesModule.hx:395: characters 32-88)");
						}
						
						{
							int effectIdx = 0;
							// A bonus's rank indexes the definition's ranks array, and only that
							// rank's effects are added, not those of lower ranks.
							global::haxe.root.Array rankEffects = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(bonusDef, @"ranks", 1679796551, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(bonus, @"rank", 1269058988, true)) )), @"effects", 776725698, true)) );
							while (( effectIdx < rankEffects.length )) {
								object effect = rankEffects.__get(effectIdx);
								 ++ effectIdx;
								effects.push(global::haxe.lang.Runtime.toString(effect));
							}
							
						}
						
					}
					
				}
				
			}
			
			return effects;
		}
		
		
	}
}
