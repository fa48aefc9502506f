/*
 * Lottery reward provider that takes all its behavior from ChestRewardProvider and adds no members
 * of its own.
 */
using evtedor.core;
using evtedor.modules;
using evtedor.modules.chests;

namespace evtedor.modules.lotteries {
    public class LotteryRewardProvider : evtedor.modules.chests.ChestRewardProvider {
        public LotteryRewardProvider(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {
        }
        
        
        /// <summary>
        /// Passes EmptyObject.EMPTY to the base constructor. It then calls the base class's static
        /// initializer with storage, defs and restrictions, the same two-step construction the
        /// other classes here use.
        /// </summary>
        public LotteryRewardProvider(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, RestrictionsModule restrictions) : base(haxe.lang.EmptyObject.EMPTY) {
            global::evtedor.modules.lotteries.LotteryRewardProvider.__hx_ctor_evtedor_modules_lotteries_LotteryRewardProvider(this, storage, defs, restrictions);
        }
        
        
        protected static void __hx_ctor_evtedor_modules_lotteries_LotteryRewardProvider(global::evtedor.modules.lotteries.LotteryRewardProvider __hx_this, evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, RestrictionsModule restrictions) {
            global::evtedor.modules.chests.ChestRewardProvider.__hx_ctor_evtedor_modules_chests_ChestRewardProvider(__hx_this, storage, defs, restrictions);
        }
        
    }
    
}
