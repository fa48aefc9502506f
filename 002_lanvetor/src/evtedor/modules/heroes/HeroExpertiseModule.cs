/*
 * Tracks a hero's expertise points and level in the player's stored data and turns boost, fuse and
 * talent progress into expertise gains. The boost, fuse and talent methods each sum point values
 * from definition tables and pass the total to addExpertise. addExpertise reads the hero from
 * storage, recomputes and caps the level, writes the results back and notifies listeners.
 * Optionally it also fills a shared free-point counter from which expertise cards are derived.
 * Cards are checked against that counter, then removed from it to be sold for resources or spent
 * on a hero, with stat and client events queued on the transaction.
 */
using System;
using haxe.lang;
using haxe.root;

namespace evtedor.modules.heroes
{
    /// <summary>
    /// Holds the game context and a list of listener functions; all state it changes lives in
    /// context.storage under the "self" branch.
    /// </summary>
    public class HeroExpertiseModule : global::haxe.lang.HxObject
    {
        
        
        /// <summary>
        /// Builds an instance without running the initializer, so context and expertiseLevelChanged
        /// stay null until set through __hx_setField or directly.
        /// </summary>
        public HeroExpertiseModule(global::haxe.lang.EmptyObject empty)
        {
        }
        
        
        /// <summary>
        /// Normal constructor: routes through the static initializer, which stores the context and
        /// creates an empty listener list.
        /// </summary>
        public HeroExpertiseModule(global::evtedor.Context context)
        {
            global::evtedor.modules.heroes.HeroExpertiseModule.__hx_ctor_evtedor_modules_heroes_HeroExpertiseModule(this, context);
        }
        
        
        /// <summary>
        /// Initializer shared by the constructor; it must run before any add method, because each
        /// one reads this.context and addExpertise iterates expertiseLevelChanged.
        /// </summary>
        protected static void __hx_ctor_evtedor_modules_heroes_HeroExpertiseModule(global::evtedor.modules.heroes.HeroExpertiseModule __hx_this, global::evtedor.Context context)
        {
            __hx_this.context = context;
            __hx_this.expertiseLevelChanged = new global::haxe.root.Array(new object[]{});
        }
        
        
        /// <summary>
        /// Gives access to storage, definition tables, other modules and the transaction change
        /// list.
        /// </summary>
        public global::evtedor.Context context;
        
        /// <summary>
        /// Functions called by addExpertise only when a hero's stored expertise level actually
        /// changes; each gets the new level as a double and an undefined second argument.
        /// </summary>
        public global::haxe.root.Array expertiseLevelChanged;
        
