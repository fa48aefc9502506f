/*
 * Manages a hero's skill slots, which live in context.storage.data under self.heroes keyed by the
 * hero id as a string. Sacrificing heroes to open a slot first checks a fuse total, then spends
 * the slot cost, removes the sacrificed heroes and rolls a weighted random skill into the hero's
 * pending notAppliedSlotSkill. setSkillIntoSlot later moves that pending pick into skillSlots and
 * clears the pending data. The roll is narrowed by the restriction filters from getSkillFilters,
 * whose type filter comes from getHeroSkillType, and then by a drop control built for the hero.
 * The power and max-level methods read per-effect tables from defs heroSkills, iterSkillEffects
 * feeds a hero's base, rare and slot effects to callbacks, and the __hx_ methods give dynamic
 * access to the same members.
 */
using haxe.lang;
using System;

namespace evtedor.modules.heroes {
    /// <summary>
    /// Keeps no state of its own apart from context. Every read and write goes through
    /// context.storage (player data), context.defs (settings looked up by a path array) and sibling
    /// modules reached through context.modules.
    /// </summary>
    public class HeroSkillsModule : HxObject {
        /// <summary>
        /// Leaves context unset. An instance built this way needs context assigned, for example
        /// through __hx_setField, before any method runs, because every method dereferences it.
        /// </summary>
        public HeroSkillsModule(EmptyObject empty) {
        }

        /// <summary>
        /// Delegates to the static initializer, which only stores context.
        /// </summary>
        public HeroSkillsModule(Context context) {
            __hx_ctor_evtedor_modules_heroes_HeroSkillsModule(this, context);
        }

        /// <summary>
        /// Construction does nothing beyond keeping the reference, so defs and storage are read
        /// fresh on each method call and never cached.
        /// </summary>
        protected static void __hx_ctor_evtedor_modules_heroes_HeroSkillsModule(HeroSkillsModule __hx_this,
            Context context) {
            __hx_this.context = context;
        }

        /// <summary>
        /// Shared service hub. storage.data is the mutable player state, defs is the settings
        /// lookup, and modules gives access to the player, heroes, tutorial, transaction, expertise
        /// and event modules used below.
        /// </summary>
        public Context context;

        /// <summary>
        /// Opens a new skill slot on heroId by consuming the heroes in the heroes array. Each
        /// sacrificed hero is worth fusionCounter + 1 points, doubled when its defId matches the
        /// target's. If the total reaches skillSlotsSettings.skillSlotFuseCost, the method spends
        /// the slot cost (real currency allowed per spendReal), removes the sacrificed heroes at
        /// time and rolls a pending skill for the target. Example: sacrifices with fusionCounter 0
        /// and 2, where the second shares the target's defId, give 1 + (2 + 1) * 2 = 7.
        /// </summary>
        public virtual void sacrificeHeroesForSkillSlot(int heroId, global::haxe.root.Array heroes, double time,
            bool spendReal) {
            // An empty list would sum to 0, so it is rejected before any storage lookup.
            if (heroes.length == 0) {
                throw global::haxe.lang.HaxeException.wrap("Не выбраны герои для жертвы!");
            }

            // Walks self, then heroes, then the string key of heroId. A missing link at any level
            // yields null, which the check below reports.
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object selfHeroes = self != null
                ? global::haxe.lang.Runtime.getField(self, "heroes", 138740456, true)
                : null;
            object heroData = selfHeroes != null
                ? global::haxe.root.Reflect.@field(selfHeroes, global::haxe.root.Std.@string(((object) (heroId))))
                : null;
            // The target hero must exist. Otherwise the method throws before anything is spent or
            // removed.
            if (heroData == null) {
                throw global::haxe.lang.HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/heroes/HeroSkillsModule.hx:29: characters 20-67)");
            }

            object hero = heroData;
            // Running fuse total. default(int) starts it at 0.
            int sellCoets = default(int);
            int _g = 0;
            // Read-only pass that sums contributions without touching storage. Because of this, an
            // unknown sacrifice id throws before any resource is spent or any hero is removed.
            while (_g < heroes.length) {
                // Ids sit loosely typed in the array, so each one is converted with Runtime.toInt.
                int oldHeroId = ((int) (global::haxe.lang.Runtime.toInt(heroes.__get(_g++))));
                // Re-reads the storage path for every sacrificed id; nothing is cached between
                // iterations.
                object oldSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020,
                    true);
                object oldSelfHeroes = oldSelf != null
                    ? global::haxe.lang.Runtime.getField(oldSelf, "heroes", 138740456, true)
                    : null;
                object oldHeroData = oldSelfHeroes != null
                    ? global::haxe.root.Reflect.@field(oldSelfHeroes,
                        global::haxe.root.Std.@string(((object) (oldHeroId))))
                    : null;
                // A single unknown sacrifice id aborts the whole operation here.
                if (oldHeroData == null) {
                    throw global::haxe.lang.HaxeException.wrap(
                        "Value is null! (at src/evtedor/modules/heroes/HeroSkillsModule.hx:33: characters 33-89)");
                }

                object _this = oldHeroData;
                // Adds 1 to the hero's fusionCounter, so an unfused hero (counter 0) still
                // contributes 1 point.
                int fusionMultiplier = ((int) (global::haxe.lang.Runtime.getField_f(((object) (_this)),
                    "fusionCounter", 245947224, true))) + 1;
                // The defId values of the sacrificed hero and the target are compared as strings
                // on the next lines.
                var oldHeroDefId = ((string) (global::haxe.lang.Runtime.toString(
                    global::haxe.lang.Runtime.getField(((object) ((_this))), "defId", 1461859584, true)))
                );
                var currentHeroDefId = ((string) (global::haxe.lang.Runtime.toString(
                    global::haxe.lang.Runtime.getField(((object) ((hero))), "defId", 1461859584, true)))
                );
                // A sacrifice of the same kind as the target counts double. Example: counter 1
                // gives 2 points, or 4 points when the defIds match.
                if (oldHeroDefId == currentHeroDefId) {
                    fusionMultiplier *= 2;
                }

                sellCoets += fusionMultiplier;
            }

