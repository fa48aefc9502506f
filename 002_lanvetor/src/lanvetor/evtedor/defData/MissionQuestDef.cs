/*
 * Defines a mission quest: a ConditionDef, an array of MissionQuestLevelDef entries, a short and
 * an optional long description, and an integer weight. The constructor reads condition first, then
 * builds the levels, then the descriptions and the weight. Only longDesc is guarded by a presence
 * check. Each level entry carries its own min/max level range, a counts map and an optional skip
 * cost.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MissionQuestDef
	{
		public MissionQuestDef(object value)
		{
			this._condition = new global::lanvetor.evtedor.defData.ConditionDef(global::haxe.lang.Runtime.getField(value, "condition", 2083776923, true));
			global::haxe.root.Array array = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "levels", 609205871, true)) );
			int count = array.length;
			global::lanvetor.evtedor.defData.MissionQuestLevelDef[] result = new global::lanvetor.evtedor.defData.MissionQuestLevelDef[count];
			// Fills the level array from the last index down to 0, so source element i ends at
			// index i.
			while (( count-- > 0 ))
			{
				result[count] = new global::lanvetor.evtedor.defData.MissionQuestLevelDef(array.__get(count));
			}
			
			this._levels = result;
			// Without longDesc, _longDesc stays null, while shortDesc is always read.
			if (global::haxe.root.Reflect.hasField(value, "longDesc"))
			{
				this._longDesc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "longDesc", 534617581, true));
			}
			
			this._shortDesc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "shortDesc", 321453293, true));
			// Truncated toward zero, so a weight of 2.5 becomes 2.
			this._weight = ((int) (global::haxe.lang.Runtime.getField_f(value, "weight", 27685240, true)) );
		}
		
		
		public int weight
		{
			get
			{
				return this._get_weight();
			}
		}
		
		public string shortDesc
		{
			get
			{
				return this._get_shortDesc();
			}
		}
		
		public string longDesc
		{
			get
			{
				return this._get_longDesc();
			}
		}
		
		public global::lanvetor.evtedor.defData.MissionQuestLevelDef[] levels
		{
			get
			{
				return this._get_levels();
			}
		}
		
		public global::lanvetor.evtedor.defData.ConditionDef condition
		{
			get
			{
				return this._get_condition();
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.ConditionDef _condition;
		
		protected global::lanvetor.evtedor.defData.MissionQuestLevelDef[] _levels;
		
		protected string _longDesc;
		
		protected string _shortDesc;
		
		protected int _weight;
		
		protected global::lanvetor.evtedor.defData.ConditionDef _get_condition()
		{
			return this._condition;
		}
		
		
		protected global::lanvetor.evtedor.defData.MissionQuestLevelDef[] _get_levels()
		{
			return this._levels;
		}
		
		
		protected string _get_longDesc()
		{
			return this._longDesc;
		}
		
		
		protected string _get_shortDesc()
		{
			return this._shortDesc;
		}
		
		
		protected int _get_weight()
		{
			return this._weight;
		}
		
	}
}
