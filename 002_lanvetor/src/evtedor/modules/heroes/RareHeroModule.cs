/*
 * Manages rare heroes in the player's stored data. It creates a rare hero by fusing donor heroes
 * that match a recipe, and it rolls, rerolls and applies the extra rare skill that a rare hero
 * carries. Every method works through the shared context: heroes are looked up under self.heroes
 * by their id as a string, and prices and tables come from context.defs. A skill change takes two
 * steps. First, sacrificeHeroesForRareSkill or changeRandomRareSkill pays a price and calls
 * getRandomRareSkill, which stores the roll as notAppliedRareSkill. Later, setRareSkill copies
 * that roll into rareSkillId and clears the pending data. bornRareHero calls checkReceipt before
 * it spends anything or removes any hero, so a failed recipe check changes nothing.
 */
using System;
using haxe.lang;
using haxe.root;

namespace evtedor.modules.heroes {
	public class RareHeroModule : global::haxe.lang.HxObject {

		/// <summary>
		/// Shared access point for defs, storage, the other modules and the transaction change
		/// list. The constructor sets it and every method reads it; __hx_setField can also replace
		/// it.
		/// </summary>
		public Context context;

		/// <summary>
		/// Empty-marker constructor that leaves context unset. Every method dereferences context,
		/// so it must be assigned (for example through __hx_setField) before any call.
		/// </summary>
		public RareHeroModule(global::haxe.lang.EmptyObject empty) {
		}

		public RareHeroModule(Context context) {
			global::evtedor.modules.heroes.RareHeroModule.__hx_ctor_evtedor_modules_heroes_RareHeroModule(this, context);
		}

		protected static void __hx_ctor_evtedor_modules_heroes_RareHeroModule(global::evtedor.modules.heroes.RareHeroModule __hx_this, Context context) {
			__hx_this.context = context;
		}

		/// <summary>
		/// Throws on an empty donor list, on a defId missing from defs.heroes, and when
		/// queries.checkRareHero(defId, true) refuses the defId. All three checks run before
		/// anything is spent.
		/// </summary>
		public virtual void bornRareHero(string defId, global::haxe.root.Array heroes, double time) {
			if ((heroes.length == 0)) {
				throw global::haxe.lang.HaxeException.wrap("Не выбраны герои для совокупления!");
			}

			// Only checks that the hero definition exists; the value itself is not kept here.
			if (global::haxe.lang.Runtime.eq(this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", defId})), default(object))) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/RareHeroModule.hx:23: characters 23-61)");
			}

			if (!(this.context.modules.heroes.queries.checkRareHero(defId, true))) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Попытка родить редкого героя c defId = ", defId), " который вовсе не редкий или такой уже есть!"));
			}

			// The recipe check comes before spending, so a mismatch throws while resources and
			// donors are still untouched.
			this.checkReceipt(defId, heroes);
			// Charges the fixed rareHeroCost from defs through the consumables module, tagged with
			// a CreateRareHero reason for this defId.
			this.context.modules.consumables.spendConsumables(this.context.defs._get(new global::haxe.root.Array(new object[]{"rareHeroesSettings", "rareHeroCost"})), ResourceChangeReason.CreateRareHero(defId), false);
			// Runs before the removal loop, so it gets the donor ids while those heroes are still
			// in storage. Its result goes to addHero as the last argument.
			object config = this.context.modules.heroes.queries.calculateDonorsRareBoostData(heroes);
			int donorIndex = 0;
			// Removes every donor by id, all with the same timestamp that the new hero receives.
			while ((donorIndex < heroes.length)) {
				int donorHeroId = global::haxe.lang.Runtime.toInt(heroes.__get(donorIndex));
				donorIndex = (donorIndex + 1);
				this.context.modules.heroes.removeHero(donorHeroId, time);
			}

			// Creates the new hero with an options object that carries one flag set to true, plus
			// the shared time and the donor-derived config.
			this.context.modules.heroes.addHero(defId, new global::haxe.lang.DynamicObject(new int[]{1269059874}, new object[]{true}, new int[]{}, new double[]{}), time, config);
		}

