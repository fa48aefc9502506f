/*
 * Keeps an ordered list of HeroRestriction objects and checks a hero against each one. The hero is
 * looked up by id under self.heroes in the storage's data. validateHero and isHeroAllowed both
 * walk the list in insertion order and stop at the first restriction whose passes returns false.
 * validateHero reports that restriction's class name, while isHeroAllowed gives only false.
 * Restrictions are appended through addRestrinction. The remaining overrides let the Haxe runtime
 * read, set, list and call these members by name and hash.
 */
namespace evtedor.modules.npcChains.heroRestrictions {
    using System;
    
    
    public class HeroValidator : global::haxe.lang.HxObject {
        
        public HeroValidator(global::haxe.lang.EmptyObject empty) {
        }
        
        public HeroValidator(global::evtedor.core.DataStorage storage) {
            global::evtedor.modules.npcChains.heroRestrictions.HeroValidator.__hx_ctor_evtedor_modules_npcChains_heroRestrictions_HeroValidator(this, storage);
        }
        
        /// <summary>
        /// Shared constructor body. It starts with an empty restriction list, so every hero with an
        /// existing record passes until restrictions are added.
        /// </summary>
        protected static void __hx_ctor_evtedor_modules_npcChains_heroRestrictions_HeroValidator(global::evtedor.modules.npcChains.heroRestrictions.HeroValidator __hx_this, global::evtedor.core.DataStorage storage) {
            __hx_this.storage = storage;
            __hx_this.restrictions = new global::haxe.root.Array(new object[]{});
        }
        
        
        /// <summary>
        /// Evaluated in insertion order; duplicates are kept and each copy is checked again.
        /// </summary>
        public global::haxe.root.Array restrictions;
        
        public global::evtedor.core.DataStorage storage;
        
