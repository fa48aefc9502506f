/*
 * Wraps a conversion to int as a one-argument haxe.lang.Function that runtime code can call
 * without knowing the argument's static type.
 */
using System;
using haxe.lang;
using global::haxe.root;

namespace lanvetor.evtedor.defData
{
    
    public class CommonRewardDef_new_711__Fun_1 : global::haxe.lang.Function
    {
        public static CommonRewardDef_new_711__Fun_1 __hx_current;
        
        
        public CommonRewardDef_new_711__Fun_1() : 
                base(1, 1)
        {
        }
        
        
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
        {
            // A raw number comes in the float slot with dyn undefined and gets boxed. For example,
            // 12 arrives as 12.0, becomes 12, and is widened back to 12.0.
            object v = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1)) );
            return this.Delegate(v);
        }
        
        
        public int Delegate(object v2)
        {
            return global::haxe.lang.Runtime.toInt(v2);
        }
        
    }
}