            // Threshold test: the slot opens when skillSlotFuseCost <= total. Example: with a cost
            // of 5, a total of 7 proceeds, while a total of 4 reaches the throwing else branch.
            if (global::haxe.lang.Runtime.toInt(this.context.defs._get(new global::haxe.root.Array(new object[] {
                    "skillSlotsSettings", "skillSlotFuseCost"
                }))) <= sellCoets) {
                // The cost object from defs is passed unchanged to spendResources.
                var skillSlotCost = ((object) (this.context.defs._get(new global::haxe.root.Array(new object[] {
                    "skillSlotsSettings", "skillSlotCost"
                }))));
                // Index used in the spend reason: the current number of filled slots, or 0 when
                // the hero has no skillSlots array yet. A hero with two filled slots gives
                // OpenSlotSkill(2).
                int slot = ((int) (0));
                var skillSlots = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                    ((object) (hero)), "skillSlots", 1302228324, true)));
                if (skillSlots != null) {
                    slot = skillSlots.length;
                }

                // Spending comes before hero removal and before the roll. If spendResources
                // throws, none of the steps below run.
                context.modules.player.spendResources(((object) skillSlotCost),
                    ((ResourceChangeReason) ResourceChangeReason.OpenSlotSkill(((int) (slot)))),
                    ((bool) (spendReal)), (null));
                // Second pass over the same list, which now removes each sacrificed hero, stamped
                // with time.
                int _g1 = ((int) (0));
                while (((_g1) < (heroes.length))) {
                    // Each id is converted with toInt again, as in the validation pass.
                    int heroToDeleteId = ((int) (global::haxe.lang.Runtime.toInt(heroes.__get(_g1++))));
                    context.modules.heroes.removeHero(((int) (heroToDeleteId)), ((double) (time)));
                }

                // Rolls the new skill for the target. The hero's skill type from defs feeds
                // getSkillFilters, and the resulting filters narrow the weighted pool inside
                // getRandomSlotSkill.
                getRandomSlotSkill(((int) (heroId)),
                    ((global::haxe.root.Array) (this.getSkillFilters(((string) (this.getHeroSkillType(
                        ((string) (global::haxe.root.Std.@string(((object) (heroId))))))))))));
            }
            else {
                // Reached when the summed fuse points fall below skillSlotFuseCost. At that point
                // nothing has been spent and no hero has been removed.
                throw global::haxe.lang.HaxeException.wrap("Суммарный фьюз героев меньше необходимого для открытия слота!");
            }
        }

        /// <summary>
        /// Builds the restriction list that getRandomSlotSkill applies in order. It always holds a
        /// headquarter-level restriction and a skill-type restriction for ofType. A
        /// LevelSkillRestriction is added only at tutorial stage skills1 (argument 0) or skills2
        /// (argument 3).
        /// </summary>
        public virtual global::haxe.root.Array getSkillFilters(string ofType) {
            global::haxe.root.Array filters = new global::haxe.root.Array(new object[] {
                new global::evtedor.modules.heroskills.restrictions.HeadquarterLevelSkillRestriction(
                    context.modules.mapStorage, context.modules.restrictions),
                new global::evtedor.modules.heroskills.restrictions.HeroSkillTypeRestriction(context.defs, ofType)
            });
            // tutorialStage is read from self. A missing self or stage leaves it null, and no
            // extra filter is added.
            object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            string tutorialStage = self != null
                ? global::haxe.lang.Runtime.toString(
                    global::haxe.lang.Runtime.getField(self, "tutorialStage", 1499459136, true))
                : null;
            if (tutorialStage != null) {
                // Only these two stage names add a third filter. Any other value leaves the two
                // base restrictions.
                switch (tutorialStage) {
                    case "skills1":
                        filters.push(new global::evtedor.modules.heroskills.restrictions.LevelSkillRestriction(0));
                        break;
                    case "skills2":
                        filters.push(new global::evtedor.modules.heroskills.restrictions.LevelSkillRestriction(3));
                        break;
                }
            }

            // A new array is built on every call, so appending to the result has no effect on
            // later calls.
            return filters;
        }

        /// <summary>
        /// Resolves a hero's skill type through three lookups: the hero's defId in storage, then
        /// defs heroes.&lt;defId&gt;.skillId, then defs heroSkills.&lt;skillId&gt;.type. The heroId
        /// argument is already the string key. A missing hero, hero def or skill def throws instead
        /// of returning null.
        /// </summary>
        public virtual string getHeroSkillType(string heroId) {
            object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object selfHeroes = self != null
                ? global::haxe.lang.Runtime.getField(self, "heroes", 138740456, true)
                : null;
            object hero = selfHeroes != null ? global::haxe.root.Reflect.@field(selfHeroes, heroId) : null;
            if (hero == null) {
                throw global::haxe.lang.HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/heroes/HeroSkillsModule.hx:74: characters 20-67)");
            }

            // Despite its name, this holds the hero definition from defs heroes. Only its skillId
            // field is read, on the next lookup.
            var skill = ((object) ((context.defs._get(new global::haxe.root.Array(new object[] {
                "heroes",
                global::haxe.lang.Runtime.toString(
                    global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true))
            }))))
            );
            if (skill == null) {
                throw global::haxe.lang.HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/heroes/HeroSkillsModule.hx:75: characters 23-66)");
            }

            var heroSkill = ((object) ((context.defs._get(new global::haxe.root.Array(new object[] {
                "heroSkills",
                global::haxe.lang.Runtime.toString(
                    global::haxe.lang.Runtime.getField(skill, "skillId", 857480140, true))
            }))))
            );
            if (heroSkill == null) {
                throw global::haxe.lang.HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/heroes/HeroSkillsModule.hx:76: characters 28-80)");
            }

            // This string is what HeroSkillTypeRestriction receives as ofType when
            // sacrificeHeroesForSkillSlot builds the filters.
            return ((string) (global::haxe.lang.Runtime.toString(
                global::haxe.lang.Runtime.getField(heroSkill, "type", 1292432058, true))));
        }

        /// <summary>
        /// Picks one entry from skillSlotsSettings.hqLevelWeights after all filters and the drop
        /// control have narrowed it. The pick's skillId and level are stored as the hero's
        /// notAppliedSlotSkill; skillSlots is not touched here. The same pick is then handed to the
        /// drop control's markSkillAsDropped.
        /// </summary>
        public virtual void getRandomSlotSkill(int heroId, global::haxe.root.Array filters) {
            // Reports tutorial progress for step skills0 first, so this call happens even if a
            // later step throws.
            context.modules.tutorial.makeStepProgress("skills0");
            var defaultFilteredWeights = ((global::haxe.root.Array) (context.defs._get(new global::haxe.root.Array(
                new object[] {"skillSlotsSettings", "hqLevelWeights"}))));
            // Shallow copy of the weight entries. The entry objects themselves are still the ones
            // held by defs.
            var filteredWeights = ((global::haxe.root.Array) (new global::haxe.root.Array(new object[] { })));
            {
                var _g = ((int) (0));
                // Copies every entry in order, so the copy starts with the same length as the defs
                // array.
                while (((_g) < (defaultFilteredWeights.length))) {
                    var el = ((object) (defaultFilteredWeights.__get(_g)));
                    _g = (((_g) + (1)));
                    filteredWeights.push(((object) (el)));
                }
            }
            {
                var _g = ((int) (0));
                // Filters run in list order, each keeping only the entries its restriction
                // accepts. Once the pool is empty, it stays empty for the remaining filters.
                while (((_g) < (filters.length))) {
                    int i = ((int) (((int) (_g))));
                    _g = (((_g) + (1)));
                    // The closure binds the restriction instance to its method named resolved, so
                    // Array.filter calls that method once per remaining entry.
                    filteredWeights = filteredWeights.filter(
                        (new global::haxe.lang.Closure(
                            ((global::evtedor.modules.heroskills.restrictions.HeroskillRestriction) (filters.__get(i))),
                            "resolved", 212892664)));
                }
            }

            // The drop control is built on the already filtered pool for this hero. The pool is
            // then replaced by the entries it reports as still available.
            var dropControl = new global::evtedor.modules.heroskills.sessiondrop.ItemSkillDropControl(context.storage,
                ((global::haxe.root.Array<object>) (filteredWeights)), ((int) (heroId)));
            filteredWeights = ((global::haxe.root.Array) (dropControl.availableWithoutDropped()));
            // Random source built from storage and heroId. It receives the final pool together
            // with skillSelector.
            var random = new evtedor.modules.heroes._HeroSkillsModule.HeroSkillsRandom(this.context.storage,
                ((int) (heroId)));
            // One selector instance is created lazily and kept in the static __hx_current, so
            // every call after the first reuses it.
            HeroSkillsModule_getRandomSlotSkill_91__Fun skillSelector;
            if (HeroSkillsModule_getRandomSlotSkill_91__Fun.__hx_current != null) {
                skillSelector = HeroSkillsModule_getRandomSlotSkill_91__Fun.__hx_current;
            }
            else {
                skillSelector = new HeroSkillsModule_getRandomSlotSkill_91__Fun();
                HeroSkillsModule_getRandomSlotSkill_91__Fun.__hx_current = skillSelector;
            }

            // The chosen entry must expose skillId and level, since both are read right after.
            var newHeroSkill = ((object) (random.weightedRandom(((global::haxe.root.Array) (
                filteredWeights)), skillSelector)));
            string newSkillId = global::haxe.lang.Runtime.toString(
                global::haxe.lang.Runtime.getField(newHeroSkill, "skillId", 857480140, true));
            // level is read as a number and truncated to int.
            int newSkillLevel = ((int) (global::haxe.lang.Runtime.getField_f(((object) (newHeroSkill)),
                "level", 1919096196, true)));
            // Stored as a new object with only skillId and level, so any other field of the weight
            // entry is left out. level goes into the float field array as a double.
            global::haxe.lang.DynamicObject newHeroSkillDynamic = new global::haxe.lang.DynamicObject(
                new int[] {857480140},
                new object[] {newSkillId},
                new int[] {1919096196},
                new double[] {newSkillLevel}
            );
            // Overwrites any earlier pending pick for this hero, so only the latest roll is kept.
            context.storage._set(
                new global::haxe.root.Array(new object[] {
                    "self", "heroes", global::haxe.root.Std.@string(((object) (heroId))), "notAppliedSlotSkill"
                }),
                ((object) ((global::haxe.lang.DynamicObject) (newHeroSkillDynamic)))
            );
            // The same object that was written to storage is passed to markSkillAsDropped.
            dropControl.markSkillAsDropped(((object) ((global::haxe.lang.DynamicObject) (newHeroSkillDynamic))));
        }

        /// <summary>
        /// Resets the hero's pending-roll data: skillSlotChangeNumber goes back to 0, and
        /// notAppliedSlotSkill and droppedSlotSkills are removed. setSkillIntoSlot calls this after
        /// committing a pick. Calling it directly discards a pending pick without placing it.
        /// </summary>
        public virtual void clearNotAppliedSlotSkillData(int heroId) {
            // Written as 0 rather than deleted, so the key still exists afterwards.
            context.storage._set(
                new global::haxe.root.Array(new object[] {
                    "self", "heroes", global::haxe.root.Std.@string(((object) (heroId))), "skillSlotChangeNumber"
                }),
                ((object) (0))
            );
            context.storage._delete(new global::haxe.root.Array(new object[] {
                "self", "heroes", global::haxe.root.Std.@string(((object) (heroId))), "notAppliedSlotSkill"
            }));
            context.storage._delete(new global::haxe.root.Array(new object[] {
                "self", "heroes", global::haxe.root.Std.@string(((object) (heroId))), "droppedSlotSkills"
            }));
        }

        /// <summary>
        /// Commits the hero's pending notAppliedSlotSkill into skillSlots at slotNumber. It then
        /// records expertise for the level change and may queue a ScientificRevenueDataChanged
        /// client event. After that it writes the new slots array, clears the pending data and
        /// emits AddHeroSkill. For a player with a clanId, it also queues the server command
        /// updateClanHeroSkillSlots.
        /// </summary>
        public virtual void setSkillIntoSlot(int heroId, int slotNumber) {
            // Upper bound check against maxSkillSlots. A slotNumber equal to that value is
            // rejected, so accepted indexes run up to maxSkillSlots - 1.
            if (slotNumber >= global::haxe.lang.Runtime.toInt(context.defs._get(new global::haxe.root.Array(
                    new object[] {"skillSlotsSettings", "maxSkillSlots"})))) {
                throw global::haxe.lang.HaxeException.wrap(
                    "Попытка заполнить слот скилла с номером больше максимального!");
            }

            object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object selfHeroes = self != null
                ? global::haxe.lang.Runtime.getField(self, "heroes", 138740456, true)
                : null;
            object heroData = selfHeroes != null
                ? global::haxe.root.Reflect.@field(selfHeroes, global::haxe.root.Std.@string(((object) (heroId))))
                : null;
            object notAppliedSlotSkill = heroData != null
                ? global::haxe.lang.Runtime.getField(heroData, "notAppliedSlotSkill", 1110497513, true)
                : null;
            // Without a pending pick there is nothing to place, so the method throws before any
            // change.
            if (notAppliedSlotSkill == null) {
                throw global::haxe.lang.HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/heroes/HeroSkillsModule.hx:150: characters 39-106)");
            }

            var heroToChange = ((object) (notAppliedSlotSkill));
            // The slot receives the result of copyObjectDynamic on the pending pick, not the
            // stored pending object itself.
            var heroSkill = ((object) (global::evtedor.core.CopyObject.copyObjectDynamic(((object) (heroToChange)))));
            // A value of -1 marks that no previous skill was replaced. It is what
            // addTalantExpertise receives when the hero had no slots or the pick was appended.
            int oldLevel = -1;
            // Starts empty and is used as-is when the hero has no skillSlots array yet.
            global::haxe.root.Array newArray = ((global::haxe.root.Array) (new global::haxe.root.Array()));
            object slotsSelf = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object slotsSelfHeroes = slotsSelf != null
                ? global::haxe.lang.Runtime.getField(slotsSelf, "heroes", 138740456, true)
                : null;
            object slotsHero = slotsSelfHeroes != null
                ? global::haxe.root.Reflect.@field(slotsSelfHeroes,
                    global::haxe.root.Std.@string(((object) (heroId))))
                : null;
            // Branches on whether the hero already has a skillSlots array.
            if ((slotsHero != null
                    ? ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(slotsHero, "skillSlots",
                        1302228324, true)))
                    : null) != null) {
                object currentSelf = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020,
                    true);
                object currentSelfHeroes = currentSelf != null
                    ? global::haxe.lang.Runtime.getField(currentSelf, "heroes", 138740456, true)
                    : null;
                object currentHero = currentSelfHeroes != null
                    ? global::haxe.root.Reflect.@field(currentSelfHeroes,
                        global::haxe.root.Std.@string(((object) (heroId))))
                    : null;
                global::haxe.root.Array currentSkillSlots = currentHero != null
                    ? ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(currentHero, "skillSlots",
                        1302228324, true)))
                    : null;
                // The array was just seen as non-null; this re-read guards the same path again.
                if (currentSkillSlots == null) {
                    throw global::haxe.lang.HaxeException.wrap(
                        "Value is null! (at src/evtedor/modules/heroes/HeroSkillsModule.hx:155: characters 37-95)");
                }

                // Edits the copyObjectDynamic result of the slots array. The new array reaches
                // storage only through the _set call further down.
                newArray =
                    ((global::haxe.root.Array) (global::evtedor.core.CopyObject.copyObjectDynamic(
                        ((object) (currentSkillSlots)))));
                // Append case: with 2 filled slots (length - 1 = 1), slotNumber 2 or 3 both push
                // to index 2, so the array never gets gaps. Replace case: slotNumber 0 or 1
                // overwrites that entry.
                if (((newArray.length) - 1) < slotNumber) {
                    newArray.push(((object) (heroSkill)));
                }
                else {
                    // oldLevel takes the level of the entry being replaced, truncated to int.
                    oldLevel = ((int) (global::haxe.lang.Runtime.getField_f(
                        ((object) (newArray.__get(slotNumber))), "level", 1919096196, true)));
                    newArray.__set(slotNumber, ((object) (heroSkill)));
                }
            }
            else {
                // else if nothing in slots
                newArray.push(((object) (heroSkill)));
            }

            // The hero's defId is read only to label the stat's SetSlotSkill reason. A missing
            // hero or defId throws here, before any storage write.
            object statSelf = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            object statSelfHeroes = statSelf != null
                ? global::haxe.lang.Runtime.getField(statSelf, "heroes", 138740456, true)
                : null;
            object statHero = statSelfHeroes != null
                ? global::haxe.root.Reflect.@field(statSelfHeroes,
                    global::haxe.root.Std.@string(((object) (heroId))))
                : null;
            string heroDefId = statHero != null
                ? global::haxe.lang.Runtime.toString(
                    global::haxe.lang.Runtime.getField(statHero, "defId", 1461859584, true))
                : null;
            if (heroDefId == null) {
                throw global::haxe.lang.HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/heroes/HeroSkillsModule.hx:166: characters 81-134)");
            }

            // The same stat object is passed to addTalantExpertise and then has its params checked
            // below.
            var stat = ((object) (context.modules.player.createResourceChangeStat(
                ((ResourceChangeReason) ResourceChangeReason.SetSlotSkill(((string) (heroDefId)))))));
            // Expertise goes from oldLevel to the placed skill's level, with true as the fourth
            // argument.
            this.context.modules.heroExpertise.addTalantExpertise(((int) (heroId)), ((int) (oldLevel)),
                ((int) (global::haxe.lang.Runtime.getField_f(((object) (heroSkill)), "level", 1919096196, true))),
                ((bool) (true)), ((object) (stat)));

            // The transaction manager's changes list collects follow-up work for the current
            // command.
            var transactionManager = ((evtedor.core.TransactionManager) (context.modules.transaction));
            // The stat is converted and queued as a ScientificRevenueDataChanged client event only
            // when StatUtils.checkParams accepts its params.
            if (StatUtils.checkParams(global::haxe.lang.Runtime.getField(((object) (stat)), "params", 1836776262,
                    true))) {
                var _this = ((global::haxe.root.Array) (evtedor.scientificRevenue.ScientificRevenueConverter
                    .convertPlayerStat(((object) (stat)))));
                transactionManager.changes.push(((global::evtedor.core.Change) (global::evtedor.core.Change.ClientEvent(
                    ((global::evtedor.client.ClientEvent) (
                        global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(
                            ((global::haxe.root.Array) (_this)
                            )))))))
                );
            }

            // The slots write comes after the expertise and stat steps, so a throw in either of
            // those leaves skillSlots unchanged.
            context.storage._set(
                new global::haxe.root.Array(new object[] {
                    "self", "heroes", global::haxe.root.Std.@string(((object) (heroId))), "skillSlots"
                }),
                ((object) (newArray))
            );

            // Clearing after the write removes the pending pick, resets skillSlotChangeNumber and
            // deletes droppedSlotSkills.
            clearNotAppliedSlotSkillData(((int) (heroId)));
            // The event carries the hero id and the skillId of the placed skill.
            context.modules.commandEvents.events.push(((Event) (Event.AddHeroSkill(
                ((int) (heroId)),
                ((string) (global::haxe.lang.Runtime.toString(
                    global::haxe.lang.Runtime.getField(((object) (heroSkill)), "skillId", 857480140, true))))))));
            // Clan sync is queued only for players whose self has a clanId, and the command
            // carries just the hero id.
            object clanSelf = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
            if ((clanSelf != null
                    ? global::haxe.lang.Runtime.toString(
                        global::haxe.lang.Runtime.getField(clanSelf, "clanId", 84724049, true))
                    : null) != null)
                context.modules.transaction.changes.push(((global::evtedor.core.Change) (
                    global::evtedor.core.Change.ExecuteServerCommand(
                        ((string) ("updateClanHeroSkillSlots")),
                        ((global::haxe.root.Array) (new global::haxe.root.Array(new object[] { heroId })))))));
        }

        /// <summary>
        /// Returns the fuse-based value of one effect of a skill. The effect at effectIndex in
        /// heroSkills.&lt;skillId&gt;.effects is an object whose first field name picks the case.
        /// That field's fuseAddition array (abilAddBoost) or fuseMultiplier array (the others) is
        /// indexed by fusionCounter, clamped to the last entry. Example: fuseMultiplier [1, 1.2,
        /// 1.5] gives 1.2 for counter 1 and 1.5 for counter 5. explodeOnDeathBoost gives 0, and
        /// unknown kinds throw.
        /// </summary>
        public virtual double calculateSkillPower(string skillId, int fusionCounter, int effectIndex) {
            var effects = ((global::haxe.root.Array) (context.defs._get(
                new global::haxe.root.Array(new object[] {
                    "heroSkills",
                    skillId,
                    "effects"
                }))));
            if (effects == null) {
                throw global::haxe.lang.HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/heroes/HeroSkillsModule.hx:199: characters 16-68)");
            }

            // The caller supplies an effectIndex within the effects array.
            var skillEffect = ((object) (effects.__get(effectIndex)));
            // The switch uses only the first field name reported by Reflect.fields, so each effect
            // object carries a single key naming its kind.
            switch (
                global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(((object) (skillEffect))).__get(0)))
            {
                case "abilAddBoost":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "abilAddBoost", 622336102, true)));
                    var fuseAddition = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "fuseAddition", 881861053, true)));
                    // abilAddBoost entries are read with toInt, so a fractional value is truncated
                    // before being returned as a double; 2.7 becomes 2.0.
                    return ((double) (fusionCounter >= fuseAddition.length
                        ? global::haxe.lang.Runtime.toInt(fuseAddition.__get(fuseAddition.length - 1))
                        : global::haxe.lang.Runtime.toInt(fuseAddition.__get(fusionCounter))));
                }
                case "abilMultBoost":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "abilMultBoost", 1629511023, true)));
                    var fuseMultiplier = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "fuseMultiplier", 1251020418, true)));
                    // Clamp pattern shared by every multiplier case: a counter at or past the
                    // array length uses the last entry, and counter 0 uses the first.
                    return ((double) (fusionCounter >= fuseMultiplier.length
                        ? global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fuseMultiplier.length - 1))
                        : global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fusionCounter))));
                }
                case "energyGainIncrease":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "energyGainIncrease", 2084962377, true)));
                    var fuseMultiplier = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "fuseMultiplier", 1251020418, true)));
                    return ((double) (fusionCounter >= fuseMultiplier.length
                        ? global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fuseMultiplier.length - 1))
                        : global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fusionCounter))));
                }
                // This effect kind reads no fuse table; its power is fixed at 0.
                case "explodeOnDeathBoost":
                {
                    return 0.0;
                }
                case "rangeActionArmor":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "rangeActionArmor", 710914092, true)));
                    var fuseMultiplier = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "fuseMultiplier", 1251020418, true)));
                    return ((double) (fusionCounter >= fuseMultiplier.length
                        ? global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fuseMultiplier.length - 1))
                        : global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fusionCounter))));
                }
                case "rangeBuildingBoost":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "rangeBuildingBoost", 1528064018, true)));
                    var fuseMultiplier = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "fuseMultiplier", 1251020418, true)));
                    return ((double) (fusionCounter >= fuseMultiplier.length
                        ? global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fuseMultiplier.length - 1))
                        : global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fusionCounter))));
                }
                case "rangeUnitArmor":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "rangeUnitArmor", 1551880158, true)));
                    var fuseMultiplier = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "fuseMultiplier", 1251020418, true)));
                    return ((double) (fusionCounter >= fuseMultiplier.length
                        ? global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fuseMultiplier.length - 1))
                        : global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fusionCounter))));
                }
                case "resGenIncrease":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "resGenIncrease", 664142578, true)));
                    var fuseMultiplier = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "fuseMultiplier", 1251020418, true)));
                    return ((double) (fusionCounter >= fuseMultiplier.length
                        ? global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fuseMultiplier.length - 1))
                        : global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fusionCounter))));
                }
                case "rewardIncrease":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "rewardIncrease", 1266981457, true)));
                    var fuseMultiplier = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "fuseMultiplier", 1251020418, true)));
                    return ((double) (fusionCounter >= fuseMultiplier.length
                        ? global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fuseMultiplier.length - 1))
                        : global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fusionCounter))));
                }
                case "safeboxIncrease":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "safeboxIncrease", 741397696, true)));
                    var fuseMultiplier = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "fuseMultiplier", 1251020418, true)));
                    return ((double) (fusionCounter >= fuseMultiplier.length
                        ? global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fuseMultiplier.length - 1))
                        : global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fusionCounter))));
                }
                case "temporaryBuffCellConsumableIncrease":
                {
                    var effect = ((object) (global::haxe.lang.Runtime.getField(((object) (skillEffect)),
                        "temporaryBuffCellConsumableIncrease", 1229996267, true)));
                    var fuseMultiplier = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "fuseMultiplier", 1251020418, true)));
                    return ((double) (fusionCounter >= fuseMultiplier.length
                        ? global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fuseMultiplier.length - 1))
                        : global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fusionCounter))));
                }
                case "unitBoost":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "unitBoost", 903556607, true)));
                    var fuseMultiplier = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "fuseMultiplier", 1251020418, true)));
                    return ((double) (fusionCounter >= fuseMultiplier.length
                        ? global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fuseMultiplier.length - 1))
                        : global::haxe.lang.Runtime.toDouble(fuseMultiplier.__get(fusionCounter))));
                }
                // Any effect name not listed here, including a kind present only in defs, throws.
                default:
                {
                    throw global::haxe.lang.HaxeException.wrap("invalid choice");
                }
            }
        }

        /// <summary>
        /// Returns how many slot levels one effect defines. That is the length of slotLevelAddition
        /// for abilAddBoost, the length of slotLevelMultipliers for the other listed kinds, and 0
        /// for explodeOnDeathBoost. Example: a 4-entry table gives 4, which matches the levels 0 to
        /// 3 that calculateSlotSkillPower reads without clamping.
        /// </summary>
        public virtual int geHeroSkillMaxLevel(string skillId, int effectIndex) {
            var effects = ((global::haxe.root.Array) (context.defs._get(
                new global::haxe.root.Array(new object[] {"heroSkills", skillId, "effects"}))));
            if (effects == null) {
                throw global::haxe.lang.HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/heroes/HeroSkillsModule.hx:243: characters 16-68)");
            }

            // Dispatches on the first field name, as the power methods do. The case list mirrors
            // calculateSlotSkillPower, so each kind with a table also reports a max level.
            var skillEffect = ((object) (effects.__get(effectIndex)));
            switch (
                global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(((object) (skillEffect))).__get(0)))
            {
                case "abilAddBoost":
                {
                    return ((int) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (global::haxe.lang.Runtime.getField(((object) (skillEffect)), "abilAddBoost", 622336102, true))), "slotLevelAddition", 349728194, true)))).length);
                }
                case "abilMultBoost":
                {
                    return ((int) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (global::haxe.lang.Runtime.getField(((object) (skillEffect)), "abilMultBoost", 1629511023, true))), "slotLevelMultipliers", 815327436, true)))).length);
                }
                case "energyGainIncrease":
                {
                    return ((int) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (global::haxe.lang.Runtime.getField(((object) (skillEffect)), "energyGainIncrease", 2084962377, true))), "slotLevelMultipliers", 815327436, true)))).length);
                }
                case "explodeOnDeathBoost":
                {
                    return 0;
                }
                case "rangeActionArmor":
                {
                    return ((int) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (global::haxe.lang.Runtime.getField(((object) (skillEffect)), "rangeActionArmor", 710914092, true))), "slotLevelMultipliers", 815327436, true)))).length);
                }
                case "rangeBuildingBoost":
                {
                    return ((int) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (global::haxe.lang.Runtime.getField(((object) (skillEffect)), "rangeBuildingBoost", 1528064018, true))), "slotLevelMultipliers", 815327436, true)))).length);
                }
                case "rangeUnitArmor":
                {
                    return ((int) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (global::haxe.lang.Runtime.getField(((object) (skillEffect)), "rangeUnitArmor", 1551880158, true))), "slotLevelMultipliers", 815327436, true)))).length);
                }
                case "resGenIncrease":
                {
                    return ((int) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (global::haxe.lang.Runtime.getField(((object) (skillEffect)), "resGenIncrease", 664142578, true))), "slotLevelMultipliers", 815327436, true)))).length);
                }
                case "rewardIncrease":
                {
                    return ((int) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (global::haxe.lang.Runtime.getField(((object) (skillEffect)), "rewardIncrease", 1266981457, true))), "slotLevelMultipliers", 815327436, true)))).length);
                }
                case "safeboxIncrease":
                {
                    return ((int) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (global::haxe.lang.Runtime.getField(((object) (skillEffect)), "safeboxIncrease", 741397696, true))), "slotLevelMultipliers", 815327436, true)))).length);
                }
                case "temporaryBuffCellConsumableIncrease":
                {
                    return ((int) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (global::haxe.lang.Runtime.getField(((object) (skillEffect)), "temporaryBuffCellConsumableIncrease", 1229996267, true))), "slotLevelMultipliers", 815327436, true)))).length);
                }
                case "unitBoost":
                {
                    return ((int) (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (global::haxe.lang.Runtime.getField(((object) (skillEffect)), "unitBoost", 903556607, true))), "slotLevelMultipliers", 815327436, true)))).length);
                }
                default:
                {
                    // Unknown effect kinds throw, the same as in the power methods.
                    throw global::haxe.lang.HaxeException.wrap("invalid choice");
                }
            }
        }

        /// <summary>
        /// Slot counterpart of calculateSkillPower. It indexes slotLevelAddition (abilAddBoost,
        /// truncated through toInt) or slotLevelMultipliers (the other kinds) by slotLevel, clamped
        /// to the last entry. Example: slotLevelMultipliers [1.1, 1.25] gives 1.1 at level 0 and
        /// 1.25 at level 1 or any higher level.
        /// </summary>
        public virtual double calculateSlotSkillPower(string skillId, int slotLevel, int effectIndex) {
            var effects = ((global::haxe.root.Array) (context.defs._get(
                new global::haxe.root.Array(new object[] {
                    "heroSkills",
                    skillId,
                    "effects"
                }))));
            if (effects == null) {
                throw global::haxe.lang.HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/heroes/HeroSkillsModule.hx:260: characters 16-68)");
            }

            var skillEffect = ((object) (effects.__get(effectIndex)));
            switch (
                global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(((object) (skillEffect))).__get(0)))
            {
                case "abilAddBoost":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "abilAddBoost", 622336102, true)));
                    var slotLevelAddition = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "slotLevelAddition", 349728194, true)));
                    // Levels at or past the table length reuse its last value. geHeroSkillMaxLevel
                    // reports that same length.
                    return ((double) (slotLevel >= slotLevelAddition.length
                        ? global::haxe.lang.Runtime.toInt(slotLevelAddition.__get(slotLevelAddition.length - 1))
                        : global::haxe.lang.Runtime.toInt(slotLevelAddition.__get(slotLevel))));
                }
                case "abilMultBoost":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "abilMultBoost", 1629511023, true)));
                    var slotLevelMultipliers = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "slotLevelMultipliers", 815327436, true)));
                    return ((double) (slotLevel >= slotLevelMultipliers.length
                        ? global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevelMultipliers.length - 1))
                        : global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevel))));
                }
                case "energyGainIncrease":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "energyGainIncrease", 2084962377, true)));
                    var slotLevelMultipliers = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "slotLevelMultipliers", 815327436, true)));
                    return ((double) (slotLevel >= slotLevelMultipliers.length
                        ? global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevelMultipliers.length - 1))
                        : global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevel))));
                }
                // Fixed at 0 with no table, matching the max level of 0 that geHeroSkillMaxLevel
                // reports for this kind.
                case "explodeOnDeathBoost":
                {
                    return 0.0;
                }
                case "rangeActionArmor":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "rangeActionArmor", 710914092, true)));
                    var slotLevelMultipliers = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "slotLevelMultipliers", 815327436, true)));
                    return ((double) (slotLevel >= slotLevelMultipliers.length
                        ? global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevelMultipliers.length - 1))
                        : global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevel))));
                }
                case "rangeBuildingBoost":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "rangeBuildingBoost", 1528064018, true)));
                    var slotLevelMultipliers = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "slotLevelMultipliers", 815327436, true)));
                    return ((double) (slotLevel >= slotLevelMultipliers.length
                        ? global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevelMultipliers.length - 1))
                        : global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevel))));
                }
                case "rangeUnitArmor":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "rangeUnitArmor", 1551880158, true)));
                    var slotLevelMultipliers = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "slotLevelMultipliers", 815327436, true)));
                    return ((double) (slotLevel >= slotLevelMultipliers.length
                        ? global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevelMultipliers.length - 1))
                        : global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevel))));
                }
                case "resGenIncrease":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "resGenIncrease", 664142578, true)));
                    var slotLevelMultipliers = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "slotLevelMultipliers", 815327436, true)));
                    return ((double) (slotLevel >= slotLevelMultipliers.length
                        ? global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevelMultipliers.length - 1))
                        : global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevel))));
                }
                case "rewardIncrease":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "rewardIncrease", 1266981457, true)));
                    var slotLevelMultipliers = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "slotLevelMultipliers", 815327436, true)));
                    return ((double) (slotLevel >= slotLevelMultipliers.length
                        ? global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevelMultipliers.length - 1))
                        : global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevel))));
                }
                case "safeboxIncrease":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "safeboxIncrease", 741397696, true)));
                    var slotLevelMultipliers = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "slotLevelMultipliers", 815327436, true)));
                    return ((double) (slotLevel >= slotLevelMultipliers.length
                        ? global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevelMultipliers.length - 1))
                        : global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevel))));
                }
                case "temporaryBuffCellConsumableIncrease":
                {
                    var effect = ((object) (global::haxe.lang.Runtime.getField(((object) (skillEffect)),
                        "temporaryBuffCellConsumableIncrease", 1229996267, true)));
                    var slotLevelMultipliers = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "slotLevelMultipliers", 815327436, true)));
                    return ((double) (slotLevel >= slotLevelMultipliers.length
                        ? global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevelMultipliers.length - 1))
                        : global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevel))));
                }
                case "unitBoost":
                {
                    var effect = ((object) (global::haxe.lang.Runtime
                        .getField(((object) (skillEffect)), "unitBoost", 903556607, true)));
                    var slotLevelMultipliers = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (effect)), "slotLevelMultipliers", 815327436, true)));
                    return ((double) (slotLevel >= slotLevelMultipliers.length
                        ? global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevelMultipliers.length - 1))
                        : global::haxe.lang.Runtime.toDouble(slotLevelMultipliers.__get(slotLevel))));
                }
                default:
                {
                    throw global::haxe.lang.HaxeException.wrap("invalid choice");
                }
            }
        }

        /// Processes each slot and normal skill effect
        public virtual void iterSkillEffects(object hero, global::haxe.lang.Function processNormalSkill,
            global::haxe.lang.Function processSlotSkill) {
            // Callbacks run in this order: every effect of the hero def's base skill, then every
            // effect of rareSkillId if the hero has one, then every effect of each slot skill.
            // Normal effects go to processNormalSkill with the effect; slot effects go to
            // processSlotSkill with the effect and the slot level. A missing def throws, possibly
            // after earlier callbacks have already run.
            var _gthis = ((evtedor.modules.heroes.HeroSkillsModule) (this));
            // Always top level skill
            var heroSkillId = ((string) (global::haxe.lang.Runtime.toString(this.context.defs._get(
                new global::haxe.root.Array(new object[] {
                    "heroes",
                    global::haxe.lang.Runtime.toString(
                        global::haxe.lang.Runtime.getField(((object) (hero)), "defId", 1461859584, true)),
                    "skillId"
                })))));
            // The base skill id comes from defs heroes.<defId>.skillId. A hero def without one
            // throws before any callback runs.
            if (heroSkillId == null) {
                throw global::haxe.lang.HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/heroes/HeroSkillsModule.hx:277: characters 23-74)");
            }

            int _g = ((int) (0));
            // The base skill def must exist as well; its effects array is then walked in order.
            var _g1 = ((object) (this.context.defs._get(new global::haxe.root.Array(new object[] {
                "heroSkills",
                heroSkillId
            }))));
            if (_g1 == null) {
                throw global::haxe.lang.HaxeException.wrap(
                    "Value is null! (at src/evtedor/modules/heroes/HeroSkillsModule.hx:279: characters 24-68)");
            }

            var _g2 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (_g1)), "effects",
                776725698, true)));
            while (_g < _g2.length) {
                var effect = ((object) (_g2.__get(_g++)));
                processNormalSkill.__hx_invoke1_o(default(double),
                    (effect));
            }

            // Top level rare skill
            var rareSkillId = ((string) (global::haxe.lang.Runtime.toString(
                global::haxe.lang.Runtime.getField(((object) (hero)), "rareSkillId", 1075329738, true))));
            // A null rareSkillId on the hero skips this block, but a set id with no def throws.
            if (rareSkillId != null) {
                int rareIndex = ((int) (0));
                var rareSkill = ((object) (_gthis.context.defs._get(new global::haxe.root.Array(new object[] {
                    "heroSkills",
                    rareSkillId
                }))));
                if (rareSkill == null) {
                    throw global::haxe.lang.HaxeException.wrap(
                        "Value is null! (at src/evtedor/modules/heroes/HeroSkillsModule.hx:283: characters 28-72)");
                }

                var rareEffects = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                    ((object) (rareSkill)), "effects", 776725698, true)));
                while (rareIndex < rareEffects.length) {
                    var rareEffect = ((object) (rareEffects.__get(rareIndex++)));
                    processNormalSkill.__hx_invoke1_o(default(double),
                        (((object) (rareEffect))));
                }
            }

            // Dynamic slot skills
            var skillSlots = ((global::haxe.root.Array) (global::haxe.lang.Runtime
                .getField(((object) (hero)), "skillSlots", 1302228324, true)));
            // When the array is absent, the slot stage is skipped, so the callbacks see only base
            // and rare effects.
            if (skillSlots != null)
                // It is possible that skill slots are not initalized
            {
                int slotIndex = ((int) (0));
                while (((slotIndex) < (skillSlots.length))) {
                    var slot = ((object) (skillSlots.__get(slotIndex)));
                    slotIndex = (((slotIndex) + (1)));
                    // Slot level and skill id
                    int effectIndex = ((int) (0));
                    // Each slot entry needs a skillId known to defs heroSkills. An unknown id
                    // throws partway through the iteration.
                    var slotSkill = ((object) (_gthis.context.defs._get(
                        new global::haxe.root.Array(new object[] {
                            "heroSkills",
                            global::haxe.lang.Runtime.toString(
                                global::haxe.lang.Runtime.getField(((object) (slot)), "skillId", 857480140, true))
                        }))));
                    if (slotSkill == null) {
                        throw global::haxe.lang.HaxeException.wrap(
                            "Value is null! (at src/evtedor/modules/heroes/HeroSkillsModule.hx:289: characters 32-81)");
                    }

                    var slotEffects = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(
                        ((object) (slotSkill)), "effects", 776725698, true)));
                    while (effectIndex < slotEffects.length) {
                        var effect = ((object) (slotEffects.__get(effectIndex++)));
                        // The slot's level, truncated to int, is passed as the second argument,
                        // with the same value for every effect of that slot's skill.
                        processSlotSkill.__hx_invoke2_o(default(double),
                            (((object) (effect))),
                            ((int) (global::haxe.lang.Runtime.getField_f(((object) (slot)), "level", 1919096196,
                                true))),
                            (((object) (global::haxe.lang.Runtime.undefined))));
                    }
                }
            }
        }

        /// <summary>
        /// Dynamic setter. Only context is handled here; every other field name goes to the base
        /// implementation.
        /// </summary>
        public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
            switch (hash) {
                // Case for the context field; the value is cast to Context and returned unchanged.
                case 427267567: {
                    this.context = ((global::evtedor.Context) (value));
                    return value;
                }

                default: {
                    return base.__hx_setField(@field, hash, value, handleProperties);
                }
            }
        }

        /// <summary>
        /// Dynamic getter. Each method name returns a Closure bound to this instance, and context
        /// returns the field value. Anything else is resolved by the base class, including its
        /// throwErrors handling.
        /// </summary>
        public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck,
            bool handleProperties) {
            switch (hash) {
                case 976162921: {
                    return (new global::haxe.lang.Closure(((object) (this)), "iterSkillEffects", ((int) (976162921))));
                }

                case 963933272: {
                    return (new global::haxe.lang.Closure(((object) (this)), "calculateSlotSkillPower", ((int) (963933272))));
                }

                case 2089974425: {
                    return (new global::haxe.lang.Closure(((object) (this)), "geHeroSkillMaxLevel", ((int) (2089974425))));
                }

                case 118681018: {
                    return (new global::haxe.lang.Closure(((object) (this)), "calculateSkillPower", ((int) (118681018))));
                }

                case 956661869: {
                    return (new global::haxe.lang.Closure(((object) (this)), "setSkillIntoSlot", ((int) (956661869))));
                }

                case 372738982: {
                    return (new global::haxe.lang.Closure(((object) (this)), "clearNotAppliedSlotSkillData", ((int) (372738982))));
                }

                case 909063226: {
                    return (new global::haxe.lang.Closure(((object) (this)), "getRandomSlotSkill", ((int) (909063226))));
                }

                case 1686885147: {
                    return (new global::haxe.lang.Closure(((object) (this)), "getHeroSkillType", ((int) (1686885147))));
                }

                case 1562562016: {
                    return (new global::haxe.lang.Closure(((object) (this)), "getSkillFilters", ((int) (1562562016))));
                }

                case 1036632831: {
                    return (new global::haxe.lang.Closure(((object) (this)), "sacrificeHeroesForSkillSlot", ((int) (1036632831))));
                }

                // Returns the current reference, which is null for an instance built with the
                // EmptyObject constructor until it is set.
                case 427267567: {
                    return ((object) (this.context));
                }

                default: {
                    return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
                }
            }
        }

        public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
            switch (hash) {
                case 976162921: {
                    this.iterSkillEffects((dynargs[0]),
                        (((global::haxe.lang.Function) (dynargs[1]))),
                        (((global::haxe.lang.Function) (dynargs[2]))));
                    break;
                }

                case 963933272: {
                    // The double result is boxed to object on return.
                    return this.calculateSlotSkillPower(global::haxe.lang.Runtime.toString(dynargs[0]),
                        ((int) (global::haxe.lang.Runtime.toInt(((object) (dynargs[1]))))),
                        ((int) (global::haxe.lang.Runtime.toInt(((object) (dynargs[2]))))));
                }

                case 2089974425: {
                    return (this.geHeroSkillMaxLevel(global::haxe.lang.Runtime.toString(dynargs[0]),
                        ((int) (global::haxe.lang.Runtime.toInt(((object) (dynargs[1])))))));
                }

                case 118681018: {
                    return this.calculateSkillPower(global::haxe.lang.Runtime.toString(dynargs[0]),
                        ((int) (global::haxe.lang.Runtime.toInt(((object) (dynargs[1]))))),
                        ((int) (global::haxe.lang.Runtime.toInt(((object) (dynargs[2]))))));
                }

                case 956661869: {
                    this.setSkillIntoSlot(((int) (global::haxe.lang.Runtime.toInt(((object) (dynargs[0]))))),
                        ((int) (global::haxe.lang.Runtime.toInt(((object) (dynargs[1]))))));
                    break;
                }

                case 372738982: {
                    this.clearNotAppliedSlotSkillData(
                        ((int) (global::haxe.lang.Runtime.toInt(((object) (dynargs[0]))))));
                    break;
                }

                case 909063226: {
                    this.getRandomSlotSkill(((int) (global::haxe.lang.Runtime.toInt(((object) (dynargs[0]))))),
                        ((global::haxe.root.Array) (dynargs[1])));
                    break;
                }

                case 1686885147: {
                    return this.getHeroSkillType(global::haxe.lang.Runtime.toString(dynargs[0]));
                }

                case 1562562016: {
                    return this.getSkillFilters(global::haxe.lang.Runtime.toString(dynargs[0]));
                }

                case 1036632831: {
                    // Argument order is heroId, heroes array, time, spendReal, so dynargs needs at
                    // least four entries.
                    this.sacrificeHeroesForSkillSlot(
                        ((int) (global::haxe.lang.Runtime.toInt(((object) (dynargs[0]))))),
                        ((global::haxe.root.Array) (dynargs[1])),
                        ((double) (global::haxe.lang.Runtime.toDouble(((object) (dynargs[2]))))),
                        ((bool) (global::haxe.lang.Runtime.toBool(((object) (dynargs[3]))))));
                    break;
                }

                default: {
                    return base.__hx_invokeField(@field, hash, dynargs);
                }
            }

            // Shared result for the void methods dispatched above.
            return null;
        }

        /// <summary>
        /// Adds context to the reported field list, then lets the base class append its own fields.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr) {
            baseArr.push("context");
            {
                base.__hx_getFields(((global::haxe.root.Array) (baseArr)));
            }
        }
    }
}
