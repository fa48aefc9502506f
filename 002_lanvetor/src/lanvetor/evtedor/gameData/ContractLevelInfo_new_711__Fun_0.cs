/*
 * Key converter for cost entries in the ContractLevelInfo constructor; Delegate hands back its
 * string exactly as received.
 */
namespace lanvetor.evtedor.gameData {
    public class ContractLevelInfo_new_711__Fun_0 : haxe.lang.Function {
        public static lanvetor.evtedor.gameData.ContractLevelInfo_new_711__Fun_0 __hx_current;
        public ContractLevelInfo_new_711__Fun_0() : base(1, 0) {
        }
        public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
            // The float argument stands in when the dynamic one is Runtime.undefined, and either
            // is converted to a string first.
            string k = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (haxe.lang.Runtime.toString(__fn_dyn1)) );
            return this.Delegate(k);
        }
        
        public string Delegate(string k) {
            return k;
        }
    }
}
