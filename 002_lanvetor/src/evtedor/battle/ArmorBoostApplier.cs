/*
 * ArmorBoostApplier is an effect applier that adds a fixed amount to one Armor's bonus when
 * applied and subtracts the same amount when removed. A matched apply and remove therefore leaves
 * armorBonus where it started. Because Armor notifies only on crossings, several boosts on one
 * target produce a single gained and a single lost notification overall. The value and target are
 * fixed by the constructor. The rest of the class makes them, and the two methods, reachable
 * through the runtime's dynamic access.
 */
namespace evtedor.battle {
    public class ArmorBoostApplier : global::evtedor.battle.effects.EffectApplier {
        
        /// <summary>
        /// Passed unchanged to both addBonus and removeBonus. Changing it through setField between
        /// apply and remove makes the two calls subtract a different amount than was added.
        /// </summary>
        public int value;
        /// <summary>
        /// Must be set before apply or remove is called, since both methods dereference it
        /// directly.
        /// </summary>
        public global::evtedor.battle.Armor target;
        
        public ArmorBoostApplier(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {
        }
        
        public ArmorBoostApplier(int value, global::evtedor.battle.Armor target) : base(haxe.lang.EmptyObject.EMPTY) {
            unchecked {
                global::evtedor.battle.ArmorBoostApplier.__hx_ctor_evtedor_battle_ArmorBoostApplier(this, value, target);
            }
        }
        
        /// <summary>
        /// Runs the EffectApplier initializer first, then stores the arguments, so base state is
        /// ready before the fields are set.
        /// </summary>
        protected static void __hx_ctor_evtedor_battle_ArmorBoostApplier(global::evtedor.battle.ArmorBoostApplier __hx_this, int value, global::evtedor.battle.Armor target) {
            unchecked {
                global::evtedor.battle.effects.EffectApplier.__hx_ctor_evtedor_battle_effects_EffectApplier(__hx_this);
                __hx_this.value = value;
                __hx_this.target = target;
            }
        }
        
        /// <summary>
        /// Adds the value to the target's bonus; Armor decides whether its handler is told.
        /// </summary>
        public override void apply() {
            unchecked {
                this.target.addBonus(this.value);
            }
        }
        
        
        /// <summary>
        /// Subtracts exactly the value that apply added, undoing the boost.
        /// </summary>
        public override void remove() {
            unchecked {
                this.target.removeBonus(this.value);
            }
        }
        
        
        /// <summary>
        /// A double written to value is truncated toward zero, and the original double is returned.
        /// </summary>
        public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
            unchecked {
                #line default
                switch (hash) {
                    case 834174833:
                    {
                        this.value = ((int) (value) );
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
        /// Target uses a direct cast, so a non-Armor object throws; value goes through
        /// Runtime.toInt.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
            unchecked {
                #line default
                switch (hash) {
                    case 116192081:
                    {
                        this.target = ((global::evtedor.battle.Armor) (value) );
                        return value;
                    }
                    
                    case 834174833:
                    {
                        this.value = global::haxe.lang.Runtime.toInt(value);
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
        /// apply and remove come back as Closures bound to this instance; target and value return
        /// their current contents.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            unchecked {
                #line default
                switch (hash) {
                    case 76061764:
                    {
                        return new global::haxe.lang.Closure(this, "remove", 76061764);
                    }
                    
                    case 607880558:
                    {
                        return new global::haxe.lang.Closure(this, "apply", 607880558);
                    }
                    
                    case 116192081:
                    {
                        return this.target;
                    }
                    
                    case 834174833:
                    {
                        return this.value;
                    }
                    
                    default:
                    {
                        return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                    }
                    
                }
            }
        }
        
        
        public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
            unchecked {
                #line default
                switch (hash) {
                    case 834174833:
                    {
                        return ((double) (this.value) );
                    }
                    
                    default:
                    {
                        return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
                    }
                    
                }
            }
        }
        
        
        /// <summary>
        /// Adds this class's two field names ahead of those from EffectApplier.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr) {
            unchecked {
                baseArr.push("target");
                baseArr.push("value");
                base.__hx_getFields(baseArr);
            }
        }
        
    }
}
