/*
 * Turns the reward sub-object of a dynamic value into a string-to-int dictionary. It lists the
 * field names with Reflect.fields and converts each value with Runtime.toInt. The result is read
 * back through reward.
 */
using System;
using haxe.lang;
using global::haxe.root;

namespace lanvetor.evtedor.defData
{
    
    public class CommonVariablesDef_clearTransientMapItemDebrisValues
    {
        protected global::System.Collections.Generic.Dictionary<string, int> _reward;
        
        
        public CommonVariablesDef_clearTransientMapItemDebrisValues(object value)
        {
            object rewardData = global::haxe.lang.Runtime.getField(value, "reward", 186260335, true);
            global::System.Collections.Generic.Dictionary<string, int> rewards = new global::System.Collections.Generic.Dictionary<string, int>();
            int index = 0;
            global::haxe.root.Array keys = global::haxe.root.Reflect.fields(rewardData);
            while (index < keys.length)
            {
                string key = global::haxe.lang.Runtime.toString(keys.__get(index));
                ++index;
                // For a reward sub-object with fields a = 2 and b = 5, this adds a to 2 and b to
                // 5. A reward with no fields leaves the dictionary empty.
                rewards.Add(key, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(rewardData, key)));
            }
            
            this._reward = rewards;
        }
        
        
        /// <summary>
        /// Returns the same Dictionary instance every time, so entries a caller adds or removes are
        /// visible to all readers.
        /// </summary>
        public global::System.Collections.Generic.Dictionary<string, int> reward
        {
            get
            {
                return this._get_reward();
            }
            
        }
        
        
        protected global::System.Collections.Generic.Dictionary<string, int> _get_reward()
        {
            return this._reward;
        }
        
    }
}
