/*
 * Builds a HeroRestriction from a description object. The name of the description's first
 * reflected field picks the kind of restriction, and the object under that field holds its
 * threshold. A level restriction reads the nested "level" value and a rank restriction reads
 * "rank"; each is cast to int and passed to the matching constructor. Any other first field name
 * raises an "invalid choice" exception, so new kinds need a case here.
 */
namespace evtedor.modules.npcChains.heroRestrictions {
    public class HeroRestrictionFactory : global::haxe.lang.HxObject {
        
        private static global::System.Collections.Generic.Dictionary<string, int> _hx_string_switch_map275;
        
        public HeroRestrictionFactory(global::haxe.lang.EmptyObject empty) {
        }
        
        public HeroRestrictionFactory() {
            global::evtedor.modules.npcChains.heroRestrictions.HeroRestrictionFactory.__hx_ctor_evtedor_modules_npcChains_heroRestrictions_HeroRestrictionFactory(this);
        }
        
        protected static void __hx_ctor_evtedor_modules_npcChains_heroRestrictions_HeroRestrictionFactory(global::evtedor.modules.npcChains.heroRestrictions.HeroRestrictionFactory __hx_this) {
        }
        
        
        /// <summary>
        /// Only the name at index 0 of Reflect.fields is examined, and no other field of the
        /// description is read. For example, {HeroRankGreaterThanRestriction: {rank: 3}} matches
        /// the second case and returns a rank restriction built with 3.
        /// </summary>
        public static global::evtedor.modules.npcChains.heroRestrictions.HeroRestriction createRestriction(object descr) {
            string __temp_switch275 = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(descr).__get(0));
            switch (__temp_switch275) {
                case "HeroLevelGreaterThanRestriction":
                {
                    // getField_f reads the level as a floating value and the C# cast truncates it
                    // toward zero, so a level of 4.9 becomes 4.
                    return new global::evtedor.modules.npcChains.heroRestrictions.HeroLevelGreaterThanRestriction(((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(descr, "HeroLevelGreaterThanRestriction", 856154363, true), "level", 1919096196, true)) ));
                }
                
                
                case "HeroRankGreaterThanRestriction":
                {
                    return new global::evtedor.modules.npcChains.heroRestrictions.HeroRankGreaterThanRestriction(((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(descr, "HeroRankGreaterThanRestriction", 1176344023, true), "rank", 1269058988, true)) ));
                }
                
                
                default:
                {
                    throw global::haxe.lang.HaxeException.wrap("invalid choice");
                }
                
            }
        }
        
    }
}
