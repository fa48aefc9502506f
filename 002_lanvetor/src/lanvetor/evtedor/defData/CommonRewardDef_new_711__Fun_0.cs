/*
 * Packages a string conversion as a one-argument haxe.lang.Function whose object-returning invoke
 * entry turns its argument into text and returns it unchanged.
 */
using System;
using haxe.lang;
using global::haxe.root;

namespace lanvetor.evtedor.defData
{
    
    public class CommonRewardDef_new_711__Fun_0 : global::haxe.lang.Function
    {
        public static CommonRewardDef_new_711__Fun_0 __hx_current;
        
        
        public CommonRewardDef_new_711__Fun_0() : 
                base(1, 0)
        {
        }
        
        
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
        {
            // A number in the float slot is boxed before Runtime.toString, so either slot yields a
            // string, which Delegate returns untouched.
            string v = ((__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)));
            return this.Delegate(v);
        }
        
        
        public string Delegate(string k3)
        {
            return k3;
        }
        
    }
}