		/// <summary>
		/// Throws unless the donor ids pair up one-to-one with the entries of
		/// defs.heroes[defId].rareReceipt. Both sides are copied, sorted into the same key order
		/// and compared position by position. At each position the defIds must be equal, and the
		/// donor's fusionCounter must be at least the recipe's.
		/// </summary>
		public virtual void checkReceipt(string defId, global::haxe.root.Array heroes) {
			// Captured by the donor comparators, which need context to look heroes up in storage.
			global::evtedor.modules.heroes.RareHeroModule thisModule = this;
			object def = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", defId}));
			if (global::haxe.lang.Runtime.eq(def, default(object))) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/RareHeroModule.hx:40: characters 23-61)");
			}

			global::haxe.root.Array heroDeffRecept = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(def, "rareReceipt", 928283574, true)) );
			if (global::haxe.lang.Runtime.eq(heroDeffRecept, default(object))) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/RareHeroModule.hx:41: characters 23-49)");
			}

			// Sorted on a copy so the recipe in defs keeps its order. The last sort sets the main
			// order, defId descending; the fusionCounter sort before it can only affect entries
			// with equal defIds.
			global::haxe.root.Array heroDeffReceptOrdered = ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(heroDeffRecept)) );
			heroDeffReceptOrdered.sort(global::evtedor.modules.heroes.RareHeroModule_checkReceipt_43__Fun.__hx_current ?? (global::evtedor.modules.heroes.RareHeroModule_checkReceipt_43__Fun.__hx_current = new global::evtedor.modules.heroes.RareHeroModule_checkReceipt_43__Fun()));
			heroDeffReceptOrdered.sort(global::evtedor.modules.heroes.RareHeroModule_checkReceipt_44__Fun.__hx_current ?? (global::evtedor.modules.heroes.RareHeroModule_checkReceipt_44__Fun.__hx_current = new global::evtedor.modules.heroes.RareHeroModule_checkReceipt_44__Fun()));
			// The loop below indexes both arrays up to the recipe length, so a donor list of any
			// other size is refused here. Example: a recipe of 3 entries with 2 donors throws.
			if ((heroDeffRecept.length != heroes.length)) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Нехватка/Переизбыток родителей для редкого героя c defId = ", defId));
			}

			// Copy of the caller's ids, sorted by the storage-backed comparators into the same key
			// order as the recipe.
			global::haxe.root.Array heroesOrdered = ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(heroes)) );
			heroesOrdered.sort(new global::evtedor.modules.heroes.RareHeroModule_checkReceipt_54__Fun(thisModule));
			heroesOrdered.sort(new global::evtedor.modules.heroes.RareHeroModule_checkReceipt_55__Fun(thisModule));
			int receiptIndex = 0;
			int receiptLength = heroDeffReceptOrdered.length;
			while ((receiptIndex < receiptLength)) {
				int i = receiptIndex++;
				// Storage is read again on every pass; a donor id with no stored hero throws.
				object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object ownedHeroes = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "heroes", 138740456, true) : null);
				object hero = ((ownedHeroes != null) ? global::haxe.root.Reflect.@field(ownedHeroes, global::haxe.root.Std.@string(global::haxe.lang.Runtime.toInt(heroesOrdered.__get(i)))) : null);
				if ((hero == null)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/RareHeroModule.hx:62: characters 24-80)");
				}

				// Example: a recipe entry with defId A and fusionCounter 2 passes against a stored
				// hero A with fusionCounter 3. It fails against A with fusionCounter 1, and
				// against any hero of defId B. More fusion than required is accepted; less is not.
				if (((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroDeffReceptOrdered.__get(i), "defId", 1461859584, true)) != global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true))) || (((int) (global::haxe.lang.Runtime.getField_f(heroDeffReceptOrdered.__get(i), "fusionCounter", 245947224, true)) ) > ((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) )))) {
					throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("не выполнено требование из рецепта: ", global::haxe.root.Std.@string(heroDeffReceptOrdered.__get(i))));
				}
			}
		}

		/// <summary>
		/// Burns donor heroes to reroll the extra skill of hero heroId. Each donor scores
		/// fusionCounter + 1, doubled when its defId matches the target's, and the total must reach
		/// rareSkillFuseCost. Example: a same-defId donor with fusionCounter 2 and a
		/// different-defId donor with 0 score (2+1)*2 + (0+1) = 7.
		/// </summary>
		public virtual void sacrificeHeroesForRareSkill(int heroId, global::haxe.root.Array heroes, double time, bool spendReal) {
			if ((heroes.length == 0)) {
				throw global::haxe.lang.HaxeException.wrap("Не выбраны герои для жертвы!");
			}

			// The target must exist. It supplies the defId for the doubling rule and the fields
			// recorded in the spending reason.
			object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object ownedHeroes = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "heroes", 138740456, true) : null);
			object hero = ((ownedHeroes != null) ? global::haxe.root.Reflect.@field(ownedHeroes, global::haxe.root.Std.@string(heroId)) : null);
			if ((hero == null)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/RareHeroModule.hx:72: characters 20-67)");
			}

			int fuseForRareSkill = 0;
			int donorIndex = 0;
			while ((donorIndex < heroes.length)) {
				int donorHeroId = global::haxe.lang.Runtime.toInt(heroes.__get(donorIndex));
				donorIndex = (donorIndex + 1);
				// A missing donor throws during scoring, before any resource is spent or hero
				// removed.
				object donorSelfData = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				object donorOwnedHeroes = ((donorSelfData != null) ? global::haxe.lang.Runtime.getField(donorSelfData, "heroes", 138740456, true) : null);
				object donor = ((donorOwnedHeroes != null) ? global::haxe.root.Reflect.@field(donorOwnedHeroes, global::haxe.root.Std.@string(donorHeroId)) : null);
				if ((donor == null)) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/RareHeroModule.hx:76: characters 33-89)");
				}

				int res = (((int) (global::haxe.lang.Runtime.getField_f(donor, "fusionCounter", 245947224, true)) ) + 1);
				if ((global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(donor, "defId", 1461859584, true)) == global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)))) {
					res = (res * 2);
				}

				fuseForRareSkill = (fuseForRareSkill + res);
			}

			// Reaching the cost exactly is enough: a total equal to rareSkillFuseCost passes.
			if ((global::haxe.lang.Runtime.toInt(this.context.defs._get(new global::haxe.root.Array(new object[]{"rareHeroesSettings", "rareSkillFuseCost"}))) <= fuseForRareSkill)) {
				object req = this.context.defs._get(new global::haxe.root.Array(new object[]{"rareHeroesSettings", "rareSkillCost"}));
				// Pays rareSkillCost and passes spendReal through. The reason records the target's
				// defId, its level plus one and its fusionCounter.
				this.context.modules.player.spendResources(req, ResourceChangeReason.ChangeRareSkill(global::haxe.root.Std.@string(""), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)), (((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ) + 1), ((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) )), ((object) (spendReal) ), null);
				// Donors are removed only after the payment call returns.
				int removeIndex = 0;
				while ((removeIndex < heroes.length)) {
					int donorHeroId1 = global::haxe.lang.Runtime.toInt(heroes.__get(removeIndex));
					removeIndex = (removeIndex + 1);
					this.context.modules.heroes.removeHero(donorHeroId1, time);
				}

				// Rolls a new pending skill limited by the target's skill type; the hero's current
				// rareSkillId is not changed here.
				this.getRandomRareSkill(heroId, this.getSkillFilters(this.context.modules.heroSkills.getHeroSkillType(global::haxe.root.Std.@string(heroId))));
			} else {
				// A total below the threshold throws, with nothing spent or removed.
				throw global::haxe.lang.HaxeException.wrap("Суммарный фьюз героев меньше необходимого для смены дополнительного скилла редкого героя!");
			}
		}

		/// <summary>
		/// Rerolls the pending rare skill for real currency. The price comes from
		/// rareSkillChangeCosts, indexed by the hero's reroll counter and held at the last entry.
		/// After paying, the counter is stored one higher, capped at the last index.
		/// </summary>
		public virtual void changeRandomRareSkill(int heroId) {
			global::haxe.root.Array cost = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"rareHeroesSettings", "rareSkillChangeCosts"}))) );
			object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object ownedHeroes = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "heroes", 138740456, true) : null);
			object hero = ((ownedHeroes != null) ? global::haxe.root.Reflect.@field(ownedHeroes, global::haxe.root.Std.@string(heroId)) : null);
			if ((hero == null)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/RareHeroModule.hx:97: characters 21-68)");
			}

			int realCost = 0;
			object changeNumber = global::haxe.lang.Runtime.getField(hero, "rareSkillChangeNumber", 472367112, true);
			// Example with costs [0, 10, 20]: no counter gives index 0, price 0, and the counter
			// is stored as 1. Counter 1 gives price 10 and stores 2. Counter 2 or more gives price
			// 20 and the stored value stays at 2.
			realCost = global::haxe.lang.Runtime.toInt(cost.__get(((int) (global::System.Math.Min(((double) (((changeNumber != null) ? global::haxe.lang.Runtime.toInt(changeNumber) : 0))), ((double) ((cost.length - 1))))) )));
			object currentChangeNumber = global::haxe.lang.Runtime.getField(hero, "rareSkillChangeNumber", 472367112, true);
			int newRareSkillChangeNumber = ((int) (global::System.Math.Min(((double) ((((currentChangeNumber != null) ? global::haxe.lang.Runtime.toInt(currentChangeNumber) : 0) + 1))), ((double) ((cost.length - 1))))) );

			// The reason records the skill being replaced, taken from the pending slot, or
			// string.Empty when none is pending.
			string notAppliedRareSkill = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "notAppliedRareSkill", 2004517701, true));
			ResourceChangeReason reason = ResourceChangeReason.ChangeRareSkill(((notAppliedRareSkill != null) ? notAppliedRareSkill : string.Empty), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)), (((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ) + 1), ((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) ));
			// Payment comes first; if spendResources throws, the counter and the pending skill
			// stay as they were.
			this.context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (realCost) )), reason, ((object) (false) ), null);
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.root.Std.@string(heroId), "rareSkillChangeNumber"}), ((object) (newRareSkillChangeNumber) ));
			this.getRandomRareSkill(heroId, this.getSkillFilters(this.context.modules.heroSkills.getHeroSkillType(global::haxe.root.Std.@string(heroId))));
		}

		/// <summary>
		/// Builds the two restrictions that getRandomRareSkill applies. One is tied to headquarters
		/// level through the map storage and restrictions modules; the other limits skills to type
		/// ofType using defs.
		/// </summary>
		public virtual global::haxe.root.Array getSkillFilters(string ofType) {
			return new global::haxe.root.Array(new object[]{new global::evtedor.modules.heroskills.restrictions.HeadquarterLevelRareSkillRestriction(this.context.modules.mapStorage, this.context.modules.restrictions), new global::evtedor.modules.heroskills.restrictions.RareSkillTypeRestriction(this.context.defs, ofType)});
		}

		/// <summary>
		/// Picks a weighted random skill from rareHeroesSettings.hqLevelWeights and stores it as
		/// the hero's notAppliedRareSkill. Each filter's resolved method narrows the table in turn.
		/// RareSkillDropControl then drops skills already rolled for this hero, and
		/// RareSkillsRandom draws by the weight field.
		/// </summary>
		public virtual void getRandomRareSkill(int heroId, global::haxe.root.Array filters) {
			global::haxe.root.Array weightTable = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"rareHeroesSettings", "hqLevelWeights"}))) );
			// A new array holding the same entries, so the filtering below works on its own list
			// rather than on the defs table.
			global::haxe.root.Array skillsTable = new global::haxe.root.Array(new object[]{});
			int weightIndex = 0;
			while ((weightIndex < weightTable.length)) {
				object w = weightTable.__get(weightIndex);
				weightIndex = (weightIndex + 1);
				skillsTable.push(w);
			}

			int filterIndex = 0;
			while ((filterIndex < filters.length)) {
				object f = filters.__get(filterIndex);
				filterIndex = (filterIndex + 1);
				// Filters run in list order, and each keeps only the entries for which resolved
				// returns true. An entry survives only if every filter accepts it.
				skillsTable = skillsTable.filter(new global::haxe.lang.Closure(((global::evtedor.modules.heroskills.restrictions.RareskillRestriction) (f)), "resolved", 212892664));
			}

			global::evtedor.modules.heroskills.sessiondrop.RareSkillDropControl heroSkillDropControl = new global::evtedor.modules.heroskills.sessiondrop.RareSkillDropControl(this.context.storage, ((global::haxe.root.Array<object>) (skillsTable)), heroId);
			global::haxe.root.Array availableSkills = heroSkillDropControl.availableWithoutDropped();
			global::evtedor.modules.heroes._RareHeroModule.RareSkillsRandom skillsRandom = new global::evtedor.modules.heroes._RareHeroModule.RareSkillsRandom(this.context.storage, heroId);
			global::evtedor.modules.heroes.RareHeroModule_getRandomRareSkill_134__Fun weightOf = global::evtedor.modules.heroes.RareHeroModule_getRandomRareSkill_134__Fun.__hx_current ?? (global::evtedor.modules.heroes.RareHeroModule_getRandomRareSkill_134__Fun.__hx_current = new global::evtedor.modules.heroes.RareHeroModule_getRandomRareSkill_134__Fun());
			// Reads skillId from the entry that weightedRandom returns.
			string newSkill = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(skillsRandom.weightedRandom(availableSkills, weightOf), "skillId", 857480140, true));
			// Overwrites any earlier pending roll; rareSkillId stays unchanged until setRareSkill
			// runs.
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.root.Std.@string(heroId), "notAppliedRareSkill"}), ((object) (newSkill) ));
			// Marked as dropped after it is stored, so later rolls for this hero skip it until
			// clearNotAppliedRareSkillData deletes droppedRareSkills.
			heroSkillDropControl.markSkillAsDropped(newSkill);
		}

		/// <summary>
		/// Commits the pending roll. Throws if the hero is missing, is not rare according to
		/// checkRareHero(defId, false), or has no notAppliedRareSkill.
		/// </summary>
		public virtual void setRareSkill(int heroId) {
			object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object ownedHeroes = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "heroes", 138740456, true) : null);
			object hero = ((ownedHeroes != null) ? global::haxe.root.Reflect.@field(ownedHeroes, global::haxe.root.Std.@string(heroId)) : null);
			if ((hero == null)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/RareHeroModule.hx:141: characters 17-64)");
			}

			if (!(this.context.modules.heroes.queries.checkRareHero(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)), false))) {
				throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Попытка назначить дополнительный скилл не редкому герою c defId = ", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true))));
			}

			object currentSelfData = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			object currentHeroes = ((currentSelfData != null) ? global::haxe.lang.Runtime.getField(currentSelfData, "heroes", 138740456, true) : null);
			object currentHero = ((currentHeroes != null) ? global::haxe.root.Reflect.@field(currentHeroes, global::haxe.root.Std.@string(heroId)) : null);
			string notAppliedRareSkill = ((currentHero != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(currentHero, "notAppliedRareSkill", 2004517701, true)) : null);
			if ((notAppliedRareSkill == null)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/RareHeroModule.hx:145: characters 38-105)");
			}

			// The value is taken before clearNotAppliedRareSkillData runs, because that call
			// deletes the pending field.
			string newRareSkillId = global::haxe.lang.Runtime.toString(global::evtedor.core.CopyObject.copyObjectDynamic(notAppliedRareSkill));
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.root.Std.@string(heroId), "rareSkillId"}), ((object) (newRareSkillId) ));
			// Resets the reroll counter, so the next change is priced from the first entry again
			// and draws from the full pool.
			this.clearNotAppliedRareSkillData(heroId);
			object updatedSelfData = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			// Only when the player has a clanId is updateClanHeroRareSkill queued with the hero id
			// on the transaction change list.
			if ((((updatedSelfData != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(updatedSelfData, "clanId", 84724049, true)) : null) != null)) {
				this.context.modules.transaction.changes.push(global::evtedor.core.Change.ExecuteServerCommand("updateClanHeroRareSkill", new global::haxe.root.Array(new object[]{heroId})));
			}
		}

		/// <summary>
		/// Sets rareSkillChangeNumber back to 0 and deletes both the pending roll and the
		/// dropped-skill list for this hero.
		/// </summary>
		public virtual void clearNotAppliedRareSkillData(int heroId) {
			this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.root.Std.@string(heroId), "rareSkillChangeNumber"}), ((object) (0) ));
			this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.root.Std.@string(heroId), "notAppliedRareSkill"}));
			this.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.root.Std.@string(heroId), "droppedRareSkills"}));
		}

		/// <summary>
		/// Reflective write by field-name hash. Only context is handled here; any other name goes
		/// to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 427267567:
					{
						this.context = ((Context) (value) );
						return value;
					}
					
					default:
					{
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
			}
		}

		/// <summary>
		/// Reflective read by name hash. Method names return a Closure bound to this instance;
		/// context returns the field itself.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 997954562:
					{
						return new global::haxe.lang.Closure(this, "clearNotAppliedRareSkillData", 997954562);
					}
					
					case 936646925:
					{
						return new global::haxe.lang.Closure(this, "setRareSkill", 936646925);
					}
					
					case 1803083414:
					{
						return new global::haxe.lang.Closure(this, "getRandomRareSkill", 1803083414);
					}
					
					case 1562562016:
					{
						return new global::haxe.lang.Closure(this, "getSkillFilters", 1562562016);
					}
					
					case 2120864508:
					{
						return new global::haxe.lang.Closure(this, "changeRandomRareSkill", 2120864508);
					}
					
					case 58187743:
					{
						return new global::haxe.lang.Closure(this, "sacrificeHeroesForRareSkill", 58187743);
					}
					
					case 400495824:
					{
						return new global::haxe.lang.Closure(this, "checkReceipt", 400495824);
					}
					
					case 1349755429:
					{
						return new global::haxe.lang.Closure(this, "bornRareHero", 1349755429);
					}
					
					case 427267567:
					{
						return this.context;
					}
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
			}
		}

		/// <summary>
		/// Reflective call by name hash, converting dynargs to each method's parameter types. Void
		/// methods break out and return null; getSkillFilters returns its array.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 997954562:
					{
						this.clearNotAppliedRareSkillData(global::haxe.lang.Runtime.toInt(dynargs[0]));
					}
					break;
					
					case 936646925:
					{
						this.setRareSkill(global::haxe.lang.Runtime.toInt(dynargs[0]));
					}
					break;
					
					case 1803083414:
					{
						this.getRandomRareSkill(global::haxe.lang.Runtime.toInt(dynargs[0]), ((global::haxe.root.Array) (dynargs[1]) ));
					}
					break;
					
					case 1562562016:
					{
						return this.getSkillFilters(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
					
					case 2120864508:
					{
						this.changeRandomRareSkill(global::haxe.lang.Runtime.toInt(dynargs[0]));
					}
					break;
					
					case 58187743:
					{
						this.sacrificeHeroesForRareSkill(global::haxe.lang.Runtime.toInt(dynargs[0]), ((global::haxe.root.Array) (dynargs[1]) ), global::haxe.lang.Runtime.toDouble(dynargs[2]), global::haxe.lang.Runtime.toBool(dynargs[3]));
					}
					break;
					
					case 400495824:
					{
						this.checkReceipt(global::haxe.lang.Runtime.toString(dynargs[0]), ((global::haxe.root.Array) (dynargs[1]) ));
					}
					break;
					
					case 1349755429:
					{
						this.bornRareHero(global::haxe.lang.Runtime.toString(dynargs[0]), ((global::haxe.root.Array) (dynargs[1]) ), global::haxe.lang.Runtime.toDouble(dynargs[2]));
					}
					break;
					
					default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
					
				}
				return default(object);
			}
		}

		/// <summary>
		/// Adds this class's only field to the reflected field names before the base class adds its
		/// own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("context");
			base.__hx_getFields(baseArr);
		}

	}

}
