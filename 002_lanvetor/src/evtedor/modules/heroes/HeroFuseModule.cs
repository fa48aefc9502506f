/*
 * Fuses a hero: prices the next fuse step, spends its cost and advances the hero's fusion counter.
 * calculateHeroFuseCost reads the heroFuses entry after the current fusionCounter. It builds a
 * restriction bound to this hero plus material and bucks costs scaled for rare heroes. doFuse
 * checks and pays that cost and increments fusionCounter. It then hands the step to the expertise
 * module, keeps the hero's relative progress inside its current level, and notifies listeners.
 * Clan members also get a server command queued.
 */
using System;
using haxe.lang;
using haxe.root;

namespace evtedor.modules.heroes
{
    /// <summary>
    /// Holds the context and a list of functions called after each completed fuse with the updated
    /// hero.
    /// </summary>
    public class HeroFuseModule : global::haxe.lang.HxObject
    {
        
        
        /// <summary>
        /// Builds an instance without initializing fields; context and heroFuseChanged stay null
        /// until set.
        /// </summary>
        public HeroFuseModule(global::haxe.lang.EmptyObject empty)
        {
        }
        
        
        /// <summary>
        /// Normal constructor: creates the empty listener list and stores the context.
        /// </summary>
        public HeroFuseModule(global::evtedor.Context context)
        {
            global::evtedor.modules.heroes.HeroFuseModule.__hx_ctor_evtedor_modules_heroes_HeroFuseModule(this, context);
        }
        
        
        protected static void __hx_ctor_evtedor_modules_heroes_HeroFuseModule(global::evtedor.modules.heroes.HeroFuseModule __hx_this, global::evtedor.Context context)
        {
            global::haxe.root.Array tmp = null;
            tmp = new global::haxe.root.Array(new object[]{});
            __hx_this.heroFuseChanged = tmp;
            __hx_this.context = context;
        }
        
        
        /// <summary>
        /// Gives access to storage, definitions, modules and transaction changes.
        /// </summary>
        public global::evtedor.Context context;
        
        /// <summary>
        /// Each function is called by doFuse with a default double and the hero object re-read from
        /// storage after fusing.
        /// </summary>
        public global::haxe.root.Array heroFuseChanged;
        
