/*
 * Holds a single required statue string, converted with Runtime.toString in the constructor and
 * returned unchanged by the statue property.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class PersonalHeadHuntingRewardDef
	{
		public PersonalHeadHuntingRewardDef(object value) : base()
		{
			this._statue = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "statue", 100394788, true));
		}
		
		
		protected string _statue;
		
		public string statue
		{
			get
			{
				return this._get_statue();
			}
			
		}
		
		
		protected string _get_statue()
		{
			return this._statue;
		}
		
		
	} // end PersonalHeadHuntingRewardDef
	
} // end namespace lanvetor.evtedor.defData
