/*
 * Holds a resource reward as a type string and an integer amount, both read unconditionally.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	public class MissionQuestRewardLevelData_resource
	{
		public MissionQuestRewardLevelData_resource(object value)
		{
			// The amount is truncated toward zero, so 10.9 becomes 10.
			this._amount = ((int) (global::haxe.lang.Runtime.getField_f(value, "amount", 1426264536, true)) );
			this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
		}
		
		
		public string type
		{
			get
			{
				return this._get_type();
			}
		}
		
		public int amount
		{
			get
			{
				return this._get_amount();
			}
		}
		
		
		protected int _amount;
		
		protected string _type;
		
		protected int _get_amount()
		{
			return this._amount;
		}
		
		
		protected string _get_type()
		{
			return this._type;
		}
		
	}
}
