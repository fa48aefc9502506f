/*
 * Extends AchievementLevelDef by also reading a condition sub-object from the same dynamic source
 * and keeping it as a ConditionDef, exposed through condition.
 */
using haxe.lang;
using global::haxe.root;

namespace lanvetor.evtedor.defData
{
    public class ComplexAchievementLevelDef : lanvetor.evtedor.defData.AchievementLevelDef
    {
        protected global::lanvetor.evtedor.defData.ConditionDef _condition;
        
        
        public ComplexAchievementLevelDef(object value) : base(value)
        {
            // Runs after the base constructor has read value, so only the condition field is
            // handled here.
            this._condition = new global::lanvetor.evtedor.defData.ConditionDef(((object) (global::haxe.lang.Runtime.getField(value, "condition", 2083776923, true)) ));
        }
        
        
        public lanvetor.evtedor.defData.ConditionDef condition
        {
            get
            {
                return this._get_condition();
            }
            
        }
        
        
        protected global::lanvetor.evtedor.defData.ConditionDef _get_condition()
        {
            return this._condition;
        }
        
    }
}
