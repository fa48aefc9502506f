/*
 * Reads a level requirement with an optional hero id from a dynamic object, once, in the
 * constructor.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
    public class HeroLevelRestrictionDef
    {
        
        public HeroLevelRestrictionDef(object value)
        {
            unchecked
            {
                // Without the key, heroId stays null, which callers can tell apart from an id of
                // 0.
                if (global::haxe.root.Reflect.hasField(value, "heroId"))
                {
                    this._heroId = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "heroId", 138734197, true))) );
                }
                
                // Read without a presence check and cast to int, which drops any fraction: 10.6
                // becomes 10.
                this._level = ((int) (global::haxe.lang.Runtime.getField_f(value, "level", 1919096196, true)) );
            }
        }
        
        
        protected global::System.Nullable<int> _heroId;
        
        protected int _level;
        
        public int level
        {
            get
            {
                unchecked
                {
                    return ((int) (this._get_level()) );
                }
            }
            
        }
        
        
        /// <summary>
        /// Null when the input had no heroId key.
        /// </summary>
        public global::System.Nullable<int> heroId
        {
            get
            {
                unchecked
                {
                    return ((global::System.Nullable<int>) (this._get_heroId()) );
                }
            }
            
        }
        
        
        protected global::System.Nullable<int> _get_heroId()
        {
            unchecked
            {
                return this._heroId;
            }
        }
        
        
        protected int _get_level()
        {
            unchecked
            {
                return this._level;
            }
        }
    }
}
