/*
 * Holds one reward consumable entry, reading amount, consumableId and weight once from a dynamic
 * object and exposing them read-only.
 */
namespace lanvetor.evtedor.defData {
	public class GlobalMapCellTemporaryBuffDef_rewardConsumables_element {
		protected int _amount;
				
		protected string _consumableId;
				
		protected int _weight;
				
		public GlobalMapCellTemporaryBuffDef_rewardConsumables_element(object value) {
			// amount and weight are cast to int, which drops any fraction, while consumableId goes
			// through Runtime.toString.
			_amount = (int)haxe.lang.Runtime.getField_f(value, "amount", 1426264536, true);
			_consumableId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "consumableId", 103682910, true));
			_weight = (int)haxe.lang.Runtime.getField_f(value, "weight", 27685240, true);
		}
		
		public int weight {
			get {
				return _get_weight();
			}
		}
		
		
		public string consumableId {
			get {
				return _get_consumableId();
			}
		}
		
		
		public int amount {
			get {
				return _get_amount();
			}
		}
		
		
		protected int _get_amount() {
			return _amount;
		}
		
		
		protected string _get_consumableId() {
			return _consumableId;
		}
		
		
		protected int _get_weight() {
			return _weight;
		}
	}
}