        /// <summary>
        /// Returns null when every restriction passes, including when the list is empty; otherwise
        /// it returns the class name of the first failing restriction. For example, with a level
        /// check added before a rank check and only the rank check failing, the rank restriction's
        /// class name comes back. The hero is fetched before the loop, so an unknown id throws even
        /// with no restrictions.
        /// </summary>
        public virtual string validateHero(string heroId) {
            object hero = this.getHero(heroId);
            int _g_current = 0;
            global::haxe.root.Array _g_array = this.restrictions;
            while (( _g_current < _g_array.length )) {
                global::evtedor.modules.npcChains.heroRestrictions.HeroRestriction r = ((global::evtedor.modules.npcChains.heroRestrictions.HeroRestriction) (_g_array.__get(_g_current)) );
                _g_current = ( _g_current + 1 );
                if ( ! (r.passes(hero))) {
                    return global::haxe.root.Type.getClassName(global::haxe.root.Type.getClass(r));
                }
            }
            return default(string);
        }
        
        
        /// <summary>
        /// Same walk as validateHero but returns only a flag: true for an empty list, false at the
        /// first failure. Restrictions after a failing one are never called.
        /// </summary>
        public virtual bool isHeroAllowed(string heroId) {
            object hero = this.getHero(heroId);
            int _g_current = 0;
            global::haxe.root.Array _g_array = this.restrictions;
            while (( _g_current < _g_array.length )) {
                global::evtedor.modules.npcChains.heroRestrictions.HeroRestriction r = ((global::evtedor.modules.npcChains.heroRestrictions.HeroRestriction) (_g_array.__get(_g_current)) );
                _g_current = ( _g_current + 1 );
                if ( ! (r.passes(hero))) {
                    return false;
                }
            }
            return true;
        }
        
        
        /// <summary>
        /// Follows self, then heroes, then the field named heroId, stopping at the first null step,
        /// and throws a message containing the id if the chain yields null. The same chain is then
        /// read a second time and that result is returned; its own null check raises a separate
        /// null-value message.
        /// </summary>
        public virtual object getHero(string heroId) {
            object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object heroes = ( ( self != default(object) ) ? global::haxe.lang.Runtime.getField(self, "heroes", 138740456, true) : default(object) );
            if (( ( ( heroes != default(object) ) ? global::haxe.root.Reflect.field(heroes, heroId) : default(object) ) == default(object) )) {
                throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Нет героя с айди ", heroId));
            }
            object self1 = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
            object tmp = ( ( self1 != default(object) ) ? global::haxe.lang.Runtime.getField(self1, "heroes", 138740456, true) : default(object) );
            object tmp1 = ( ( tmp != default(object) ) ? global::haxe.root.Reflect.field(tmp, heroId) : default(object) );
            if (( tmp1 != default(object) )) {
                return tmp1;
            }
            else {
                throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/npcChains/heroRestrictions/HeroValidator.hx:35: characters 16-55)");
            }
        }
        
        
        /// <summary>
        /// Appends without a null or duplicate check; the restriction applies from the next
        /// validateHero or isHeroAllowed call on.
        /// </summary>
        public virtual void addRestrinction(global::evtedor.modules.npcChains.heroRestrictions.HeroRestriction r) {
            this.restrictions.push(r);
        }
        
        
        /// <summary>
        /// Sets storage or restrictions by hash and hands unknown hashes to the base class. The
        /// value is cast, so a non-null value of the wrong type throws InvalidCastException.
        /// </summary>
        public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
            switch (hash) {
                case 1151917883:
                {
                    this.storage = ((global::evtedor.core.DataStorage) (value) );
                    return value;
                }
                
                
                case 1109859047:
                {
                    this.restrictions = ((global::haxe.root.Array) (value) );
                    return value;
                }
                
                
                default:
                {
                    return base.__hx_setField(@field, hash, value, handleProperties);
                }
                
            }
        }
        
        
        /// <summary>
        /// Returns the two fields directly and each of the four methods as a Closure bound to this
        /// instance, so a dynamic read of a method name gives a callable value. Unknown hashes fall
        /// through to the base class.
        /// </summary>
        public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            switch (hash) {
                case 1151917883:
                {
                    return this.storage;
                }
                
                
                case 1809083989:
                {
                    return new global::haxe.lang.Closure(this, "addRestrinction", 1809083989);
                }
                
                
                case 395175856:
                {
                    return new global::haxe.lang.Closure(this, "getHero", 395175856);
                }
                
                
                case 868189316:
                {
                    return new global::haxe.lang.Closure(this, "isHeroAllowed", 868189316);
                }
                
                
                case 420165552:
                {
                    return new global::haxe.lang.Closure(this, "validateHero", 420165552);
                }
                
                
                case 1109859047:
                {
                    return this.restrictions;
                }
                
                
                default:
                {
                    return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
                }
                
            }
        }
        
        
        /// <summary>
        /// Calls a method by hash with its arguments taken from dynargs, converting the id argument
        /// with Runtime.toString. The addRestrinction case breaks out of the switch and reaches the
        /// null return, since that method has no result.
        /// </summary>
        public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
            switch (hash) {
                case 1809083989:
                {
                    this.addRestrinction(((global::evtedor.modules.npcChains.heroRestrictions.HeroRestriction) (dynargs[0]) ));
                    break;
                }
                
                
                case 395175856:
                {
                    return this.getHero(global::haxe.lang.Runtime.toString(dynargs[0]));
                }
                
                
                case 868189316:
                {
                    return this.isHeroAllowed(global::haxe.lang.Runtime.toString(dynargs[0]));
                }
                
                
                case 420165552:
                {
                    return this.validateHero(global::haxe.lang.Runtime.toString(dynargs[0]));
                }
                
                
                default:
                {
                    return base.__hx_invokeField(@field, hash, dynargs);
                }
                
            }
            return default(object);
        }
        
        
        /// <summary>
        /// Lists only the two data fields, then the base class's names; method names are not added
        /// here.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr) {
            baseArr.push("storage");
            baseArr.push("restrictions");
            {
                base.__hx_getFields(baseArr);
            }
        }
        
    }
}
