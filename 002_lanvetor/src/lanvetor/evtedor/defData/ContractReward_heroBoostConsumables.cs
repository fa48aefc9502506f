/*
 * Holds an identifier and a min and max whole number read from a dynamic object. All three keys
 * are read unconditionally.
 */
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class ContractReward_heroBoostConsumables {
		protected string _id;
		
		protected string _get_id() {
			return this._id;
		}
		
		public string id {
			get { return _get_id(); }
		}
		
		protected int _max;
		
		protected int _get_max() {
			return this._max;
		}
		
		public int max {
			get { return _get_max(); }
		}
		
		protected int _min;
		
		protected int _get_min() {
			return this._min;
		}
		
		public int min {
			get { return _get_min(); }
		}
		
		public ContractReward_heroBoostConsumables(object value) {
			this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
			
			// Both bounds are read as floating-point values and truncated by the int cast. They
			// are stored exactly as given, with nothing checking that min does not exceed max.
			this._max = (int)global::haxe.lang.Runtime.getField_f(value, "max", 5442212, true);
			
			this._min = (int)global::haxe.lang.Runtime.getField_f(value, "min", 5443986, true);
		}
	}
}
