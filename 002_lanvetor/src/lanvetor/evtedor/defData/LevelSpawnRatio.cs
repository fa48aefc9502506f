/*
 * Holds a minLevel and two integer values, pve and pvp, each read as a required number from a raw
 * object and converted to int.
 */
using System;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class LevelSpawnRatio {
		
		public LevelSpawnRatio(Object value) {
			this._minLevel = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "minLevel", 1771733650, true))) );
			// pve and pvp are stored separately with no normalisation, so this class does not make
			// them sum to any fixed total.
			this._pve = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "pve", 5596063, true))) );
			this._pvp = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "pvp", 5596074, true))) );
		}
		
		
		public int pvp{
			get{
				return this._get_pvp();
			}
		}
		
		
		public int pve{
			get{
				return this._get_pve();
			}
		}
		
		
		public int minLevel{
			get{
				return this._get_minLevel();
			}
		}
		
		
		protected  int _get_minLevel(){
			return this._minLevel;
		}
		
		
		protected  int _get_pve(){
			return this._pve;
		}
		
		
		protected  int _get_pvp(){
			return this._pvp;
		}
		
		
		protected  int _minLevel;
		
		protected  int _pve;
		
		protected  int _pvp;
	}
}
