/*
 * Holds a reward table for mission quests: an integer weight and an array of
 * MissionQuestRewardLevelDef bands. Each band maps keys to reward data for a level range.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MissionQuestRewardDef
	{
		public MissionQuestRewardDef(object value)
		{
			global::haxe.root.Array array = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "levels", 609205871, true)) );
			int count = array.length;
			global::lanvetor.evtedor.defData.MissionQuestRewardLevelDef[] result = new global::lanvetor.evtedor.defData.MissionQuestRewardLevelDef[count];
			// Fills the band array backwards so that band i stays at index i. An empty levels
			// array gives a zero-length result.
			while (( count-- > 0 ))
			{
				result[count] = new global::lanvetor.evtedor.defData.MissionQuestRewardLevelDef(array.__get(count));
			}
			
			this._levels = result;
			// Truncated toward zero from a double.
			this._weight = ((int) (global::haxe.lang.Runtime.getField_f(value, "weight", 27685240, true)) );
		}
		
		
		public int weight
		{
			get
			{
				return this._get_weight();
			}
		}
		
		public global::lanvetor.evtedor.defData.MissionQuestRewardLevelDef[] levels
		{
			get
			{
				return this._get_levels();
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.MissionQuestRewardLevelDef[] _levels;
		
		protected int _weight;
		
		protected global::lanvetor.evtedor.defData.MissionQuestRewardLevelDef[] _get_levels()
		{
			return this._levels;
		}
		
		
		protected int _get_weight()
		{
			return this._weight;
		}
		
	}
}
