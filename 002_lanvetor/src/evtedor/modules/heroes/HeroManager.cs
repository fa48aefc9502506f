/*
 * Creates player heroes in shared storage and exposes those operations to the dynamic field
 * system. addHero draws a new id from incrementHeroId and builds the hero record. It applies boost
 * data from the caller, or from definitions when none is passed, and stores the record under
 * self.heroes. It then grants expertise, may queue a revenue-stat client event on the transaction
 * and refreshes ability slots. All of this works through the shared context, which must be set
 * before either method runs.
 */
namespace evtedor.modules.heroes {
    public class HeroManager : global::haxe.lang.HxObject {
        /// <summary>
        /// Leaves context unset, so the public methods cannot be used until context is assigned.
        /// </summary>
        public HeroManager(global::haxe.lang.EmptyObject empty) {
        }
        
        /// <summary>
        /// Routes through the static constructor helper, which only stores the context.
        /// </summary>
        public HeroManager(global::evtedor.Context context) {
            global::evtedor.modules.heroes.HeroManager.__hx_ctor_evtedor_modules_heroes_HeroManager(this, context);
        }
        
        protected static void __hx_ctor_evtedor_modules_heroes_HeroManager(global::evtedor.modules.heroes.HeroManager __hx_this, global::evtedor.Context context) {
            __hx_this.context = context;
        }
        
