/*
 * Armor keeps a base value plus running bonus and penalty totals, and tells an optional handler
 * when either total crosses zero. The add and remove methods change a total by a signed amount and
 * call the handler only when the total goes from zero or below to above zero, or back. So
 * overlapping effects give one "gained" call at the first boost and one "lost" call when the last
 * one ends. The remaining overrides let the Haxe runtime read, write and invoke the five fields
 * and four methods by hash. Every field starts at zero or null.
 */
namespace evtedor.battle {
    public class Armor : haxe.lang.HxObject {
        
        /// <summary>
        /// Optional listener. Every notification checks it for null, so an Armor without a handler
        /// still keeps correct totals.
        /// </summary>
        public ArmorEffectHandler handler;
        public haxe.IMap damageSourceModifiers;
        public int baseArmor;
        public int armorBonus;
        public int armorPenalty;
        
        /// <summary>
        /// Does no field setup. Subclasses pass EMPTY here and then run the static initializers
        /// themselves, so initialization happens exactly once.
        /// </summary>
        public Armor(haxe.lang.EmptyObject empty) {
        }
        
        public Armor() {
            unchecked {
                global::evtedor.battle.Armor.__hx_ctor_evtedor_battle_Armor(this);
            }
        }
        
        /// <summary>
        /// Shared initializer for every normal construction path. BuildingArmor calls it after
        /// setting its own field, so these resets run last.
        /// </summary>
        protected static void __hx_ctor_evtedor_battle_Armor(global::evtedor.battle.Armor __hx_this) {
            unchecked {
                __hx_this.armorPenalty = 0;
                __hx_this.armorBonus = 0;
                __hx_this.baseArmor = 0;
                __hx_this.damageSourceModifiers = default(global::haxe.IMap);
                __hx_this.handler = default(global::evtedor.battle.ArmorEffectHandler);
            }
        }
        