        /// <summary>
        /// Adds points to a hero's expertise and moves the level up to match. Throws if the hero id
        /// is not under self.heroes. With checkMaxExpertiseLevel, the level never exceeds the
        /// maxExpertiseLevel of the fuse entry indexed by the hero's fusionCounter. Points are
        /// stored even when the level is already at that cap. With addFreePoints, a scaled share of
        /// the points also goes into the shared free-point counter.
        /// </summary>
        public virtual void addExpertise(int heroId, int points, bool addFreePoints, bool checkMaxExpertiseLevel, object stat)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = ( (( self != null )) ? (global::haxe.lang.Runtime.getField(self, "heroes", 138740456, true)) : (null) );
            object heroValue = ( (( heroes != null )) ? (global::haxe.root.Reflect.field(heroes, global::haxe.root.Std.@string(heroId))) : (null) );
            object Hero = null;
            if (heroValue != null)
            {
                Hero = heroValue;
            }
            else
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroExpertiseModule.hx:20: characters 14-61)");
            }
            
            object expertiseLevelValue = global::haxe.lang.Runtime.getField(Hero, "expertiseLevel", 1578832691, true);
            // A hero with no stored level counts as -1, so a first gain always differs from it and
            // triggers the level write and listeners.
            int expertiseLevel = ( (( expertiseLevelValue != null )) ? (global::haxe.lang.Runtime.toInt(expertiseLevelValue)) : (-1) );
            this.context.defs._get(new global::haxe.root.Array(new object[]{"heroExpertiseLevels"}));
            // Picks the fuse definition for the hero's current fusionCounter; its
            // maxExpertiseLevel is the cap used below.
            object HeroFuseTemplateDef = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"heroFuses"}))) ).__get(((int) (global::haxe.lang.Runtime.getField_f(Hero, "fusionCounter", 245947224, true)) ));
            object expertisePointsValue = global::haxe.lang.Runtime.getField(Hero, "expertisePoints", 1282674068, true);
            // Missing stored points count as 0; the result is the new running total that gets
            // written back below.
            int expertisePoints = ( (( expertisePointsValue != null )) ? (global::haxe.lang.Runtime.toInt(expertisePointsValue)) : (0) ) + points;
            // Level recalculation is skipped only when capping is requested and the hero is
            // already at or above the cap. For example, with cap 5 and level 5 the points still
            // grow but the level stays at 5.
            if (( ! (checkMaxExpertiseLevel) || ((int) (global::haxe.lang.Runtime.getField_f(HeroFuseTemplateDef, "maxExpertiseLevel", 427002103, true)) ) > expertiseLevel ))
            {
                // Level is derived from the total points, not from the increment, so a large gain
                // can jump several levels at once.
                int newExpertiseLevel = this.context.modules.heroes.queries.getExpertiseLevel(expertisePoints);
                if (checkMaxExpertiseLevel)
                {
                    // Clamps the derived level, e.g. derived 7 with cap 5 gives 5.
                    newExpertiseLevel = ((int) (global::System.Math.Min(((double) (newExpertiseLevel) ), ((double) (((int) (global::haxe.lang.Runtime.getField_f(HeroFuseTemplateDef, "maxExpertiseLevel", 427002103, true)) )) ))) );
                }
                
                // Storage, ability slots and listeners are touched only on a real change, so
                // repeated gains inside one level cause no notifications.
                if (newExpertiseLevel != expertiseLevel)
                {
                    this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.root.Std.@string(heroId), "expertiseLevel"}), newExpertiseLevel);
                    // Runs after the new level is stored, so the slot update sees the new level.
                    this.context.modules.heroAbilities.updateHeroAbilitySlots(heroId);
                    {
                        int _g = 0;
                        global::haxe.root.Array _g1 = this.expertiseLevelChanged;
                        while (( _g < _g1.length ))
                        {
                            global::haxe.lang.Function f1 = ((global::haxe.lang.Function) (_g1.__get(_g)) );
                            ++ _g;
                            f1.__hx_invoke1_o(((double) (newExpertiseLevel) ), global::haxe.lang.Runtime.undefined);
                        }
                        
                    }
                    
                }
                
            }
            
            // Written after the level block on every call, including calls with 0 points.
            this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.root.Std.@string(heroId), "expertisePoints"}), expertisePoints);
            if (addFreePoints)
            {
                // Coefficient applied to the gained points before they enter the free-point
                // counter.
                double expertiseBonus = global::haxe.lang.Runtime.toDouble(this.context.defs._get(new global::haxe.root.Array(new object[]{"expertiseSettings", "freePointsCoef"})));
                object @value = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroBoostConsumables", "expertiseCard", "expertisePoints"}));
                // Points that make up one expertise card; a missing definition throws before the
                // counter is touched.
                int expertisePointsAtCard = 0;
                if (@value != null)
                {
                    expertisePointsAtCard = global::haxe.lang.Runtime.toInt(@value);
                }
                else
                {
                    throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroExpertiseModule.hx:46: characters 30-12" +
                    "0)");
                }
                
                object selfData = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
                object counterValue = ( (( selfData != null )) ? (global::haxe.lang.Runtime.getField(selfData, "freeExpertisePoints", 552114760, true)) : (null) );
                int counter = ( (( counterValue != null )) ? (global::haxe.lang.Runtime.toInt(counterValue)) : (0) );
                // Cast truncates the product, e.g. 45 points with coefficient 0.5 adds 22.
                int newValue = counter + ((int) (points * expertiseBonus) );
                this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "freeExpertisePoints"}), newValue);
                this.context.modules.tutorial.tryStartExpCardTutorial();
                // Cards are counter divided by card size; a card size of zero would make these
                // divisions throw. With card size 100, counter 180 and 25 added, prev is 1 and new
                // is 2.
                int prevCards = counter / expertisePointsAtCard;
                int newCards = newValue / expertisePointsAtCard;
                // Only whole cards crossed by this gain are recorded as received, e.g. going 180
                // to 205 records one card.
                if (newCards > prevCards)
                {
                    global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.receiveItem(stat, "expertiseCard", "consumable", newCards - prevCards);
                }
                
            }
            
            // Clan map heroes get a queued server command so the clan copy of the hero's expertise
            // is refreshed.
            if (this.context.modules.heroes.isClanMapHero(heroId))
            {
                this.context.modules.transaction.changes.push(global::evtedor.core.Change.ExecuteServerCommand("updateClanHeroExpertiseData", new global::haxe.root.Array(new object[]{heroId})));
            }
            
        }
        
        
        /// <summary>
        /// Converts boost progress into expertise by summing per-level expertisePoints of boost
        /// levels strictly above prevLevel and below boostLevel. Always adds them as
        /// free-point-earning expertise.
        /// </summary>
        public virtual void addBoostExpertise(int heroId, int prevLevel, bool checkMaxExpertiseLevel, object stat)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = ( (( self != null )) ? (global::haxe.lang.Runtime.getField(self, "heroes", 138740456, true)) : (null) );
            object heroValue = ( (( heroes != null )) ? (global::haxe.root.Reflect.field(heroes, global::haxe.root.Std.@string(heroId))) : (null) );
            object hero = null;
            if (heroValue != null)
            {
                hero = heroValue;
            }
            else
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroExpertiseModule.hx:63: characters 14-61)");
            }
            
            global::haxe.root.Array boostLevels = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"heroBoostLevels"}))) );
            // Caps at the last table index. E.g. hero level 5 with 100 entries gives 6, so the
            // loop sums entries from prevLevel+1 through 5.
            int boostLevel = ((int) (global::System.Math.Min(((double) (( ((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ) + 1 )) ), ((double) (( boostLevels.length - 1 )) ))) );
            int expertisePoints = 0;
            {
                int _g = prevLevel + 1;
                // If prevLevel+1 is not below boostLevel nothing is summed, and addExpertise still
                // runs with 0 points.
                while (( _g < boostLevel ))
                {
                    int i = _g++;
                    object boostLevelPoints = global::haxe.lang.Runtime.getField(boostLevels.__get(i), "expertisePoints", 1282674068, true);
                    // A boost level without expertisePoints adds nothing.
                    expertisePoints = ( expertisePoints + ( (( boostLevelPoints != null )) ? (global::haxe.lang.Runtime.toInt(boostLevelPoints)) : (0) ) );
                }
                
            }
            
            this.addExpertise(heroId, expertisePoints, true, checkMaxExpertiseLevel, stat);
        }
        
        
        /// <summary>
        /// Converts fuse progress into expertise by summing expertisePoints of heroFuses entries
        /// above prevFuse, up to the hero's current fusionCounter, capped at the last table index.
        /// Callers store the new fusionCounter first, as doFuse does.
        /// </summary>
        public virtual void addFuseExpertise(int heroId, int prevFuse, bool checkMaxExpertiseLevel, object stat)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = ( (( self != null )) ? (global::haxe.lang.Runtime.getField(self, "heroes", 138740456, true)) : (null) );
            object heroValue = ( (( heroes != null )) ? (global::haxe.root.Reflect.field(heroes, global::haxe.root.Std.@string(heroId))) : (null) );
            object hero = null;
            if (heroValue != null)
            {
                hero = heroValue;
            }
            else
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroExpertiseModule.hx:76: characters 14-61)");
            }
            
            global::haxe.root.Array fuseLevels = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"heroFuses"}))) );
            int expertisePoints = 0;
            // E.g. prevFuse 2 and fusionCounter 3 give fuseLevel 4, so only entry 3 is added; a
            // counter past the table end is treated as the last index.
            int fuseLevel = ( ((int) (global::System.Math.Min(((double) (((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) )) ), ((double) (( fuseLevels.length - 1 )) ))) ) + 1 );
            {
                int _g = prevFuse + 1;
                while (( _g < fuseLevel ))
                {
                    int i = _g++;
                    object fuseLevelDef = fuseLevels.__get(i);
                    expertisePoints = ( expertisePoints + ((int) (global::haxe.lang.Runtime.getField_f(fuseLevelDef, "expertisePoints", 1282674068, true)) ) );
                }
                
            }
            
            this.addExpertise(heroId, expertisePoints, true, checkMaxExpertiseLevel, stat);
        }
        
        
        /// <summary>
        /// Adds expertise for a talent level change using skillLevelPoints as totals per talent
        /// level. A prevTalantLevel of -1 means no earlier level, so the full value for the new
        /// level is added. A higher new level adds the difference. An equal or lower level adds
        /// nothing and makes no addExpertise call.
        /// </summary>
        public virtual void addTalantExpertise(int heroId, int prevTalantLevel, int newTalantLevel, bool checkMaxExpertiseLevel, object stat)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = ( (( self != null )) ? (global::haxe.lang.Runtime.getField(self, "heroes", 138740456, true)) : (null) );
            // Only checks that the hero exists; the hero object itself is read again inside
            // addExpertise.
            if (( ( (( heroes != null )) ? (global::haxe.root.Reflect.field(heroes, global::haxe.root.Std.@string(heroId))) : (null) ) == null ))
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroExpertiseModule.hx:89: characters 17-64)");
            }
            
            global::haxe.root.Array skillLevelPoints = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"expertiseSettings", "skillLevelPoints"}))) );
            if (prevTalantLevel == - 1)
            {
                this.addExpertise(heroId, global::haxe.lang.Runtime.toInt(skillLevelPoints.__get(newTalantLevel)), true, checkMaxExpertiseLevel, stat);
            }
            else
            {
                if (newTalantLevel > prevTalantLevel)
                {
                    // E.g. table values 10, 25, 45 with prev 0 and new 2 add 45 - 10 = 35 points.
                    this.addExpertise(heroId, global::haxe.lang.Runtime.toInt(skillLevelPoints.__get(newTalantLevel)) - global::haxe.lang.Runtime.toInt(skillLevelPoints.__get(prevTalantLevel)), true, checkMaxExpertiseLevel, stat);
                }
                
            }
            
        }
        
        
        /// <summary>
        /// Takes cardsCount cards out of the free-point counter and returns the points they
        /// represent. It does not check the balance itself; callers run checkExpertiseCardsCount
        /// first.
        /// </summary>
        public virtual int removeExpertiseCards(int cardsCount, object stat)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object counter = ( (( self != null )) ? (global::haxe.lang.Runtime.getField(self, "freeExpertisePoints", 552114760, true)) : (null) );
            object @value = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroBoostConsumables", "expertiseCard"}));
            if (@value == null)
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroExpertiseModule.hx:103: characters 26-10" +
                "0)");
            }
            
            object cardPoints = global::haxe.lang.Runtime.getField(@value, "expertisePoints", 1282674068, true);
            int expertisePointsAtCard = 0;
            if (cardPoints != null)
            {
                expertisePointsAtCard = global::haxe.lang.Runtime.toInt(cardPoints);
            }
            else
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroExpertiseModule.hx:104: characters 27-63)");
            }
            
            // E.g. 3 cards of 100 points each remove 300 points from the counter.
            int pointsToBaseExpertise = ( expertisePointsAtCard * cardsCount );
            // A missing counter is treated as 0 before subtracting.
            this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "freeExpertisePoints"}), ( ( (( counter != null )) ? (global::haxe.lang.Runtime.toInt(counter)) : (0) ) - pointsToBaseExpertise ));
            // Records the spent cards on the passed stat so the caller can turn it into revenue
            // events.
            global::evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.spendItem(stat, "expertiseCard", "consumable", cardsCount);
            return pointsToBaseExpertise;
        }
        
        
        /// <summary>
        /// Throws with a fixed message when the card count derived from the free-point counter is
        /// less than cardsCount; otherwise it returns without side effects.
        /// </summary>
        public virtual void checkExpertiseCardsCount(int cardsCount)
        {
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object counter = ( (( self != null )) ? (global::haxe.lang.Runtime.getField(self, "freeExpertisePoints", 552114760, true)) : (null) );
            int canSellCount = this.context.modules.player.playerQueries.getExpertiseCards(( (( counter != null )) ? (global::haxe.lang.Runtime.toInt(counter)) : (0) ));
            if (canSellCount < cardsCount)
            {
                throw global::haxe.lang.HaxeException.wrap("\u041f\u043e\u043f\u044b\u0442\u043a\u0430 \u043f\u043e\u0442\u0440\u0430\u0442\u0438\u0442\u044c \u0431\u043e\u043b\u044c\u0448\u0435 \u043a\u0430\u0440\u0442\u043e\u0447\u0435\u043a \u044d" +
                "\u043a\u0441\u043f\u0435\u0440\u0442\u0438\u0437\u044b, \u0447\u0435\u043c \u0438\u043c\u0435\u0435\u0442\u0441\u044f!!!");
            }
            
        }
        
        
        /// <summary>
        /// Sells cards for resources: checks the balance, removes the cards' points from the
        /// counter and adds sellCost multiplied by cardsCount. The removed points are not given to
        /// any hero.
        /// </summary>
        public virtual void sellExpertiseCard(int cardsCount)
        {
            // Runs before any storage write, so a failed check leaves the counter untouched.
            this.checkExpertiseCardsCount(cardsCount);
            object @value = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroBoostConsumables", "expertiseCard"}));
            if (@value == null)
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroExpertiseModule.hx:120: characters 16-90" +
                ")");
            }
            
            object stat = this.context.modules.player.createResourceChangeStat(global::evtedor.ResourceChangeReason.StorageItemSold(""));
            this.removeExpertiseCards(cardsCount, stat);
            global::evtedor.core.TransactionManager transact = this.context.modules.transaction;
            // Client revenue event is queued only when the stat's params pass
            // StatUtils.checkParams.
            if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(stat, "params", 1836776262, true)))
            {
                global::haxe.root.Array science = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
                if (( science.length >= 0 ))
                {
                    transact.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(science)));
                }
                
            }
            
            this.context.modules.player.addResources(global::evtedor.ResourceTools.mul(global::haxe.lang.Runtime.getField(@value, "sellCost", 605071103, true), cardsCount), global::evtedor.ResourceChangeReason.StorageItemSold("expertiseCard"));
        }
        
        
        /// <summary>
        /// Spends cards on a hero: checks the balance, handles the "expertiseCards0" tutorial
        /// stage, removes the cards' points and adds them to the hero capped at the fuse maximum.
        /// </summary>
        public virtual void spendExpertiseCards(int heroId, int cardsCount)
        {
            this.checkExpertiseCardsCount(cardsCount);
            bool first = false;
            object tutorialSelf = global::haxe.lang.Runtime.getField(this.context.modules.tutorial.context.storage.data, "self", 1280347020, true);
            string tutorialStage = ( (( tutorialSelf != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(tutorialSelf, "tutorialStage", 1499459136, true))) : (null) );
            // When the tutorial is currently at "expertiseCards0", the stage bookkeeping below is
            // skipped.
            if (( ( tutorialStage != null ) && ( tutorialStage == "expertiseCards0" ) ))
            {
                first = true;
            }
            
            if (( ! (first) ))
            {
                string stage = "expertiseCards0";
                object currentSelf = global::haxe.lang.Runtime.getField(this.context.modules.tutorial.context.storage.data, "self", 1280347020, true);
                string currentStage = ( (( currentSelf != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(currentSelf, "tutorialStage", 1499459136, true))) : (null) );
                if (( ( currentStage != null ) && ( currentStage == stage ) ))
                {
                    this.context.modules.tutorial.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "tutorialStage"}));
                }
                
                // Marks "expertiseCards0" as done in the tutorial storage.
                this.context.modules.tutorial.context.storage._set(new global::haxe.root.Array(new object[]{"self", "tutorialStagesDone", stage}), true);
            }
            
            object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object heroes = ( (( self != null )) ? (global::haxe.lang.Runtime.getField(self, "heroes", 138740456, true)) : (null) );
            object hero = ( (( heroes != null )) ? (global::haxe.root.Reflect.field(heroes, global::haxe.root.Std.@string(heroId))) : (null) );
            // The hero's defId names the boost reason; a missing hero or defId throws before any
            // cards are removed.
            string heroDefId = ( (( hero != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true))) : (null) );
            string defId = null;
            if (heroDefId != null)
            {
                defId = heroDefId;
            }
            else
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroExpertiseModule.hx:131: characters 19-72" +
                ")");
            }
            
            object stat = this.context.modules.player.createResourceChangeStat(global::evtedor.ResourceChangeReason.HeroBoost(defId));
            // Cards are removed first and their points passed on. addFreePoints is false, so spent
            // card points do not refill the free-point counter.
            this.addExpertise(heroId, this.removeExpertiseCards(cardsCount, stat), false, true, stat);
            global::evtedor.core.TransactionManager transact = this.context.modules.transaction;
            // Without valid stat params no revenue event is queued, but the expertise change above
            // has already been made.
            if (( ! (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(stat, "params", 1836776262, true))) ))
            {
                return;
            }
            
            global::haxe.root.Array science = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(stat);
            if (( science.length >= 0 ))
            {
                transact.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(science)));
            }
            
        }
        
        
        /// <summary>
        /// Dynamic field write: matches the hashed field name to expertiseLevelChanged or context
        /// and defers any other field to the base class.
        /// </summary>
        public override object __hx_setField(string @field, int hash, object @value, bool handleProperties)
        {
            unchecked
            {
                switch (hash)
                {
                    case 686285313:
                    {
                        this.expertiseLevelChanged = ((global::haxe.root.Array) (@value) );
                        return @value;
                    }
                    
                    
                    case 427267567:
                    {
                        this.context = ((global::evtedor.Context) (@value) );
                        return @value;
                    }
                    
                    
                    default:
                    {
                        return base.__hx_setField(@field, hash, @value, handleProperties);
                    }
                    
                }
                
            }
            
        }
        
        
        /// <summary>
        /// Dynamic field read: method names return a Closure bound to this instance, the two fields
        /// return their values, and anything else goes to the base class.
        /// </summary>
        public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            unchecked
            {
                switch (hash)
                {
                    case 452203088:
                    {
                        return new global::haxe.lang.Closure(this, "spendExpertiseCards", 452203088);
                    }
                    
                    
                    case 2044468239:
                    {
                        return new global::haxe.lang.Closure(this, "sellExpertiseCard", 2044468239);
                    }
                    
                    
                    case 1546064181:
                    {
                        return new global::haxe.lang.Closure(this, "checkExpertiseCardsCount", 1546064181);
                    }
                    
                    
                    case 568694198:
                    {
                        return new global::haxe.lang.Closure(this, "removeExpertiseCards", 568694198);
                    }
                    
                    
                    case 453485672:
                    {
                        return new global::haxe.lang.Closure(this, "addTalantExpertise", 453485672);
                    }
                    
                    
                    case 1182438863:
                    {
                        return new global::haxe.lang.Closure(this, "addFuseExpertise", 1182438863);
                    }
                    
                    
                    case 1159536367:
                    {
                        return new global::haxe.lang.Closure(this, "addBoostExpertise", 1159536367);
                    }
                    
                    
                    case 206726704:
                    {
                        return new global::haxe.lang.Closure(this, "addExpertise", 206726704);
                    }
                    
                    
                    case 686285313:
                    {
                        return this.expertiseLevelChanged;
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
            
        }
        
        
        /// <summary>
        /// Dynamic call: converts each dynargs entry to the parameter type and calls the matching
        /// method; only removeExpertiseCards returns a value.
        /// </summary>
        public override object __hx_invokeField(string @field, int hash, object[] dynargs)
        {
            unchecked
            {
                switch (hash)
                {
                    case 452203088:
                    {
                        this.spendExpertiseCards(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
                        break;
                    }
                    
                    
                    case 2044468239:
                    {
                        this.sellExpertiseCard(global::haxe.lang.Runtime.toInt(dynargs[0]));
                        break;
                    }
                    
                    
                    case 1546064181:
                    {
                        this.checkExpertiseCardsCount(global::haxe.lang.Runtime.toInt(dynargs[0]));
                        break;
                    }
                    
                    
                    case 568694198:
                    {
                        return this.removeExpertiseCards(global::haxe.lang.Runtime.toInt(dynargs[0]), ((object) (dynargs[1]) ));
                    }
                    
                    
                    case 453485672:
                    {
                        this.addTalantExpertise(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toBool(dynargs[3]), dynargs[4]);
                        break;
                    }
                    
                    
                    case 1182438863:
                    {
                        this.addFuseExpertise(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toBool(dynargs[2]), dynargs[3]);
                        break;
                    }
                    
                    
                    case 1159536367:
                    {
                        this.addBoostExpertise(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toBool(dynargs[2]), dynargs[3]);
                        break;
                    }
                    
                    
                    case 206726704:
                    {
                        this.addExpertise(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toBool(dynargs[2]), global::haxe.lang.Runtime.toBool(dynargs[3]), dynargs[4]);
                        break;
                    }
                    
                    
                    default:
                    {
                        return base.__hx_invokeField(@field, hash, dynargs);
                    }
                    
                }
                
                // Void methods fall through here and return null.
                return default(object);
            }
            
        }
        
        
        /// <summary>
        /// Adds this class's two field names before the base class's names.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr)
        {
            baseArr.push("expertiseLevelChanged");
            baseArr.push("context");
            base.__hx_getFields(baseArr);
        }
        
    }
}
