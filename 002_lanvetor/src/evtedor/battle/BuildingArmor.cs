/*
 * BuildingArmor is an Armor with one more int, actionArmor, which starts at zero. It adds no
 * behaviour beyond Armor's bonus and penalty handling. Its overrides only extend the dynamic
 * accessors with the new field and pass every other hash on to Armor.
 */
namespace evtedor.battle {
    public class BuildingArmor : global::evtedor.battle.Armor {
        
        /// <summary>
        /// Not read by any method of this class or of Armor; it is reachable here only through the
        /// dynamic accessors.
        /// </summary>
        public int actionArmor;
        
        public BuildingArmor(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {
        }
        
        /// <summary>
        /// Passing EMPTY stops Armor's normal constructor from initializing, because the
        /// initializer below already calls Armor's initializer.
        /// </summary>
        public BuildingArmor() : base(haxe.lang.EmptyObject.EMPTY) {
            unchecked {
                global::evtedor.battle.BuildingArmor.__hx_ctor_evtedor_battle_BuildingArmor(this);
            }
        }
        
        /// <summary>
        /// actionArmor is set before the base reset; since Armor's initializer does not touch it,
        /// the order does not change the result.
        /// </summary>
        protected static void __hx_ctor_evtedor_battle_BuildingArmor(global::evtedor.battle.BuildingArmor __hx_this) {
            unchecked {
                __hx_this.actionArmor = 0;
                global::evtedor.battle.Armor.__hx_ctor_evtedor_battle_Armor(__hx_this);
            }
        }
        
        
        /// <summary>
        /// Handles only actionArmor; numeric writes to armorBonus and the other base fields are
        /// handled by Armor's override.
        /// </summary>
        public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
            unchecked {
                #line default
                switch (hash) {
                    case 2012262121:
                    {
                        this.actionArmor = ((int) (value) );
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
        /// Object writes to actionArmor are converted with Runtime.toInt; the rest fall through to
        /// Armor.
        /// </summary>
        public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
            unchecked {
                #line default
                switch (hash) {
                    case 2012262121:
                    {
                        this.actionArmor = global::haxe.lang.Runtime.toInt(value);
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
        /// Returns actionArmor boxed; all Armor fields and methods resolve in the base.
        /// </summary>
        public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
            unchecked {
                #line default
                switch (hash) {
                    case 2012262121:
                    {
                        return this.actionArmor;
                    }
                    
                    default:
                    {
                        return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
                    }
                    
                }
            }
        }
        
        
        /// <summary>
        /// Numeric read of actionArmor, widened to double.
        /// </summary>
        public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
            unchecked {
                #line default
                switch (hash) {
                    case 2012262121:
                    {
                        return ((double) (this.actionArmor) );
                    }
                    
                    default:
                    {
                        return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
                    }
                    
                }
            }
        }
        
        
        /// <summary>
        /// actionArmor is listed before Armor appends its five names.
        /// </summary>
        public override void __hx_getFields(global::haxe.root.Array baseArr) {
            unchecked {
                baseArr.push("actionArmor");
                base.__hx_getFields(baseArr);
            }
        }
        
    }
}
