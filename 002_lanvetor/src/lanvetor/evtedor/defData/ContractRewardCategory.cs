/*
 * Pairs a reward definition with an integer weight, both read once from a dynamic object.
 */
using lanvetor.evtedor.defData;
namespace lanvetor.evtedor.defData {
	public class ContractRewardCategory {
		protected ContractReward _reward;
		
		protected ContractReward _get_reward() {
			return this._reward;
		}
		
		public ContractReward reward {
			get { return _get_reward(); }
		}
		
		protected int _weight;
		
		protected int _get_weight() {
			return this._weight;
		}
		
		public int weight {
			get { return _get_weight(); }
		}
		
		public ContractRewardCategory(object value) {
			// The reward key is required, and its value is passed whole to ContractReward, which
			// picks out its own optional parts.
			this._reward = new ContractReward(global::haxe.lang.Runtime.getField(value, "reward", 186260335, true));
			
			// The weight is truncated toward zero by the int cast, for example 4.8 becomes 4.
			this._weight = (int)global::haxe.lang.Runtime.getField_f(value, "weight", 27685240, true);
		}
	}
}
