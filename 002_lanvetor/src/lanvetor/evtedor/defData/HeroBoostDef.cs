/*
 * Reads a hero boost definition from a dynamic object: a required map of cost entries, an optional
 * expertise point count and a required experience requirement. All work happens in the
 * constructor. The class offers no dispatch, so values stay as read unless a caller edits the
 * dictionary that boostCost returns.
 */
using haxe.lang;
using haxe.root;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData
{
    public class HeroBoostDef
    {
        
        public HeroBoostDef(object value)
        {
            unchecked
            {
                // The cost object is read without a presence check. Each of its field names
                // becomes one dictionary key, with the field's value converted to int.
                object value1 = ((object) (global::haxe.lang.Runtime.getField(value, "boostCost", 121364240, true)) );
                global::System.Collections.Generic.Dictionary<string, int> _g = new global::System.Collections.Generic.Dictionary<string, int>();
                int _g1 = 0;
                global::haxe.root.Array _g2 = global::haxe.root.Reflect.fields(value1);
                while (_g1 < _g2.length)
                {
                    string f = global::haxe.lang.Runtime.toString(_g2.__get(_g1));
                    _g1++;
                    // Dictionary.Add throws ArgumentException on a repeated key, so a repeated
                    // field name would stop construction.
                    _g.Add(f, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(value1, f)));
                }
                
                this._boostCost = _g;
                // Left null when the key is absent, so callers can tell a missing value from zero.
                if (global::haxe.root.Reflect.hasField(value, "expertisePoints"))
                {
                    this._expertisePoints = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "expertisePoints", 1282674068, true))) );
                }
                
                // Cast from a floating read, so any fraction is dropped: 120.5 becomes 120.
                this._requiredExp = ((int) (global::haxe.lang.Runtime.getField_f(value, "requiredExp", 231610494, true)) );
            }
        }
        
        
        protected global::System.Collections.Generic.Dictionary<string, int> _boostCost;
        
        protected global::System.Nullable<int> _expertisePoints;
        
        protected int _requiredExp;
        
        public int requiredExp
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_requiredExp()) );
                }
            }
            
        }
        
        
        public global::System.Nullable<int> expertisePoints
        {
            get
            {
                unchecked
                {
                    return ((global::System.Nullable<int>) (this._get_expertisePoints()) );
                }
            }
            
        }
        
        
        public global::System.Collections.Generic.Dictionary<string, int> boostCost
        {
            get
            {
                unchecked
                {
                    return ((global::System.Collections.Generic.Dictionary<string, int>) (this._get_boostCost()) );
                }
            }
            
        }
        
        
        protected global::System.Collections.Generic.Dictionary<string, int> _get_boostCost()
        {
            unchecked
            {
                return this._boostCost;
            }
        }
        
        
        protected global::System.Nullable<int> _get_expertisePoints()
        {
            unchecked
            {
                return this._expertisePoints;
            }
        }
        
        
        protected int _get_requiredExp()
        {
            unchecked
            {
                return this._requiredExp;
            }
        }
    }
}
