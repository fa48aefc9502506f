/*
 * Holds a count, an identifier and a random setting read once from a dynamic object. It offers
 * only getters, so the values are fixed after construction.
 */
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class ConsumablesRewardDef {
		protected int _count;
		
		protected int _get_count() {
			return this._count;
		}
		
		public int count {
			get { return _get_count(); }
		}
		
		protected string _id;
		
		protected string _get_id() {
			return this._id;
		}
		
		public string id {
			get { return _get_id(); }
		}
		
		protected int _random;
		
		protected int _get_random() {
			return this._random;
		}
		
		public int random {
			get { return _get_random(); }
		}
		
		public ConsumablesRewardDef(object value) {
			// Both numeric keys are read as floating-point values and truncated by the int cast,
			// for example 2.9 becomes 2. All three keys are read without any existence check.
			this._count = (int)global::haxe.lang.Runtime.getField_f(value, "count", 1248019663, true);
			
			this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
			
			this._random = (int)global::haxe.lang.Runtime.getField_f(value, "random", 932127235, true);
		}
	}
}
