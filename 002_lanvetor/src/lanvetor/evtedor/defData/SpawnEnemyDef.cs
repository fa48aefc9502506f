/*
 * Turns one loosely typed settings object into a snapshot of enemy spawning rules exposed through
 * get-only properties. The constructor reads each property by name and converts it to a C# type:
 * scalars become ints or a double, two nested objects become SpawnEnemyDef_defeatNpcRatingLoss and
 * SpawnEnemyDef_victoryNpcRatingReward, two objects keyed by numeric strings become
 * Dictionary<int, int>, and two arrays become LevelSpawnOffset[] and LevelSpawnRatio[]. Every
 * property is read without a presence check. Each result is stored once in a protected field, and
 * a public property returns it through a protected accessor method.
 */
namespace lanvetor.evtedor.defData {
	public class SpawnEnemyDef {
		public SpawnEnemyDef( object value ) {
			// getField_f yields a double, and the (int) cast truncates toward zero, so 3.7 becomes
			// 3 and -3.7 becomes -3.
			this._changeEnemyNpcRatingLoss = (int)haxe.lang.Runtime.getField_f(value, "changeEnemyNpcRatingLoss", 837124105, true);
			// The nested object is passed whole to its own def type, which reads its hard and
			// normal values.
			this._defeatNpcRatingLoss = new lanvetor.evtedor.defData.SpawnEnemyDef_defeatNpcRatingLoss(haxe.lang.Runtime.getField(value, "defeatNpcRatingLoss", 2089740782, true));
			this._enemiesCooldown = (int)haxe.lang.Runtime.getField_f(value, "enemiesCooldown", 1066698353, true);
			{
				// The enemiesLimit object uses numeric strings as property names, and the loop
				// below turns them into int keys.
				object @__temp_value = haxe.lang.Runtime.getField(value, "enemiesLimit", 1596263605, true);
				{
					System.Collections.Generic.Dictionary<int, int> __temp_obj12 = new System.Collections.Generic.Dictionary<int, int>();
					{
						int _g = 0;
						// Reflect.fields lists the object's property names, and the loop walks
						// them by index.
						haxe.root.Array __temp_fields14 = haxe.root.Reflect.fields(__temp_value);
						while (_g < __temp_fields14.length) {
							string key = haxe.lang.Runtime.toString(__temp_fields14.__get(_g));
							
							_g++;
							// Each name is parsed with Std.parseInt and each value converted with
							// toInt, so {"1": 5, "3": 2} gives key 1 mapped to 5 and key 3 mapped
							// to 2. Dictionary.Add throws on a repeated key, so two names that
							// parse to the same number, such as "1" and "01", abort the
							// constructor.
							__temp_obj12.Add(haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(key)), haxe.lang.Runtime.toInt(haxe.root.Reflect.field(__temp_value, key)));
						}
						
					}
					
					this._enemiesLimit = __temp_obj12;
				}
				
			}
			
			{
				// Uses the same conversion as enemiesLimit, applied to the per-session limits; the
				// two maps are built separately and share no entries.
				object @__temp_value1 = haxe.lang.Runtime.getField(value, "enemiesLimitInSession", 569208444, true);
				{
					System.Collections.Generic.Dictionary<int, int> __temp_obj13 = new System.Collections.Generic.Dictionary<int, int>();
					{
						int _g1 = 0;
						haxe.root.Array __temp_fields15 = haxe.root.Reflect.fields(__temp_value1);
						while (_g1 < __temp_fields15.length) {
							string key1 = haxe.lang.Runtime.toString(__temp_fields15.__get(_g1));
							
							_g1++;
							__temp_obj13.Add(haxe.lang.Runtime.toInt(haxe.root.Std.parseInt(key1)), haxe.lang.Runtime.toInt(haxe.root.Reflect.field(__temp_value1, key1)));
						}
						
					}
					
					this._enemiesLimitInSession = __temp_obj13;
				}
				
			}
			
