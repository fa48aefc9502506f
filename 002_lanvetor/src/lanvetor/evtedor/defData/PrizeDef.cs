/*
 * Reads one prize: two required flags, an integer random weight, and a reward built by PrizeReward
 * from the reward field. Everything is set once in the constructor and exposed through read-only
 * properties.
 */
using lanvetor.evtedor.prizeReward;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class PrizeDef
	{
		public PrizeDef(object value) : base()
		{
			// Runtime.toBool converts the raw value, so the stored flag is always true or false.
			this._isGuaranteed = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "isGuaranteed", 885132262, true));
			this._isHidden = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "isHidden", 620731124, true));
			// Truncated from a double, so a weight of 2.5 is stored as 2; the value is stored
			// without a range check.
			this._randomWeight = ((int) (global::haxe.lang.Runtime.getField_f(value, "randomWeight", 1502604251, true)) );
			this._reward = new global::lanvetor.evtedor.prizeReward.PrizeReward(global::haxe.lang.Runtime.getField(value, "reward", 186260335, true));
		}
		
		
		protected bool _isGuaranteed;
		
		protected bool _isHidden;
		
		protected int _randomWeight;
		
		protected global::lanvetor.evtedor.prizeReward.PrizeReward _reward;
		
		public global::lanvetor.evtedor.prizeReward.PrizeReward reward
		{
			get
			{
				return this._get_reward();
			}
			
		}
		
		
		public int randomWeight
		{
			get
			{
				return this._get_randomWeight();
			}
			
		}
		
		
		public bool isHidden
		{
			get
			{
				return this._get_isHidden();
			}
			
		}
		
		
		public bool isGuaranteed
		{
			get
			{
				return this._get_isGuaranteed();
			}
			
		}
		
		
		protected bool _get_isGuaranteed()
		{
			return this._isGuaranteed;
		}
		
		
		protected bool _get_isHidden()
		{
			return this._isHidden;
		}
		
		
		protected int _get_randomWeight()
		{
			return this._randomWeight;
		}
		
		
		protected global::lanvetor.evtedor.prizeReward.PrizeReward _get_reward()
		{
			return this._reward;
		}
		
		
	} // end PrizeDef
	
} // end namespace lanvetor.evtedor.defData
