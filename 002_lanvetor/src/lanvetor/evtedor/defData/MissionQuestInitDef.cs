/*
 * Holds the three string references that start a mission quest: difficulty, questDefId and
 * rewardId. Each is read unconditionally and converted with Runtime.toString.
 */
using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MissionQuestInitDef
	{
		public MissionQuestInitDef(object value)
		{
			this._difficulty = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "difficulty", 1200508475, true));
			// questDefId and rewardId are stored as plain strings. Nothing here looks them up or
			// checks that they exist.
			this._questDefId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "questDefId", 1408550334, true));
			this._rewardId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "rewardId", 443241770, true));
		}
		
		
		public string rewardId
		{
			get
			{
				return this._get_rewardId();
			}
		}
		
		public string questDefId
		{
			get
			{
				return this._get_questDefId();
			}
		}
		
		public string difficulty
		{
			get
			{
				return this._get_difficulty();
			}
		}
		
		
		protected string _difficulty;
		
		protected string _questDefId;
		
		protected string _rewardId;
		
		protected string _get_difficulty()
		{
			return this._difficulty;
		}
		
		
		protected string _get_questDefId()
		{
			return this._questDefId;
		}
		
		
		protected string _get_rewardId()
		{
			return this._rewardId;
		}
		
	}
}
