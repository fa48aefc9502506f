/*
 * Reads the shared stats of a unit from a dynamic Haxe object into typed fields. Ten values are
 * read unconditionally: five integers through getField_f and an int cast, and five strings through
 * toString. The other seventeen are read only when hasField finds them and otherwise stay null.
 * Subclasses such as UnitDef pass the same object to this constructor, which runs before their
 * own. Each public property forwards to a protected getter that returns the stored field
 * unchanged.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class UnitDefBase {
		/// <summary>
		/// Nullable&lt;int&gt; fields like this one are null when the source omits the key, so a 0
		/// in the data and an absent key stay distinguishable.
		/// </summary>
		protected global::System.Nullable<int> _aggroRange;
		/// <summary>
		/// Plain int fields such as this are assigned in the constructor from a required key and
		/// truncated from a double.
		/// </summary>
		protected int _attackRange;
		protected global::System.Nullable<int> _attackRangeMax;
		protected int _attackTime;
		protected string _battleType;
		protected global::System.Nullable<int> _burst;
		protected global::System.Nullable<int> _burstRange;
		protected global::System.Nullable<int> _burstReload;
		protected int _cellSize;
		protected global::System.Nullable<int> _damageAngle;
		protected global::System.Nullable<int> _damageDist;
		protected global::System.Nullable<int> _damageRange;
		protected global::System.Nullable<int> _deployCost;
		/// <summary>
		/// The only optional flag here; null means the key was absent, not false.
		/// </summary>
		protected global::System.Nullable<bool> _friendlyFire;
		protected global::System.Nullable<int> _healRange;
		protected string _icon;
		protected int _moveSpeed;
		protected string _name;
		/// <summary>
		/// The only optional string; it is null when openGraph is missing.
		/// </summary>
		protected string _openGraph;
		protected string _prefabId;
		protected global::System.Nullable<int> _priority;
		protected global::System.Nullable<int> _projectileSpeed;
		protected int _shotDelay;
		protected string _smallIcon;
		protected global::System.Nullable<int> _spread;
		protected global::System.Nullable<int> _targetSearchPeriod;
		protected global::System.Nullable<int> _targetUpdatePeriod;
		public UnitDefBase(object value) {
			// Optional keys are converted with toInt and wrapped in Nullable<int>. The required
			// ones below go through getField_f and an int cast instead.
			if (haxe.root.Reflect.hasField(value, "aggroRange")) {
				this._aggroRange = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "aggroRange", 471702047, true))) );
			}
			
			// The cast truncates toward zero, so a source value of 4.8 gives attackRange 4 and
			// -0.5 gives 0.
			this._attackRange = ((int)(haxe.lang.Runtime.getField_f(value, "attackRange", 198141141, true)) );
			// No relation between attackRangeMax and attackRange is enforced here; both are stored
			// as read.
			if (haxe.root.Reflect.hasField(value, "attackRangeMax")) {
				this._attackRangeMax = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "attackRangeMax", 636244175, true))) );
			}
			
			this._attackTime = ((int)(haxe.lang.Runtime.getField_f(value, "attackTime", 119764981, true)) );
			// battleType is kept as a raw string, with no check against a fixed set of values
			// here.
			this._battleType = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "battleType", 1517674514, true));
			// burst, burstRange and burstReload are read independently, so any of them may be
			// present without the others.
			if (haxe.root.Reflect.hasField(value, "burst")) {
				this._burst = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "burst", 988919200, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "burstRange")) {
				this._burstRange = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "burstRange", 69532669, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "burstReload")) {
				this._burstReload = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "burstReload", 1753576729, true))) );
			}
			
			// cellSize is required and truncated like the other plain ints, so 2.0 and 2.99 both
			// store 2.
			this._cellSize = ((int)(haxe.lang.Runtime.getField_f(value, "cellSize", 460875651, true)) );
			// The three damage values are likewise independent optional reads.
			if (haxe.root.Reflect.hasField(value, "damageAngle")) {
				this._damageAngle = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "damageAngle", 54407396, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "damageDist")) {
				this._damageDist = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "damageDist", 707364725, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "damageRange")) {
				this._damageRange = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "damageRange", 1148949198, true))) );
			}
			
			// deployCost is optional. A null here means the source named no cost, which differs
			// from a cost of 0.
			if (haxe.root.Reflect.hasField(value, "deployCost")) {
				this._deployCost = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "deployCost", 556560404, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "friendlyFire")) {
				this._friendlyFire = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "friendlyFire", 130457025, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "healRange")) {
				this._healRange = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "healRange", 712227701, true))) );
			}
			
			// icon, name, prefabId and smallIcon are required strings read without a hasField
			// guard, unlike openGraph.
			this._icon = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "icon", 1169352569, true));
			this._moveSpeed = ((int)(haxe.lang.Runtime.getField_f(value, "moveSpeed", 1060136630, true)) );
			this._name = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491, true));
			if (haxe.root.Reflect.hasField(value, "openGraph")) {
				this._openGraph = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "openGraph", 219119396, true));
			}
			
			this._prefabId = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "prefabId", 1744026495, true));
			// priority follows the same optional pattern as in TutorStage, so it is null when
			// absent.
			if (haxe.root.Reflect.hasField(value, "priority")) {
				this._priority = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "priority", 993950564, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "projectileSpeed")) {
				this._projectileSpeed = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "projectileSpeed", 407925982, true))) );
			}
			
			// shotDelay is the last required integer; like attackTime it is truncated from a
			// double.
			this._shotDelay = ((int)(haxe.lang.Runtime.getField_f(value, "shotDelay", 1383671849, true)) );
			this._smallIcon = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "smallIcon", 1827435488, true));
			if (haxe.root.Reflect.hasField(value, "spread")) {
				this._spread = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "spread", 1133691507, true))) );
			}
			
			// The two period values are read separately, so one may be present while the other
			// stays null.
			if (haxe.root.Reflect.hasField(value, "targetSearchPeriod")) {
				this._targetSearchPeriod = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "targetSearchPeriod", 1768449914, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "targetUpdatePeriod")) {
				this._targetUpdatePeriod = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "targetUpdatePeriod", 82214107, true))) );
			}
			
		}
		
		
		/// <summary>
		/// The properties are get-only, so the values fixed in the constructor cannot be replaced
		/// through this type's public members.
		/// </summary>
		public global::System.Nullable<int> targetUpdatePeriod {
			get {
				return this._get_targetUpdatePeriod();
			}
		}
		
		
		public global::System.Nullable<int> targetSearchPeriod {
			get {
				return this._get_targetSearchPeriod();
			}
		}
		
		
		public global::System.Nullable<int> spread {
			get {
				return this._get_spread();
			}
		}
		
		
		public string smallIcon {
			get {
				return this._get_smallIcon();
			}
		}
		
		
		/// <summary>
		/// Returns a plain int with no absent state, so every constructed definition carries a
		/// shotDelay.
		/// </summary>
		public int shotDelay {
			get {
				return this._get_shotDelay();
			}
		}
		
		
		public global::System.Nullable<int> projectileSpeed {
			get {
				return this._get_projectileSpeed();
			}
		}
		
		
		public global::System.Nullable<int> priority {
			get {
				return this._get_priority();
			}
		}
		
		
		public string prefabId {
			get {
				return this._get_prefabId();
			}
		}
		
		
		public string openGraph {
			get {
				return this._get_openGraph();
			}
		}
		
		
		public string name {
			get {
				return this._get_name();
			}
		}
		
		
		public int moveSpeed {
			get {
				return this._get_moveSpeed();
			}
		}
		
		
		public string icon {
			get {
				return this._get_icon();
			}
		}
		
		
		public global::System.Nullable<int> healRange {
			get {
				return this._get_healRange();
			}
		}
		
		
		/// <summary>
		/// Reading .Value on a null result throws InvalidOperationException. Callers should use
		/// HasValue or GetValueOrDefault for these optional stats.
		/// </summary>
		public global::System.Nullable<bool> friendlyFire {
			get {
				return this._get_friendlyFire();
			}
		}
		
		
		public global::System.Nullable<int> deployCost {
			get {
				return this._get_deployCost();
			}
		}
		
		
		public global::System.Nullable<int> damageRange {
			get {
				return this._get_damageRange();
			}
		}
		
		
		public global::System.Nullable<int> damageDist {
			get {
				return this._get_damageDist();
			}
		}
		
		
		public global::System.Nullable<int> damageAngle {
			get {
				return this._get_damageAngle();
			}
		}
		
		
		public int cellSize {
			get {
				return this._get_cellSize();
			}
		}
		
		
		public global::System.Nullable<int> burstReload {
			get {
				return this._get_burstReload();
			}
		}
		
		
		public global::System.Nullable<int> burstRange {
			get {
				return this._get_burstRange();
			}
		}
		
		
		public global::System.Nullable<int> burst {
			get {
				return this._get_burst();
			}
		}
		
		
		public string battleType {
			get {
				return this._get_battleType();
			}
		}
		
		
		public int attackTime {
			get {
				return this._get_attackTime();
			}
		}
		
		
		public global::System.Nullable<int> attackRangeMax {
			get {
				return this._get_attackRangeMax();
			}
		}
		
		
		public int attackRange {
			get {
				return this._get_attackRange();
			}
		}
		
		
		/// <summary>
		/// aggroRange may be null while attackRange never is, so code comparing the two must handle
		/// the missing case.
		/// </summary>
		public global::System.Nullable<int> aggroRange {
			get {
				return this._get_aggroRange();
			}
		}
		
		
		/// <summary>
		/// The protected getters below simply return their fields, and each public property above
		/// calls one of them.
		/// </summary>
		protected global::System.Nullable<int> _get_aggroRange() {
			return this._aggroRange;
		}
		
		
		protected int _get_attackRange() {
			return this._attackRange;
		}
		
		
		protected global::System.Nullable<int> _get_attackRangeMax() {
			return this._attackRangeMax;
		}
		
		
		protected int _get_attackTime() {
			return this._attackTime;
		}
		
		
		protected string _get_battleType() {
			return this._battleType;
		}
		
		
		protected global::System.Nullable<int> _get_burst() {
			return this._burst;
		}
		
		
		protected global::System.Nullable<int> _get_burstRange() {
			return this._burstRange;
		}
		
		
		protected global::System.Nullable<int> _get_burstReload() {
			return this._burstReload;
		}
		
		
		protected int _get_cellSize() {
			return this._cellSize;
		}
		
		
		protected global::System.Nullable<int> _get_damageAngle() {
			return this._damageAngle;
		}
		
		
		protected global::System.Nullable<int> _get_damageDist() {
			return this._damageDist;
		}
		
		
		protected global::System.Nullable<int> _get_damageRange() {
			return this._damageRange;
		}
		
		
		protected global::System.Nullable<int> _get_deployCost() {
			return this._deployCost;
		}
		
		
		protected global::System.Nullable<bool> _get_friendlyFire() {
			return this._friendlyFire;
		}
		
		
		protected global::System.Nullable<int> _get_healRange() {
			return this._healRange;
		}
		
		
		protected string _get_icon() {
			return this._icon;
		}
		
		
		/// <summary>
		/// moveSpeed is an int even when the source held a fractional number, because the
		/// constructor truncates it.
		/// </summary>
		protected int _get_moveSpeed() {
			return this._moveSpeed;
		}
		
		
		protected string _get_name() {
			return this._name;
		}
		
		
		protected string _get_openGraph() {
			return this._openGraph;
		}
		
		
		protected string _get_prefabId() {
			return this._prefabId;
		}
		
		
		protected global::System.Nullable<int> _get_priority() {
			return this._priority;
		}
		
		
		protected global::System.Nullable<int> _get_projectileSpeed() {
			return this._projectileSpeed;
		}
		
		
		protected int _get_shotDelay() {
			return this._shotDelay;
		}
		
		
		protected string _get_smallIcon() {
			return this._smallIcon;
		}
		
		
		protected global::System.Nullable<int> _get_spread() {
			return this._spread;
		}
		
		
		protected global::System.Nullable<int> _get_targetSearchPeriod() {
			return this._targetSearchPeriod;
		}
		
		
		/// <summary>
		/// Like the other getters it returns the field with no fallback value for null.
		/// </summary>
		protected global::System.Nullable<int> _get_targetUpdatePeriod() {
			return this._targetUpdatePeriod;
		}
		
		
	}
}
