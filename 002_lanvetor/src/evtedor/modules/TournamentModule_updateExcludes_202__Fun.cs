/*
 * Builds a two-argument comparator over the captured excludes object. Keys are ordered by the
 * numbers stored for them in excludes, and keys with equal values fall back to plain string
 * comparison.
 */
using System;
using haxe.lang;
using Array = haxe.root.Array;

namespace evtedor.modules {
    public class TournamentModule_updateExcludes_202__Fun : Function {
        public TournamentModule_updateExcludes_202__Fun(object excludes) : base(2, 1) {
            this.excludes = excludes;
        }


        public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
            // Each argument arrives either in its float slot or in its dynamic slot. When the
            // dynamic slot is undefined, the float is turned into the key string instead.
            string a = ((__fn_dyn1 == Runtime.undefined) ? Runtime.toString(__fn_float1) : Runtime.toString(__fn_dyn1));
            string b = ((__fn_dyn2 == Runtime.undefined) ? Runtime.toString(__fn_float2) : Runtime.toString(__fn_dyn2));
            if ( ! (Runtime.eq(haxe.root.Reflect.field(excludes, a), haxe.root.Reflect.field(excludes, b)))) {
                // Example: if excludes[a] is 3 and excludes[b] is 1, the result is 2, which is
                // positive, so a sorts after b.
                return (Runtime.toInt(haxe.root.Reflect.field(excludes, a)) - Runtime.toInt(haxe.root.Reflect.field(excludes, b)));
            }
            else {
                return haxe.root.Reflect.compare(a, b);
            }

        }


        public object excludes;

    }
}
