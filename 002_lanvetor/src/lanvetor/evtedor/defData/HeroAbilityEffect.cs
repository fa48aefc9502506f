/*
 * Builds a read-only, typed view of an ability's effect block from a loosely typed object. The
 * constructor checks each known key with Reflect.hasField. Only when the key is present does it
 * either convert the value to a nullable double or pass the sub-object to the matching definition
 * class, whose own constructor reads the nested fields. Absent keys leave their field null, so any
 * mix of effects, including none at all, yields a valid instance. Each public property calls a
 * protected _get_ method that returns the backing field as stored.
 */
using lanvetor.evtedor.defData;
using haxe.root;



namespace lanvetor.evtedor.defData {
	public class HeroAbilityEffect   {
		
		/// <summary>
		/// value must be an object the haxe Reflect and Runtime helpers can inspect. Every lookup
		/// here is guarded by hasField, so an object with none of these keys produces an instance
		/// whose twenty-two fields are all null.
		/// </summary>
		public HeroAbilityEffect(object value){
			// The presence check is what leaves _armor null rather than a number when the source
			// omits armor. A source with armor set to 0 stores 0, so callers can tell an absent
			// armor from a zero one.
			if (global::haxe.root.Reflect.hasField(value, "armor")) {
				this._armor = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "armor", 629911167, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "berserk")) {
				// The berserk sub-object is not read here: it is passed whole to BerserkEffectDef.
				// Any field that constructor needs is checked there, so a malformed berserk block
				// fails inside that class, not in this constructor.
				this._berserk = new global::lanvetor.evtedor.defData.BerserkEffectDef(global::haxe.lang.Runtime.getField(value, "berserk", 1027709338, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "boostArtillery")) {
				this._boostArtillery = new global::lanvetor.evtedor.defData.BoostArtilleryDef(global::haxe.lang.Runtime.getField(value, "boostArtillery", 509952739, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "boostAttack")) {
				// boostAttack is one of the four plain numeric effects, with armor, boostHealth
				// and hitHeal. The other eighteen keys are built into definition objects.
				this._boostAttack = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "boostAttack", 1243812683, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "boostFreeze")) {
				this._boostFreeze = new global::lanvetor.evtedor.defData.BoostFreezeDef(global::haxe.lang.Runtime.getField(value, "boostFreeze", 423076314, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "boostHealth")) {
				this._boostHealth = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "boostHealth", 1729708063, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "boostMedkit")) {
				this._boostMedkit = new global::lanvetor.evtedor.defData.BoostMedkitDef(global::haxe.lang.Runtime.getField(value, "boostMedkit", 1759307277, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "boostParatroops")) {
				this._boostParatroops = new global::lanvetor.evtedor.defData.BoostParatroopsDef(global::haxe.lang.Runtime.getField(value, "boostParatroops", 727050372, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "buildingActionArmor")) {
				// The HeroAbilityEffect_ classes each read a fixed set of numbers without presence
				// checks. For buildingActionArmor that is one percent value, so a block with this
				// key must carry percent.
				this._buildingActionArmor = new global::lanvetor.evtedor.defData.HeroAbilityEffect_buildingActionArmor(global::haxe.lang.Runtime.getField(value, "buildingActionArmor", 1765822677, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "buildingAttackBoost")) {
				// HeroAbilityEffect_buildingAttackBoost reads both maxStack and percent from the
				// sub-object, truncating maxStack to an int.
				this._buildingAttackBoost = new global::lanvetor.evtedor.defData.HeroAbilityEffect_buildingAttackBoost(global::haxe.lang.Runtime.getField(value, "buildingAttackBoost", 1341622311, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "buildingHitHeal")) {
				this._buildingHitHeal = new global::lanvetor.evtedor.defData.HeroAbilityEffect_buildingHitHeal(global::haxe.lang.Runtime.getField(value, "buildingHitHeal", 1586887943, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "buildingShield")) {
				// HeroAbilityEffect_buildingShield reads only duration, truncated to an int, so a
				// duration of 4.5 in the data becomes 4.
				this._buildingShield = new global::lanvetor.evtedor.defData.HeroAbilityEffect_buildingShield(global::haxe.lang.Runtime.getField(value, "buildingShield", 76997117, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "crit")) {
				// HeroAbilityEffect_crit needs both chance and percent in the sub-object and keeps
				// them as doubles with no range check.
				this._crit = new global::lanvetor.evtedor.defData.HeroAbilityEffect_crit(global::haxe.lang.Runtime.getField(value, "crit", 1103559770, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "damageAttackSlow")) {
				this._damageAttackSlow = new global::lanvetor.evtedor.defData.DamageAttackSlowDef(global::haxe.lang.Runtime.getField(value, "damageAttackSlow", 1557569336, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "damageMissChance")) {
				// HeroAbilityEffect_damageMissChance needs chance, duration and percent. Only
				// duration is truncated to an int.
				this._damageMissChance = new global::lanvetor.evtedor.defData.HeroAbilityEffect_damageMissChance(global::haxe.lang.Runtime.getField(value, "damageMissChance", 115855199, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "damageStun")) {
				// HeroAbilityEffect_damageStun reads chance as a double and truncates duration to
				// an int, so a duration of 2.7 becomes 2.
				this._damageStun = new global::lanvetor.evtedor.defData.HeroAbilityEffect_damageStun(global::haxe.lang.Runtime.getField(value, "damageStun", 874255689, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "evasion")) {
				// evasion and reflectDamage use classes with the same two doubles, chance and
				// percent, but they stay distinct types, so one cannot be passed where the other
				// is expected.
				this._evasion = new global::lanvetor.evtedor.defData.HeroAbilityEffect_evasion(global::haxe.lang.Runtime.getField(value, "evasion", 1011239429, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "hitHeal")) {
				this._hitHeal = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "hitHeal", 1519436059, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "militia")) {
				this._militia = new global::lanvetor.evtedor.defData.MilitiaDef(global::haxe.lang.Runtime.getField(value, "militia", 623043091, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "reflectDamage")) {
				this._reflectDamage = new global::lanvetor.evtedor.defData.HeroAbilityEffect_reflectDamage(global::haxe.lang.Runtime.getField(value, "reflectDamage", 2050675852, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "resurrection")) {
				// HeroAbilityEffect_resurrection reads two doubles, otherHealPercent and
				// selfHealPercent, both required in the sub-object.
				this._resurrection = new global::lanvetor.evtedor.defData.HeroAbilityEffect_resurrection(global::haxe.lang.Runtime.getField(value, "resurrection", 360798471, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "splash")) {
				// splash is the last key checked. The checks run in alphabetical key order, and
				// the order has no effect because each check is independent of the others.
				this._splash = new global::lanvetor.evtedor.defData.SplashEffectDef(global::haxe.lang.Runtime.getField(value, "splash", 1066959207, true));
			}
		}
		
		/// <summary>
		/// Nullable so that an absent armor key stays null. _boostAttack, _boostHealth and _hitHeal
		/// follow the same rule.
		/// </summary>
		protected double? _armor;
		/// <summary>
		/// Reference-typed effect definitions are null when their key is absent; no default
		/// instance is ever created for them. Fields are protected, so a subclass can read or
		/// assign them directly, while in this class only the constructor writes them.
		/// </summary>
		protected global::lanvetor.evtedor.defData.BerserkEffectDef _berserk;
		protected global::lanvetor.evtedor.defData.BoostArtilleryDef _boostArtillery;
		protected double? _boostAttack;
		protected global::lanvetor.evtedor.defData.BoostFreezeDef _boostFreeze;
		protected double? _boostHealth;
		protected global::lanvetor.evtedor.defData.BoostMedkitDef _boostMedkit;
		protected global::lanvetor.evtedor.defData.BoostParatroopsDef _boostParatroops;
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_buildingActionArmor _buildingActionArmor;
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_buildingAttackBoost _buildingAttackBoost;
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_buildingHitHeal _buildingHitHeal;
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_buildingShield _buildingShield;
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_crit _crit;
		protected global::lanvetor.evtedor.defData.DamageAttackSlowDef _damageAttackSlow;
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_damageMissChance _damageMissChance;
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_damageStun _damageStun;
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_evasion _evasion;
		protected double? _hitHeal;
		protected global::lanvetor.evtedor.defData.MilitiaDef _militia;
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_reflectDamage _reflectDamage;
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_resurrection _resurrection;
		protected global::lanvetor.evtedor.defData.SplashEffectDef _splash;
		
		/// <summary>
		/// Properties run in reverse alphabetical order and the _get_ methods below in alphabetical
		/// order. Both cover the same twenty-two fields, so adding an effect means touching the
		/// constructor, a field, a property and a getter.
		/// </summary>
		public global::lanvetor.evtedor.defData.SplashEffectDef splash { get {
			return this._get_splash();
		}}
		
		public global::lanvetor.evtedor.defData.HeroAbilityEffect_resurrection resurrection { get {
			return this._get_resurrection();
		}}
		
		public global::lanvetor.evtedor.defData.HeroAbilityEffect_reflectDamage reflectDamage { get {
			return this._get_reflectDamage();
		}}
		
		public global::lanvetor.evtedor.defData.MilitiaDef militia { get {
			return this._get_militia();
		}}
		
		/// <summary>
		/// Returns null, not 0, when the source had no hitHeal key. Callers doing arithmetic must
		/// check HasValue or pick a default first.
		/// </summary>
		public double? hitHeal { get {
			return this._get_hitHeal();
		}}
		
		public global::lanvetor.evtedor.defData.HeroAbilityEffect_evasion evasion { get {
			return this._get_evasion();
		}}
		
		public global::lanvetor.evtedor.defData.HeroAbilityEffect_damageStun damageStun { get {
			return this._get_damageStun();
		}}
		
		public global::lanvetor.evtedor.defData.HeroAbilityEffect_damageMissChance damageMissChance { get {
			return this._get_damageMissChance();
		}}
		
		public global::lanvetor.evtedor.defData.DamageAttackSlowDef damageAttackSlow { get {
			return this._get_damageAttackSlow();
		}}
		
		public global::lanvetor.evtedor.defData.HeroAbilityEffect_crit crit { get {
			return this._get_crit();
		}}
		
		public global::lanvetor.evtedor.defData.HeroAbilityEffect_buildingShield buildingShield { get {
			return this._get_buildingShield();
		}}
		
		public global::lanvetor.evtedor.defData.HeroAbilityEffect_buildingHitHeal buildingHitHeal { get {
			return this._get_buildingHitHeal();
		}}
		
		public global::lanvetor.evtedor.defData.HeroAbilityEffect_buildingAttackBoost buildingAttackBoost { get {
			return this._get_buildingAttackBoost();
		}}
		
		public global::lanvetor.evtedor.defData.HeroAbilityEffect_buildingActionArmor buildingActionArmor { get {
			return this._get_buildingActionArmor();
		}}
		
		public global::lanvetor.evtedor.defData.BoostParatroopsDef boostParatroops { get {
			return this._get_boostParatroops();
		}}
		
		public global::lanvetor.evtedor.defData.BoostMedkitDef boostMedkit { get {
			return this._get_boostMedkit();
		}}
		
		/// <summary>
		/// Like armor, boostAttack and hitHeal, this can be null. Comparing a null double? with a
		/// number in C# yields false for every ordering operator.
		/// </summary>
		public double? boostHealth { get {
			return this._get_boostHealth();
		}}
		
		public global::lanvetor.evtedor.defData.BoostFreezeDef boostFreeze { get {
			return this._get_boostFreeze();
		}}
		
		public double? boostAttack { get {
			return this._get_boostAttack();
		}}
		
		public global::lanvetor.evtedor.defData.BoostArtilleryDef boostArtillery { get {
			return this._get_boostArtillery();
		}}
		
		public global::lanvetor.evtedor.defData.BerserkEffectDef berserk { get {
			return this._get_berserk();
		}}
		
		public double? armor { get {
			return this._get_armor();
		}}
		
		/// <summary>
		/// Non-virtual and returning the field as is, so each property reads the value fixed by the
		/// constructor unless a subclass assigns the protected field.
		/// </summary>
		protected double? _get_armor() {
			return this._armor;
		}
		
		
		protected global::lanvetor.evtedor.defData.BerserkEffectDef _get_berserk() {
			return this._berserk;
		}
		
		
		protected global::lanvetor.evtedor.defData.BoostArtilleryDef _get_boostArtillery() {
			return this._boostArtillery;
		}
		
		
		protected double? _get_boostAttack() {
			return this._boostAttack;
		}
		
		
		protected global::lanvetor.evtedor.defData.BoostFreezeDef _get_boostFreeze() {
			return this._boostFreeze;
		}
		
		
		protected double? _get_boostHealth() {
			return this._boostHealth;
		}
		
		
		protected global::lanvetor.evtedor.defData.BoostMedkitDef _get_boostMedkit() {
			return this._boostMedkit;
		}
		
		
		protected global::lanvetor.evtedor.defData.BoostParatroopsDef _get_boostParatroops() {
			return this._boostParatroops;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_buildingActionArmor _get_buildingActionArmor() {
			return this._buildingActionArmor;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_buildingAttackBoost _get_buildingAttackBoost() {
			return this._buildingAttackBoost;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_buildingHitHeal _get_buildingHitHeal() {
			return this._buildingHitHeal;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_buildingShield _get_buildingShield() {
			return this._buildingShield;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_crit _get_crit() {
			return this._crit;
		}
		
		
		protected global::lanvetor.evtedor.defData.DamageAttackSlowDef _get_damageAttackSlow() {
			return this._damageAttackSlow;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_damageMissChance _get_damageMissChance() {
			return this._damageMissChance;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_damageStun _get_damageStun() {
			return this._damageStun;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_evasion _get_evasion() {
			return this._evasion;
		}
		
		
		protected double? _get_hitHeal() {
			return this._hitHeal;
		}
		
		
		protected global::lanvetor.evtedor.defData.MilitiaDef _get_militia() {
			return this._militia;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_reflectDamage _get_reflectDamage() {
			return this._reflectDamage;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroAbilityEffect_resurrection _get_resurrection() {
			return this._resurrection;
		}
		
		
		protected global::lanvetor.evtedor.defData.SplashEffectDef _get_splash() {
			return this._splash;
		}
		
		
	}
}
