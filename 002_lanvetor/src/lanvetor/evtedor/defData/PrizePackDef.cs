/*
 * Converts the required prizes array into a PrizeDef array of the same length and order and
 * exposes it read-only through prizes.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class PrizePackDef
	{
		public PrizePackDef(object value) : base()
		{
			global::haxe.root.Array<object> value1 = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "prizes", 829087137, true)) );
			int length = value1.length;
			global::lanvetor.evtedor.defData.PrizeDef[] result = new global::lanvetor.evtedor.defData.PrizeDef[length];
			// Filling from the last index down keeps positions aligned, so source element i
			// becomes prizes[i]. An empty array gives a zero-length array, not null.
			while (( length-- > 0 ))
			{
				result[((int) (length) )] = new global::lanvetor.evtedor.defData.PrizeDef(value1[((int) (length) )]);
			}
			
			this._prizes = result;
		}
		
		
		protected global::lanvetor.evtedor.defData.PrizeDef[] _prizes;
		
		public global::lanvetor.evtedor.defData.PrizeDef[] prizes
		{
			get
			{
				return this._get_prizes();
			}
			
		}
		
		
		protected global::lanvetor.evtedor.defData.PrizeDef[] _get_prizes()
		{
			return this._prizes;
		}
		
		
	} // end PrizePackDef
	
} // end namespace lanvetor.evtedor.defData