        /// <summary>
        /// Reads self.lastHeroId from storage, treating a missing self or missing value as -1, then
        /// writes back and returns the next value. The first call on empty storage yields 0, and a
        /// stored 4 yields 5.
        /// </summary>
        public virtual int incrementHeroId() {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroId = ((self) != (default(object))) ? global::haxe.lang.Runtime.getField(self, "lastHeroId", 1394593131, true) : null;
            int heroId1 = (int) ((((heroId) != (default(object))) ? global::haxe.lang.Runtime.toInt(heroId) : -1) + (1));
            this.context.storage._set(new global::haxe.root.Array(new object[] {"self", "lastHeroId"}), heroId1);
            return heroId1;
        }
        
        
        /// <summary>
        /// Builds, stores and returns a new hero; boost may be null, in which case the definition's
        /// boost is used, and with no boost at all the hero keeps zeroed progress.
        /// </summary>
        public virtual object addHero(string heroDefId, double randomSeed, object boost) {
            int heroId = this.incrementHeroId();
            // Starts with heroDefId and five numeric fields: exp, fusionCounter and level start at
            // 0 (their hashes match the setters below), one holds heroId and one holds randomSeed
            // + heroId.
            object hero = new global::haxe.lang.DynamicObject(new int[] {1095891606, 1461859584, 1506215178}, new object[] {true, heroDefId, false}, new int[] {5049501, 138734197, 245947224, 841318947, 1919096196}, new double[] {0.0, heroId, 0.0, randomSeed + heroId, 0.0});
            if ((boost) == (default(object))) {
                boost = this.context.defs._get(new global::haxe.root.Array(new object[] {"heroes", heroDefId, "boost"}));
            }
            // A rare hero's required experience is scaled by a boostCoef from the rare-hero
            // settings, while other heroes use a factor of 1.
            double fusionValueK = 1.0;
            if (this.context.modules.heroes.queries.checkRareHero(heroDefId, false)) {
                fusionValueK = global::haxe.lang.Runtime.toDouble(this.context.defs._get(new global::haxe.root.Array(new object[] {"rareHeroesSettings", "rareHeroCoefs", "boostCoef"})));
            }
            if ((boost) != (default(object))) {
                object heroDef = boost;
                object fusionCounter = global::haxe.lang.Runtime.getField(heroDef, "fusionCounter", 245947224, true);
                // A missing fusionCounter or level in the boost becomes 0.
                global::haxe.lang.Runtime.setField_f(hero, "fusionCounter", 245947224, ((double) (((fusionCounter) != (default(object))) ? global::haxe.lang.Runtime.toInt(fusionCounter) : 0)));
                object level = global::haxe.lang.Runtime.getField(heroDef, "level", 1919096196, true);
                global::haxe.lang.Runtime.setField_f(hero, "level", 1919096196, ((double) (((level) != (default(object))) ? global::haxe.lang.Runtime.toInt(level) : 0)));
                // Level 0 keeps exp at 0; otherwise exp is heroBoostLevels[level].requiredExp
                // times the factor, truncated by the int cast. For example, 301 × 1.25 = 376.25
                // becomes 376.
                if (((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true))) > (0)) {
                    global::haxe.lang.Runtime.setField_f(hero, "exp", 5049501, (double) ((int) (((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[] {"heroBoostLevels"})))).__get(((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)))), "requiredExp", 231610494, true))) * fusionValueK)));
                }
                // Copies only skillId and level from each boost slot into a new array, so the
                // stored hero does not share the definition's slot objects.
                global::haxe.root.Array skillSlots = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(heroDef, "skillSlots", 1302228324, true)) );
                if ((skillSlots) != (default(global::haxe.root.Array))) {
                    global::haxe.root.Array skillSlotsHero = new global::haxe.root.Array(new object[] {});
                    int _g = 0;
                    while (((_g) < (skillSlots.length))) {
                        object skillSlotFromDef = skillSlots.__get(((int) (_g) ));
                        _g = (int) ((_g) + (1));
                        object skillSlotMapped = default(object);
                        string skillId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(skillSlotFromDef, "skillId", 857480140, true));
                        int level1 = ((int) (global::haxe.lang.Runtime.getField_f(skillSlotFromDef, "level", 1919096196, true)) );
                        skillSlotMapped = new global::haxe.lang.DynamicObject(new int[] {857480140}, new object[] {skillId}, new int[] {1919096196}, new double[] {level1});
                        skillSlotsHero.push(((object) (skillSlotMapped) ));
                    }
                    global::haxe.lang.Runtime.setField(hero, "skillSlots", 1302228324, ((object) (skillSlotsHero) ));
                }
            }
            // The key is the id as a string, so each id gets its own entry under self.heroes. The
            // record is written before the expertise calls and updateHeroAbilitySlots, which
            // receive only heroId.
            this.context.storage._set(new global::haxe.root.Array(new object[] {"self", "heroes", global::haxe.root.Std.@string(heroId)}), hero);
            if ((boost) != (default(object))) {
                object boost1 = boost;
                // One stat object, tagged with the NewHero reason, collects the resource changes
                // from every expertise call below.
                object stat = this.context.modules.player.createResourceChangeStat(ResourceChangeReason.NewHero(heroDefId));
                object expertisePoints = global::haxe.lang.Runtime.getField(boost1, "expertisePoints", 1282674068, true);
                // An explicit expertisePoints value replaces the per-source grants; without it,
                // boost, fuse and one talent grant per boost skill slot are added.
                if ((expertisePoints) != (default(object))) {
                    this.context.modules.heroExpertise.addExpertise(heroId, global::haxe.lang.Runtime.toInt(expertisePoints), true, false, stat);
                }
                else {
                    this.context.modules.heroExpertise.addBoostExpertise(heroId, -1, false, stat);
                    this.context.modules.heroExpertise.addFuseExpertise(heroId, -1, false, stat);
                    global::haxe.root.Array skillSlots1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(boost1, "skillSlots", 1302228324, true)) );
                    if ((skillSlots1) != (default(global::haxe.root.Array))) {
                        int _g1 = 0;
                        while (((_g1) < (skillSlots1.length))) {
                            object skillSlot = skillSlots1.__get(((int) (_g1) ));
                            _g1 = (int) ((_g1) + (1));
                            int level2 = ((int) (global::haxe.lang.Runtime.getField_f(skillSlot, "level", 1919096196, true)) );
                            // Each talent grant passes that slot's level from the boost data.
                            this.context.modules.heroExpertise.addTalantExpertise(heroId, -1, level2, false, stat);
                        }
                    }
                }
                global::evtedor.core.TransactionManager transactionManager = this.context.modules.transaction;
                // The converted stat is queued as a client event on the transaction's change list
                // only when its params pass the check.
                if (StatUtils.checkParams(global::haxe.lang.Runtime.getField(stat, "params", 1836776262, true))) {
                    global::haxe.root.Array statData = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
                    if ((statData.length) >= (0)) {
                        transactionManager.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(statData)));
                    }
                }
            }
            // Runs for every new hero, boosted or not, after the record is stored.
            this.context.modules.heroAbilities.updateHeroAbilitySlots(heroId);
            return hero;
        }
        
        /// <summary>
        /// Handles only the context field by hash, and passes any other name to the base object.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
            switch (hash) {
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
        }
        
        
        /// <summary>
        /// Method names return closures bound to this instance so callers can invoke them later;
        /// context returns the current reference.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            switch (hash) {
                case 21527227:
                {
                    return new global::haxe.lang.Closure(this, "addHero", 21527227);
                }
                
                case 427267567:
                {
                    return this.context;
                }
                
                case 458338820:
                {
                    return new global::haxe.lang.Closure(this, "incrementHeroId", 458338820);
                }
                
                default:
                {
                    return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                }
                
            }
        }
        
        
        /// <summary>
        /// Dynamic calls to addHero expect arguments in the order heroDefId, randomSeed, boost, and
        /// convert the first two to string and double.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, object[] dynargs) {
            switch (hash) {
                case 21527227:
                {
                    return this.addHero(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), dynargs[2]);
                }
                
                case 458338820:
                {
                    return this.incrementHeroId();
                }
                
                default:
                {
                    return base.__hx_invokeField(field, hash, dynargs);
                }
                
            }
        }
        
        
        /// <summary>
        /// Lists context ahead of the fields reported by the base class.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr) {
            baseArr.push("context");
            {
                base.__hx_getFields(baseArr);
            }
            
        }
        
        /// <summary>
        /// Provides storage, definitions and the other modules, and every method reads through it.
        /// </summary>
        public global::evtedor.Context context;
    }
}
