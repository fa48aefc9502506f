/*
 * Turns an options object keyed by option id into an array of {id, weight} records for the
 * weighted draw in InformersModule.startEvent; one instance is cached in __hx_current and reused.
 */
namespace evtedor.modules {
	public class InformersModule_startEvent_179__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.modules.InformersModule_startEvent_179__Fun __hx_current;
		
		public InformersModule_startEvent_179__Fun() : base(1, 0) {
			unchecked {
			}
			
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				// If the object slot holds the runtime's undefined marker, the argument is taken
				// from the numeric slot instead.
				object options = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ) );
				global::haxe.root.Array arr = new global::haxe.root.Array(new object[]{});
				{
					int index = 0;
					global::haxe.root.Array optionIds = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(options);
					while (( index < optionIds.length )) {
						string optionId = global::haxe.lang.Runtime.toString(optionIds.__get(index));
						 ++ index;
						// Weights are truncated to int, so 2.9 becomes 2; options are visited in
						// orderedKeys order.
						object data = ((object) (new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{optionId}, new int[]{27685240}, new double[]{((int) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(options, optionId), "weight", 27685240, true))) )})) );
						arr.push(data);
					}
				}
				return arr;
			}
		}
		
	}
}
