/*
 * Holds an amount and a type string read from a dynamic object. The amount is truncated to int,
 * for example 10.9 becomes 10.
 */
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class ContractReward_resource {
		protected int _amount;
		
		protected int _get_amount() {
			return this._amount;
		}
		
		public int amount {
			get { return _get_amount(); }
		}
		
		protected string _type;
		
		protected string _get_type() {
			return this._type;
		}
		
		public string type {
			get { return _get_type(); }
		}
		
		public ContractReward_resource(object value) {
			this._amount = (int)global::haxe.lang.Runtime.getField_f(value, "amount", 1426264536, true);
			
			this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
		}
	}
}