        /// <summary>
        /// Example: bonus 0, addBonus(5) gives 5 and fires armorBonusGained; a later addBonus(3)
        /// gives 8 with no call because a bonus was already active. A negative amount is accepted
        /// and simply lowers the total.
        /// </summary>
        public virtual void addBonus(int amount) {
            unchecked {
                bool hadBonus = this.armorBonus > 0;
                this.armorBonus += amount;
                // Fires only on the crossing from a total of zero or less to above zero, never on
                // growth of an already positive total.
                if (((bool) (((bool) (((!hadBonus))) && ((this.armorBonus > 0)))) ) && ((this.handler != null))) {
                    this.handler.armorBonusGained();
                }
            }
        }
        
        
        /// <summary>
        /// Example: bonus 8, removeBonus(3) leaves 5 with no call; removeBonus(5) leaves 0 and
        /// fires armorBonusLost. If the total was already zero or below, it can sink further
        /// negative without any call.
        /// </summary>
        public virtual void removeBonus(int amount) {
            unchecked {
                bool hadBonus = this.armorBonus > 0;
                this.armorBonus -= amount;
                // A total pushed negative must be raised back above zero before armorBonusGained
                // can fire again.
                if (((bool) (((bool) (hadBonus)) && ((this.armorBonus <= 0)))) && ((this.handler != null))) {
                    this.handler.armorBonusLost();
                }
            }
        }
        
        
        /// <summary>
        /// Same crossing rule as addBonus, applied to armorPenalty: only the first change that
        /// lifts the total above zero notifies.
        /// </summary>
        public virtual void addPenalty(int amount) {
            unchecked {
                bool hadPenalty = this.armorPenalty > 0;
                this.armorPenalty += amount;
                if (((bool) (((bool) (((!hadPenalty))) && ((this.armorPenalty > 0)))) ) && ((this.handler != null))) {
                    this.handler.armorPenaltyGained();
                }
            }
        }
        
        
        /// <summary>
        /// Mirrors removeBonus: armorPenaltyLost fires only when a positive penalty total drops to
        /// zero or below.
        /// </summary>
        public virtual void removePenalty(int amount) {
            unchecked {
                bool hadPenalty = this.armorPenalty > 0;
                this.armorPenalty -= amount;
                if (((bool) (((bool) (hadPenalty)) && ((this.armorPenalty <= 0)))) && ((this.handler != null))) {
                    this.handler.armorPenaltyLost();
                }
            }
        }
        
        
        /// <summary>
        /// Numeric writer for the three int fields. The cast truncates toward zero, so 2.9 is
        /// stored as 2, but the original double is returned. Writing bonus or penalty this way
        /// skips the handler calls that the add and remove methods make.
        /// </summary>
        public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
            unchecked {
                #line default
                switch (hash) {
                    case 313595850:
                    {
                        this.armorPenalty = ((int) (value) );
                        return value;
                    }
                    
                    case 215301024:
                    {
                        this.armorBonus = ((int) (value) );
                        return value;
                    }
                    
                    case 896555182:
                    {
                        this.baseArmor = ((int) (value) );
                        return value;
                    }
                    
                    default:
                    {
                        return base.__hx_setField_f(field, hash, value, handleProperties);
                    }
                    
                }
            }
        }
        
        
        /// <summary>
        /// Object writer covering all five fields. Ints go through Runtime.toInt; the map and
        /// handler use direct casts, which throw if the value has another type. Hashes this class
        /// does not know are passed to the base class.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
            unchecked {
                #line default
                switch (hash) {
                    case 313595850:
                    {
                        this.armorPenalty = global::haxe.lang.Runtime.toInt(value);
                        return value;
                    }
                    
                    case 215301024:
                    {
                        this.armorBonus = global::haxe.lang.Runtime.toInt(value);
                        return value;
                    }
                    
                    case 896555182:
                    {
                        this.baseArmor = global::haxe.lang.Runtime.toInt(value);
                        return value;
                    }
                    
                    case 602085682:
                    {
                        this.damageSourceModifiers = ((global::haxe.IMap) (value) );
                        return value;
                    }
                    
                    case 1171632074:
                    {
                        this.handler = ((global::evtedor.battle.ArmorEffectHandler) (value) );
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
        /// Method hashes return a Closure bound to this instance, so a caller can invoke addBonus
        /// and the others later. Field hashes return the current value, with ints boxed.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            unchecked {
                #line default
                switch (hash) {
                    case 44932261:
                    {
                        return new global::haxe.lang.Closure(this, "removePenalty", 44932261);
                    }
                    
                    case 293432424:
                    {
                        return new global::haxe.lang.Closure(this, "addPenalty", 293432424);
                    }
                    
                    case 892027835:
                    {
                        return new global::haxe.lang.Closure(this, "removeBonus", 892027835);
                    }
                    
                    case 810847422:
                    {
                        return new global::haxe.lang.Closure(this, "addBonus", 810847422);
                    }
                    
                    case 313595850:
                    {
                        return this.armorPenalty;
                    }
                    
                    case 215301024:
                    {
                        return this.armorBonus;
                    }
                    
                    case 896555182:
                    {
                        return this.baseArmor;
                    }
                    
                    case 602085682:
                    {
                        return this.damageSourceModifiers;
                    }
                    
                    case 1171632074:
                    {
                        return this.handler;
                    }
                    
                    default:
                    {
                        return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                    }
                    
                }
            }
        }
        
        
        /// <summary>
        /// Only the three int fields have a numeric form; every other hash, including the map and
        /// handler, goes to the base.
        /// </summary>
        public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
            unchecked {
                #line default
                switch (hash) {
                    case 313595850:
                    {
                        return ((double) (this.armorPenalty) );
                    }
                    
                    case 215301024:
                    {
                        return ((double) (this.armorBonus) );
                    }
                    
                    case 896555182:
                    {
                        return ((double) (this.baseArmor) );
                    }
                    
                    default:
                    {
                        return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
                    }
                    
                }
            }
        }
        
        
        /// <summary>
        /// Each method reads only dynargs[0], converted with toInt, so the array must hold at least
        /// one element. The four methods return nothing, so null is returned after any of them
        /// runs.
        /// </summary>
        public override object __hx_invokeField(string field, int hash, object[] dynargs) {
            unchecked {
                #line default
                switch (hash) {
                    case 44932261:
                    {
                        this.removePenalty(global::haxe.lang.Runtime.toInt(dynargs[0]));
                        break;
                    }
                    
                    case 293432424:
                    {
                        this.addPenalty(global::haxe.lang.Runtime.toInt(dynargs[0]));
                        break;
                    }
                    
                    case 892027835:
                    {
                        this.removeBonus(global::haxe.lang.Runtime.toInt(dynargs[0]));
                        break;
                    }
                    
                    case 810847422:
                    {
                        this.addBonus(global::haxe.lang.Runtime.toInt(dynargs[0]));
                        break;
                    }
                    
                    default:
                    {
                        return base.__hx_invokeField(field, hash, dynargs);
                    }
                    
                }
                return default(object);
            }
        }
        
        
        /// <summary>
        /// Pushes this class's field names before the base adds its own.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr) {
            unchecked {
                baseArr.push("armorPenalty");
                baseArr.push("armorBonus");
                baseArr.push("baseArmor");
                baseArr.push("damageSourceModifiers");
                baseArr.push("handler");
                base.__hx_getFields(baseArr);
            }
        }
        
    }
}
