/*
 * Holds three integers read from a raw object: maxEnemyOffset, maxPlayerLevel and minEnemyOffset.
 * Each is required, read as a number and converted to int, and none is changed afterwards.
 */
using System;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class LevelSpawnOffset {
		
		public LevelSpawnOffset(Object value) {
			this._maxEnemyOffset = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "maxEnemyOffset", 1335626679, true))) );
			this._maxPlayerLevel = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "maxPlayerLevel", 15450655, true))) );
			// The constructor does not compare minEnemyOffset with maxEnemyOffset, so any ordering
			// between them is left to the data and to the code that reads them.
			this._minEnemyOffset = ((int) (global::haxe.lang.Runtime.toInt(Runtime.getField_f(value, "minEnemyOffset", 1814409097, true))) );
		}
		
		
		public int minEnemyOffset{
			get{
				return this._get_minEnemyOffset();
			}
		}
		
		
		public int maxPlayerLevel{
			get{
				return this._get_maxPlayerLevel();
			}
		}
		
		
		public int maxEnemyOffset{
			get{
				return this._get_maxEnemyOffset();
			}
		}
		
		
		protected  int _get_maxEnemyOffset(){
			return this._maxEnemyOffset;
		}
		
		
		protected  int _get_maxPlayerLevel(){
			return this._maxPlayerLevel;
		}
		
		
		protected  int _get_minEnemyOffset(){
			return this._minEnemyOffset;
		}
		
		
		protected  int _maxEnemyOffset;
		
		protected  int _maxPlayerLevel;
		
		protected  int _minEnemyOffset;
	}
}