        /// <summary>
        /// Returns an object with restriction, consumables and bucks for the hero's next fuse step.
        /// Throws if the hero's template or skill type definition is missing, or if the step's
        /// restriction lacks heroLevel.
        /// </summary>
        public virtual object calculateHeroFuseCost(object hero)
        {
            object heroTemplateDef = this.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true))}));
            if (( heroTemplateDef == null ))
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroFuseModule.hx:49: characters 23-66" +
                ")");
            }
            
            global::haxe.root.Array fuseSettings = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"heroFuses"}))) );
            // The next step is fusionCounter + 1, so a hero with counter 0 is priced from entry 1.
            object currentTemplateFuse = fuseSettings.__get(( ((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) ) + 1 ));
            object cost = global::evtedor.core.CopyObject.copyObjectDynamic(global::haxe.lang.Runtime.getField(currentTemplateFuse, "restriction", 996864012, true));
            object heroLevel = global::haxe.lang.Runtime.getField(cost, "heroLevel", 783688490, true);
            if (( heroLevel == null ))
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroFuseModule.hx:55: characters 29-65)");
            }
            
            object heroIdValue = global::haxe.lang.Runtime.getField_f(hero, "heroId", 138734197, true);
            int level = ((int) (global::haxe.lang.Runtime.getField_f(heroLevel, "level", 1919096196, true)) );
            // Replaces the template level restriction with one naming this hero's heroId and the
            // required level, so the check targets this hero.
            object restriction = new global::haxe.lang.DynamicObject(new int[]{138734197}, new object[]{heroIdValue}, new int[]{1919096196}, new double[]{level});
            global::haxe.lang.Runtime.setField(cost, "heroLevel", 783688490, restriction);
            // Material costs differ by skill type, taken from the heroSkills entry of the
            // template's skillId.
            string skillType = global::haxe.lang.Runtime.toString(this.context.defs._get(new global::haxe.root.Array(new object[]{"heroSkills", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroTemplateDef, "skillId", 857480140, true)), "type"})));
            if (( skillType == null ))
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroFuseModule.hx:61: characters 29-86)");
            }
            
            // Non-rare heroes pay the template amounts unchanged.
            double rareHeroRate = 1;
            if (this.context.modules.heroes.queries.checkRareHero(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)), false))
            {
                rareHeroRate = global::haxe.lang.Runtime.toDouble(this.context.defs._get(new global::haxe.root.Array(new object[]{"rareHeroesSettings", "rareHeroCoefs", "fuseCoef"})));
            }
            
            object consumables = global::evtedor.core.CopyObject.copyObjectDynamic(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(currentTemplateFuse, "materials", 537638380, true), skillType));
            int keyIndex = 0;
            global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(consumables);
            while (( keyIndex < keys.length ))
            {
                string item = global::haxe.lang.Runtime.toString(keys.__get(keyIndex));
                ++ keyIndex;
                // Each material amount is scaled and truncated, e.g. 7 with coefficient 1.5
                // becomes 10.
                global::haxe.root.Reflect.setField(consumables, item, ((int) (( global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(consumables, item)) * rareHeroRate )) ));
            }
            
            // Bucks are scaled the same way, e.g. 200 with 1.5 gives 300.
            int bucks = ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(currentTemplateFuse, "bucksCost", 623346501, true)) ) * rareHeroRate )) );
            object result = new global::haxe.lang.DynamicObject(new int[]{996864012, 1021241968}, new object[]{cost, consumables}, new int[]{988171480}, new double[]{bucks});
            return result;
        }
        
        
        /// <summary>
        /// Performs one fuse step. free skips the bucks payment but consumables are still removed.
        /// Restrictions are checked before anything is spent, so an unmet restriction leaves the
        /// hero unchanged.
        /// </summary>
        public virtual void doFuse(int heroId, bool free, bool spendReal)
        {
            global::haxe.root.Array bosstLevels = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{"heroBoostLevels"}))) );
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
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroFuseModule.hx:81: characters 20-67)");
            }
            
            // Maximum level comes from the pre-fuse fusionCounter and decides whether the hero
            // counts as below max level.
            int heroMaxLevel = this.context.modules.heroes.queries.getMaxHeroLevel(((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) ));
            object fuseCost = this.calculateHeroFuseCost(hero);
            this.context.modules.restrictions.ensureRestrictionsMet(global::haxe.lang.Runtime.getField(fuseCost, "restriction", 996864012, true));
            // Reason label built from defId, "_fuse_" and the new counter, e.g. counter 2 gives
            // "<defId>_fuse_3".
            string abilityOwner = global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)), "_fuse_"), global::haxe.lang.Runtime.toString(((object) (( ((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) ) + 1 )) )));
            if (( ! (free) ))
            {
                this.context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("bucks", ((object) (((int) (global::haxe.lang.Runtime.getField_f(fuseCost, "bucks", 988171480, true)) )) )), global::evtedor.ResourceChangeReason.HeroFuse(abilityOwner), ((object) (spendReal) ), null);
            }
            
            this.context.modules.consumables.removeConsumables(global::haxe.lang.Runtime.getField(fuseCost, "consumables", 1021241968, true), global::evtedor.ResourceChangeReason.HeroFuse(abilityOwner));
            double rareHeroRate = 1;
            if (this.context.modules.heroes.queries.checkRareHero(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true)), false))
            {
                rareHeroRate = global::haxe.lang.Runtime.toDouble(this.context.defs._get(new global::haxe.root.Array(new object[]{"rareHeroesSettings", "rareHeroCoefs", "fuseCoef"})));
            }
            
            double expPart = 0;
            if (( ((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ) < heroMaxLevel ))
            {
                // Start of the current level's exp range, scaled by the same rare rate used for
                // the cost.
                int minExp = ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(bosstLevels.__get(((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) )), "requiredExp", 231610494, true)) ) * rareHeroRate )) );
                // Fraction of the way from this level's threshold to the next. E.g. thresholds 100
                // and 200 with exp 150 give 0.5.
                expPart = ( ((double) (( ((int) (global::haxe.lang.Runtime.getField_f(hero, "exp", 5049501, true)) ) - minExp )) ) / ((double) (( ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(bosstLevels.__get(( ((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ) + 1 )), "requiredExp", 231610494, true)) ) * rareHeroRate )) ) - minExp )) ) );
            }
            else
            {
                expPart = 0;
            }
            
            // Both values are read before storage is changed, so prev is the old counter and next
            // the stored new one.
            int prevTalantLevel = ((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) );
            int nextTalantLevel = ( ((int) (global::haxe.lang.Runtime.getField_f(hero, "fusionCounter", 245947224, true)) ) + 1 );
            // Must be stored before addFuseExpertise, which reads the new counter from storage to
            // decide which entries to sum.
            this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.root.Std.@string(((int) (global::haxe.lang.Runtime.getField_f(hero, "heroId", 138734197, true)) )), "fusionCounter"}), nextTalantLevel);
            object resourceChange = this.context.modules.player.createResourceChangeStat(global::evtedor.ResourceChangeReason.HeroFuse(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true))));
            // Grants expertise for the step just taken, capped at the fuse maximum; stat entries
            // go into resourceChange.
            this.context.modules.heroExpertise.addFuseExpertise(heroId, prevTalantLevel, true, resourceChange);
            global::evtedor.core.TransactionManager transact = this.context.modules.transaction;
            if (global::evtedor.modules.StatUtils.checkParams(global::haxe.lang.Runtime.getField(resourceChange, "params", 1836776262, true)))
            {
                global::haxe.root.Array science = global::evtedor.scientificRevenue.ScientificRevenueConverter.convertPlayerStat(resourceChange);
                if (( science.length >= 0 ))
                {
                    transact.changes.push(global::evtedor.core.Change.ClientEvent(global::evtedor.client.ClientEvent.ScientificRevenueDataChanged(science)));
                }
                
            }
            
            this.context.modules.commandEvents.events.push(global::evtedor.Event.FuseHero(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "defId", 1461859584, true))));
            int oldExp = 0;
            if (( ((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ) < heroMaxLevel ))
            {
                int minExp1 = ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(bosstLevels.__get(((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) )), "requiredExp", 231610494, true)) ) * rareHeroRate )) );
                // Rebuilds exp from the saved fraction. E.g. thresholds 100 and 200 with fraction
                // 0.5 give 150; the int casts truncate.
                oldExp = ( minExp1 + ((int) (( ( ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(bosstLevels.__get(( ((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) ) + 1 )), "requiredExp", 231610494, true)) ) * rareHeroRate )) ) - minExp1 ) * expPart )) ) );
            }
            else
            {
                // At max level the hero's exp is set to the current level's scaled threshold.
                oldExp = ((int) (( ((int) (global::haxe.lang.Runtime.getField_f(bosstLevels.__get(((int) (global::haxe.lang.Runtime.getField_f(hero, "level", 1919096196, true)) )), "requiredExp", 231610494, true)) ) * rareHeroRate )) );
            }
            
            this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.root.Std.@string(((int) (global::haxe.lang.Runtime.getField_f(hero, "heroId", 138734197, true)) )), "exp"}), oldExp);
            object fusedSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            object fusedHeroes = ( (( fusedSelf != null )) ? (global::haxe.lang.Runtime.getField(fusedSelf, "heroes", 138740456, true)) : (null) );
            // The hero is read again from storage after the writes above, so listeners get the
            // updated record.
            object fusedHeroValue = ( (( fusedHeroes != null )) ? (global::haxe.root.Reflect.field(fusedHeroes, global::haxe.root.Std.@string(((int) (global::haxe.lang.Runtime.getField_f(hero, "heroId", 138734197, true)) )))) : (null) );
            if (( fusedHeroValue == null ))
            {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroFuseModule.hx:133: characters 30-82)");
            }
            
            object fusedHero = fusedHeroValue;
            {
                int _g = 0;
                global::haxe.root.Array _g1 = this.heroFuseChanged;
                while (( _g < _g1.length ))
                {
                    global::haxe.lang.Function f1 = ((global::haxe.lang.Function) (_g1.__get(_g)) );
                    ++ _g;
                    // Listeners get no level value here, only the fused hero as the second
                    // argument.
                    f1.__hx_invoke1_o(default(double), fusedHero);
                }
                
            }
            
            object clanSelf = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
            // Any non-null clanId queues a server command carrying the heroId, the rebuilt exp and
            // the new fusion counter.
            if (( ( (( clanSelf != null )) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(clanSelf, "clanId", 84724049, true))) : (null) ) != null ))
            {
                this.context.modules.transaction.changes.push(global::evtedor.core.Change.ExecuteServerCommand("fuseClanHero", new global::haxe.root.Array(new object[]{global::haxe.lang.Runtime.getField_f(fusedHero, "heroId", 138734197, true), oldExp, nextTalantLevel})));
            }
            
        }
        
        
        /// <summary>
        /// Dynamic field write for heroFuseChanged and context; other names go to the base class.
        /// </summary>
        public override object __hx_setField(string @field, int hash, object @value, bool handleProperties)
        {
            unchecked
            {
                switch (hash)
                {
                    case 1923374457:
                    {
                        this.heroFuseChanged = ((global::haxe.root.Array) (@value) );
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
        /// Dynamic field read: method names return bound Closures, fields return their values,
        /// anything else goes to the base class.
        /// </summary>
        public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
        {
            unchecked
            {
                switch (hash)
                {
                    case 331912396:
                    {
                        return new global::haxe.lang.Closure(this, "doFuse", 331912396);
                    }
                    
                    
                    case 835755822:
                    {
                        return new global::haxe.lang.Closure(this, "calculateHeroFuseCost", 835755822);
                    }
                    
                    
                    case 1923374457:
                    {
                        return this.heroFuseChanged;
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
        /// Dynamic call for doFuse and calculateHeroFuseCost with arguments converted from dynargs;
        /// doFuse returns null.
        /// </summary>
        public override object __hx_invokeField(string @field, int hash, object[] dynargs)
        {
            unchecked
            {
                switch (hash)
                {
                    case 331912396:
                    {
                        this.doFuse(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toBool(dynargs[1]), global::haxe.lang.Runtime.toBool(dynargs[2]));
                        break;
                    }
                    
                    
                    case 835755822:
                    {
                        return this.calculateHeroFuseCost(((object) (dynargs[0]) ));
                    }
                    
                    
                    default:
                    {
                        return base.__hx_invokeField(@field, hash, dynargs);
                    }
                    
                }
                
                return default(object);
            }
            
        }
        
        
        /// <summary>
        /// Adds this class's two field names before the base class's names.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr)
        {
            baseArr.push("heroFuseChanged");
            baseArr.push("context");
            base.__hx_getFields(baseArr);
        }
        
    }
}
