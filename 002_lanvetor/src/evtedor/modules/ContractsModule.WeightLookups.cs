/*
 * Holds three function objects that each map one argument to a number. The first two look the
 * argument up, as a string key, on a captured object and return that field as a double. The third
 * reads the argument's weight field and returns it as an int.
 */
namespace evtedor.modules {
	public class ContractsModule_getRandomContractType_297__Fun : global::haxe.lang.Function {
		public ContractsModule_getRandomContractType_297__Fun(object weights) : base(1, 1) {
			this.weights = weights;
		}
		
		/// <summary>
		/// Takes the key from the object slot unless that slot holds the undefined marker; in that
		/// case the argument arrived through the double slot and is turned into a string.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			{
				string contractType = default(string);
				if (((object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined)))) {
					contractType = global::haxe.lang.Runtime.toString(((object) (__fn_float1) ));
				}
				 else {
					contractType = global::haxe.lang.Runtime.toString(__fn_dyn1);
				}
				return global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(this.weights, contractType));
			}
		}
		
		
		public object weights;
		
	}
	
	
	public class ContractsModule_chooseOptionalContractRewardCategory_383__Fun : global::haxe.lang.Function {
		public ContractsModule_chooseOptionalContractRewardCategory_383__Fun(object contents) : base(1, 1) {
			this.contents = contents;
		}
		
		/// <summary>
		/// Same lookup as the class above, made against the captured contents object.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			{
				string it = default(string);
				if (((object) (__fn_dyn1) == ((object) (global::haxe.lang.Runtime.undefined)))) {
					it = global::haxe.lang.Runtime.toString(((object) (__fn_float1) ));
				}
				 else {
					it = global::haxe.lang.Runtime.toString(__fn_dyn1);
				}
				return global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(this.contents, it));
			}
		}
		
		
		public object contents;
		
	}
	
	
	public class ContractsModule_chooseContractRewardCategory_422__Fun : global::haxe.lang.Function {
		public ContractsModule_chooseContractRewardCategory_422__Fun() : base(1, 1) {
		}
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			{
				// Picks the double slot when the object slot is undefined, so a plain number can
				// also be passed.
				object category = ((object) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1)) : ((object) (__fn_dyn1))) );
				// The weight is cast to int, which truncates it: 2.9 becomes 2.
				return ((int) (global::haxe.lang.Runtime.getField_f(category, "weight", 27685240, true)) );
			}
		}
		
		
		/// <summary>
		/// One shared instance kept in a static field, so a single object can be reused wherever
		/// this weight function is needed.
		/// </summary>
		public static ContractsModule_chooseContractRewardCategory_422__Fun __hx_current;
		
	}
	
	
}
