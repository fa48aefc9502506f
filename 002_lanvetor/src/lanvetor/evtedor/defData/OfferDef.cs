/*
 * Reads an offer record made of an integer profit, a tier string, a required rewards section
 * handed to OfferRewardDef and an optional restriction. All four are set in the constructor and
 * exposed read-only through properties.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class OfferDef
	{
		public OfferDef(object value) : base()
		{
			// getField_f returns a double and the cast drops the fraction, so 12.6 becomes 12.
			this._profit = ((int) (global::haxe.lang.Runtime.getField_f(value, "profit", 894630852, true)) );
			// Restriction is optional; when the field is absent, _restriction stays null.
			if (global::haxe.root.Reflect.hasField(value, "restriction"))
			{
				this._restriction = new global::lanvetor.evtedor.defData.RestrictionsDef(global::haxe.lang.Runtime.getField(value, "restriction", 996864012, true));
			}
			
			this._rewards = new global::lanvetor.evtedor.defData.OfferRewardDef(global::haxe.lang.Runtime.getField(value, "rewards", 733865508, true));
			// Runtime.toString turns whatever the tier field holds into the stored string.
			this._tier = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "tier", 1291633954, true));
		}
		
		protected int _profit;
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _restriction;
		
		protected string _tier;
		
		protected global::lanvetor.evtedor.defData.OfferRewardDef _rewards;
		
		public string tier
		{
			get
			{
				return this._get_tier();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.OfferRewardDef rewards
		{
			get
			{
				return this._get_rewards();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.RestrictionsDef restriction
		{
			get
			{
				return this._get_restriction();
			}
			
		}
		
		
		public int profit
		{
			get
			{
				return this._get_profit();
			}
			
		}
		
		
		protected int _get_profit()
		{
			return this._profit;
		}
		
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _get_restriction()
		{
			return this._restriction;
		}
		
		
		protected global::lanvetor.evtedor.defData.OfferRewardDef _get_rewards()
		{
			return this._rewards;
		}
		
		
		protected string _get_tier()
		{
			return this._tier;
		}
		
		
	} // end OfferDef
	
} // end namespace lanvetor.evtedor.defData
