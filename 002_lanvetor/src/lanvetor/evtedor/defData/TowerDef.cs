/*
 * Extends MapItemDef with tower combat settings and its own level builder. After the base
 * constructor, it reads six required integers (attackTime, damageRange, maxRange, minRange,
 * projectileSpeed, shotDelay) and five optional ones held as int? (damageAngle, damageDist,
 * targetSearchPeriod, targetThreshold, targetUpdatePeriod), which stay null when the input lacks
 * them. Levels are built as TowerLevelDef objects through ChildClassFactory, and TeslaTowerDef
 * replaces that builder.
 */
namespace lanvetor.evtedor.defData {
	public class TowerDef : lanvetor.evtedor.defData.MapItemDef {
		public TowerDef( object value ) : base(value) {
			// Required integers come from getField_f as doubles and are truncated toward zero, so
			// an attackTime of 1.9 is stored as 1.
			this._attackTime = (int)haxe.lang.Runtime.getField_f(value, "attackTime", 119764981, true);
			// Optional values use Runtime.toInt and a nullable field, so a present 0 and an absent
			// property stay distinguishable as 0 versus null.
			if (haxe.root.Reflect.hasField(value, "damageAngle")) {
				this._damageAngle = ((int?) (haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "damageAngle", 54407396, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "damageDist")) {
				this._damageDist = ((int?) (haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "damageDist", 707364725, true))) );
			}
			
			this._damageRange = (int)haxe.lang.Runtime.getField_f(value, "damageRange", 1148949198, true);
			// maxRange and minRange are read separately and are not compared with each other here.
			this._maxRange = (int)haxe.lang.Runtime.getField_f(value, "maxRange", 238876793, true);
			this._minRange = (int)haxe.lang.Runtime.getField_f(value, "minRange", 1532433099, true);
			this._projectileSpeed = (int)haxe.lang.Runtime.getField_f(value, "projectileSpeed", 407925982, true);
			this._shotDelay = (int)haxe.lang.Runtime.getField_f(value, "shotDelay", 1383671849, true);
			if (haxe.root.Reflect.hasField(value, "targetSearchPeriod")) {
				this._targetSearchPeriod = ((int?) (haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "targetSearchPeriod", 1768449914, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "targetThreshold")) {
				this._targetThreshold = ((int?) (haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "targetThreshold", 425934362, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "targetUpdatePeriod")) {
				this._targetUpdatePeriod = ((int?) (haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "targetUpdatePeriod", 82214107, true))) );
			}
			
		}
		
		
		/// <summary>
		/// The five int? properties return null for any setting the input left out, so callers need
		/// their own fallback.
		/// </summary>
		public int? targetUpdatePeriod { get {
			return this._get_targetUpdatePeriod();
		} }
		
		
		public int? targetThreshold { get {
			return this._get_targetThreshold();
		} }
		
		
		public int? targetSearchPeriod { get {
			return this._get_targetSearchPeriod();
		} }
		
		
		public int shotDelay { get {
			return this._get_shotDelay();
		} }
		
		
		public int projectileSpeed { get {
			return this._get_projectileSpeed();
		} }
		
		
		public int minRange { get {
			return this._get_minRange();
		} }
		
		
		public int maxRange { get {
			return this._get_maxRange();
		} }
		
		
		public int damageRange { get {
			return this._get_damageRange();
		} }
		
		
		public int? damageDist { get {
			return this._get_damageDist();
		} }
		
		
		public int? damageAngle { get {
			return this._get_damageAngle();
		} }
		
		
		public int attackTime { get {
			return this._get_attackTime();
		} }
		
		
		protected int _get_attackTime( ) {
			return this._attackTime;
		}
		
		
		protected int? _get_damageAngle( ) {
			return this._damageAngle;
		}
		
		
		protected int? _get_damageDist( ) {
			return this._damageDist;
		}
		
		
		protected int _get_damageRange( ) {
			return this._damageRange;
		}
		
		
		/// <summary>
		/// Creates each level by passing its source element to ChildClassFactory under the
		/// TowerLevelDef name and casting the result, so the factory's product must be a
		/// TowerLevelDef or a subclass. The TowerLevelDef[] is returned as MapItemLevelDef[]
		/// through array covariance, so storing a level of another type into it throws
		/// ArrayTypeMismatchException.
		/// </summary>
		protected override lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels( object value ) {
			haxe.root.Array value1 = ((haxe.root.Array) (value) );
			int _g = value1.length;
			lanvetor.evtedor.defData.TowerLevelDef[] result = new lanvetor.evtedor.defData.TowerLevelDef[_g];
			// Counting down from the length fills every index exactly once, from last to first,
			// which keeps input order; an empty array gives no levels.
			while (_g-- > 0) {
				result[_g] = ((lanvetor.evtedor.defData.TowerLevelDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.TowerLevelDef", value1.__get(_g))) );
			}
			
			return result;
		}
		
		
		protected int _get_maxRange( ) {
			return this._maxRange;
		}
		
		
		protected int _get_minRange( ) {
			return this._minRange;
		}
		
		
		protected int _get_projectileSpeed( ) {
			return this._projectileSpeed;
		}
		
		
		protected int _get_shotDelay( ) {
			return this._shotDelay;
		}
		
		
		protected int? _get_targetSearchPeriod( ) {
			return this._targetSearchPeriod;
		}
		
		
		protected int? _get_targetThreshold( ) {
			return this._targetThreshold;
		}
		
		
		protected int? _get_targetUpdatePeriod( ) {
			return this._targetUpdatePeriod;
		}
		
		
		protected int _attackTime;
		
		protected int? _damageAngle;
		
		protected int? _damageDist;
		
		protected int _damageRange;
		
		protected int _maxRange;
		
		protected int _minRange;
		
		protected int _projectileSpeed;
		
		protected int _shotDelay;
		
		protected int? _targetSearchPeriod;
		
		protected int? _targetThreshold;
		
		protected int? _targetUpdatePeriod;
		
	}
}
