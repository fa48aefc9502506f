/*
 * Value converter for cost entries in the ContractLevelInfo constructor; Delegate converts any
 * object to an int through Runtime.toInt.
 */
namespace lanvetor.evtedor.gameData {
    public class ContractLevelInfo_new_711__Fun : haxe.lang.Function {
        public static lanvetor.evtedor.gameData.ContractLevelInfo_new_711__Fun __hx_current;
        public ContractLevelInfo_new_711__Fun() : base(1, 1) {
        }
        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            // If the dynamic argument is Runtime.undefined, the boxed float argument is passed on
            // instead.
            object v = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
            return this.Delegate(v);
        }
        
        public int Delegate(object v) {
            return haxe.lang.Runtime.toInt(v);
        }
    }
}
