using haxe.lang;
namespace lanvetor.evtedor.defData{
	
	public class MultiplierSkillDef
	{
		public MultiplierSkillDef(object value)
		{
			global::haxe.root.Array array = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "fuseMultiplier", 1251020418, true)) );
			int count = array.length;
			double[] result = new double[count];
			// Copies backwards, so source index i lands at result index i. The two arrays can
			// differ in length.
			while (( count-- > 0 ))
			{
				result[count] = global::haxe.lang.Runtime.toDouble(array.__get(count));
			}
			
			this._fuseMultiplier = result;
			global::haxe.root.Array slotArray = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "slotLevelMultipliers", 815327436, true)) );
			int slotCount = slotArray.length;
			double[] slotMultipliers = new double[slotCount];
			while (( slotCount-- > 0 ))
			{
				slotMultipliers[slotCount] = global::haxe.lang.Runtime.toDouble(slotArray.__get(slotCount));
			}
			
			this._slotLevelMultipliers = slotMultipliers;
		}
		
		
		/// <summary>
		/// Returns the stored array itself. Writing to an element changes the definition for every
		/// caller.
		/// </summary>
		public double[] slotLevelMultipliers
		{
			get
			{
				return this._get_slotLevelMultipliers();
			}
		}
		
		public double[] fuseMultiplier
		{
			get
			{
				return this._get_fuseMultiplier();
			}
		}
		
		
		protected double[] _fuseMultiplier;
		
		protected double[] _slotLevelMultipliers;
		
		protected double[] _get_fuseMultiplier()
		{
			return this._fuseMultiplier;
		}
		
		
		protected double[] _get_slotLevelMultipliers()
		{
			return this._slotLevelMultipliers;
		}
		
	}
}