			this._levelToRealSpawn = (int)haxe.lang.Runtime.getField_f(value, "levelToRealSpawn", 493906398, true);
			{
				// A value that is not a haxe.root.Array makes this cast throw
				// InvalidCastException.
				haxe.root.Array @__temp_unsafeCast1 = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "matchmakingSettings", 248245939, true)) );
				int _g2 = @__temp_unsafeCast1.length;
				lanvetor.evtedor.defData.LevelSpawnOffset[] @__temp_unsafeCast2 = ((lanvetor.evtedor.defData.LevelSpawnOffset[]) (new lanvetor.evtedor.defData.LevelSpawnOffset[_g2]) );
				// _g-- > 0 tests the old count and then decrements, so a length of 3 visits
				// indices 2, 1 and 0. Each element lands at its own index, which keeps source
				// order, and an empty array yields a zero-length C# array.
				while (_g2-- > 0) {
					@__temp_unsafeCast2[_g2] = new lanvetor.evtedor.defData.LevelSpawnOffset(@__temp_unsafeCast1.__get(_g2));
				}
				
				this._matchmakingSettings = @__temp_unsafeCast2;
			}
			
			this._maximumNpcRating = (int)haxe.lang.Runtime.getField_f(value, "maximumNpcRating", 880071902, true);
			// Stays a double, unlike the integer fields around it, so fractional seconds are kept.
			this._secondsToSpawn = haxe.lang.Runtime.getField_f(value, "secondsToSpawn", 427276801, true);
			{
				// Built the same way as matchmakingSettings, with one LevelSpawnRatio per source
				// element in source order.
				haxe.root.Array @__temp_unsafeCast3 = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "spawnPerLevel", 1439890626, true)) );
				int _g21 = @__temp_unsafeCast3.length;
				lanvetor.evtedor.defData.LevelSpawnRatio[] @__temp_unsafeCast4 = ((lanvetor.evtedor.defData.LevelSpawnRatio[]) (new lanvetor.evtedor.defData.LevelSpawnRatio[_g21]) );
				while (_g21-- > 0) {
					@__temp_unsafeCast4[_g21] = new lanvetor.evtedor.defData.LevelSpawnRatio(@__temp_unsafeCast3.__get(_g21));
				}
				
				this._spawnPerLevel = @__temp_unsafeCast4;
			}
			
			this._spawnRnd = (int)haxe.lang.Runtime.getField_f(value, "spawnRnd", 2035175853, true);
			// Mirrors defeatNpcRatingLoss: the nested object is handed whole to its own def type.
			this._victoryNpcRatingReward = new lanvetor.evtedor.defData.SpawnEnemyDef_victoryNpcRatingReward(haxe.lang.Runtime.getField(value, "victoryNpcRatingReward", 1353704251, true));
		}
		
		
		/// <summary>
		/// Each property forwards to a non-virtual protected _get_ method that returns the backing
		/// field unchanged.
		/// </summary>
		public lanvetor.evtedor.defData.SpawnEnemyDef_victoryNpcRatingReward victoryNpcRatingReward { get {
			return this._get_victoryNpcRatingReward();
		} }
		
		
		public int spawnRnd { get {
			return this._get_spawnRnd();
		} }
		
		
		public lanvetor.evtedor.defData.LevelSpawnRatio[] spawnPerLevel { get {
			return this._get_spawnPerLevel();
		} }
		
		
		public double secondsToSpawn { get {
			return this._get_secondsToSpawn();
		} }
		
		
		public int maximumNpcRating { get {
			return this._get_maximumNpcRating();
		} }
		
		
		public lanvetor.evtedor.defData.LevelSpawnOffset[] matchmakingSettings { get {
			return this._get_matchmakingSettings();
		} }
		
		
		public int levelToRealSpawn { get {
			return this._get_levelToRealSpawn();
		} }
		
		
		/// <summary>
		/// The dictionaries and arrays are returned as the stored instances themselves, so a caller
		/// that modifies one changes what every later reader of this def sees.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, int> enemiesLimitInSession { get {
			return this._get_enemiesLimitInSession();
		} }
		
		
		public System.Collections.Generic.Dictionary<int, int> enemiesLimit { get {
			return this._get_enemiesLimit();
		} }
		
		
		public int enemiesCooldown { get {
			return this._get_enemiesCooldown();
		} }
		
		
		public lanvetor.evtedor.defData.SpawnEnemyDef_defeatNpcRatingLoss defeatNpcRatingLoss { get {
			return this._get_defeatNpcRatingLoss();
		} }
		
		
		public int changeEnemyNpcRatingLoss { get {
			return this._get_changeEnemyNpcRatingLoss();
		} }
		
		
		protected int _get_changeEnemyNpcRatingLoss( ) {
			return this._changeEnemyNpcRatingLoss;
		}
		
		
		protected lanvetor.evtedor.defData.SpawnEnemyDef_defeatNpcRatingLoss _get_defeatNpcRatingLoss( ) {
			return this._defeatNpcRatingLoss;
		}
		
		
		protected int _get_enemiesCooldown( ) {
			return this._enemiesCooldown;
		}
		
		
		protected System.Collections.Generic.Dictionary<int, int> _get_enemiesLimit( ) {
			return this._enemiesLimit;
		}
		
		
		protected System.Collections.Generic.Dictionary<int, int> _get_enemiesLimitInSession( ) {
			return this._enemiesLimitInSession;
		}
		
		
		protected int _get_levelToRealSpawn( ) {
			return this._levelToRealSpawn;
		}
		
		
		protected lanvetor.evtedor.defData.LevelSpawnOffset[] _get_matchmakingSettings( ) {
			return this._matchmakingSettings;
		}
		
		
		protected int _get_maximumNpcRating( ) {
			return this._maximumNpcRating;
		}
		
		
		protected double _get_secondsToSpawn( ) {
			return this._secondsToSpawn;
		}
		
		
		protected lanvetor.evtedor.defData.LevelSpawnRatio[] _get_spawnPerLevel( ) {
			return this._spawnPerLevel;
		}
		
		
		protected int _get_spawnRnd( ) {
			return this._spawnRnd;
		}
		
		
		protected lanvetor.evtedor.defData.SpawnEnemyDef_victoryNpcRatingReward _get_victoryNpcRatingReward( ) {
			return this._victoryNpcRatingReward;
		}
		
		
		protected int _changeEnemyNpcRatingLoss;
		
		protected lanvetor.evtedor.defData.SpawnEnemyDef_defeatNpcRatingLoss _defeatNpcRatingLoss;
		
		protected int _enemiesCooldown;
		
		protected System.Collections.Generic.Dictionary<int, int> _enemiesLimit;
		
		protected System.Collections.Generic.Dictionary<int, int> _enemiesLimitInSession;
		
		protected int _levelToRealSpawn;
		
		protected lanvetor.evtedor.defData.LevelSpawnOffset[] _matchmakingSettings;
		
		protected int _maximumNpcRating;
		
		protected double _secondsToSpawn;
		
		protected lanvetor.evtedor.defData.LevelSpawnRatio[] _spawnPerLevel;
		
		protected int _spawnRnd;
		
		protected lanvetor.evtedor.defData.SpawnEnemyDef_victoryNpcRatingReward _victoryNpcRatingReward;
		
	}
}
