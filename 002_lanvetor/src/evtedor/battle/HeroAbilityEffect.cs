/*
 * Models hero ability effects as a tagged union. Each static factory returns a new instance of one
 * sealed subclass, which passes a fixed case index to the base Enum and keeps its payload in
 * readonly fields. The index is the position of the case's name in __hx_constructs, and each
 * subclass returns that same name from getTag. getParams, GetHashCode, Equals and toString read
 * the payload fields in one fixed order. Two values of one case are equal when each payload passes
 * Type.enumEq, and values of different subclasses never compare equal.
 */
using System;

namespace evtedor.battle {
	/// <summary>
	/// The only constructor is protected, so outside code gets values through the static factories,
	/// each of which allocates a fresh object even for identical arguments.
	/// </summary>
	public class HeroAbilityEffect : haxe.lang.Enum {
		/// <summary>
		/// Forwards its argument unchanged; a null stats object is accepted and stored as is.
		/// </summary>
		public static global::evtedor.battle.HeroAbilityEffect Crit(global::evtedor.battle.CritStats stats) {
			return new global::evtedor.battle.HeroAbilityEffect_Crit(stats);
		}
		
		
		/// <summary>
		/// Builds case index 1; the index is fixed by the subclass constructor, not by this method.
		/// </summary>
		public static global::evtedor.battle.HeroAbilityEffect Splash(global::evtedor.battle.SplashStats stats) {
			return new global::evtedor.battle.HeroAbilityEffect_Splash(stats);
		}
		
		
		public static global::evtedor.battle.HeroAbilityEffect Berserk(global::evtedor.battle.BerserkStats stats) {
			return new global::evtedor.battle.HeroAbilityEffect_Berserk(stats);
		}
		
		
		/// <summary>
		/// Int payloads such as percent are not range-checked; a value of 150 or -10 is stored
		/// exactly.
		/// </summary>
		public static global::evtedor.battle.HeroAbilityEffect Armor(int percent) {
			return new global::evtedor.battle.HeroAbilityEffect_Armor(percent);
		}
		
		
		public static global::evtedor.battle.HeroAbilityEffect ReflectDamage(global::evtedor.battle.ReflectDamageStats stats) {
			return new global::evtedor.battle.HeroAbilityEffect_ReflectDamage(stats);
		}
		
		
		/// <summary>
		/// Like Armor, this case carries a single int rather than a stats object.
		/// </summary>
		public static global::evtedor.battle.HeroAbilityEffect HitHeal(int percent) {
			return new global::evtedor.battle.HeroAbilityEffect_HitHeal(percent);
		}
		
		
		public static global::evtedor.battle.HeroAbilityEffect DamageStun(global::evtedor.battle.DamageStunStats stats) {
			return new global::evtedor.battle.HeroAbilityEffect_DamageStun(stats);
		}
		
		
		public static global::evtedor.battle.HeroAbilityEffect DamageMissChance(global::evtedor.battle.DamageMissChanceStats stats) {
			return new global::evtedor.battle.HeroAbilityEffect_DamageMissChance(stats);
		}
		
		
		public static global::evtedor.battle.HeroAbilityEffect DamageAttackSlow(global::evtedor.battle.DamageAttackSlowStats stats) {
			return new global::evtedor.battle.HeroAbilityEffect_DamageAttackSlow(stats);
		}
		
		
		public static global::evtedor.battle.HeroAbilityEffect Evasion(global::evtedor.battle.EvasionStats stats) {
			return new global::evtedor.battle.HeroAbilityEffect_Evasion(stats);
		}
		
		
		/// <summary>
		/// The payload type comes from the actions namespace, unlike the other stats types here.
		/// </summary>
		public static global::evtedor.battle.HeroAbilityEffect BoostArtillery(global::evtedor.battle.actions.ArtilleryBoostStats stats) {
			return new global::evtedor.battle.HeroAbilityEffect_BoostArtillery(stats);
		}
		
		
		/// <summary>
		/// The parameter is named armor and is stored under that name in the subclass.
		/// </summary>
		public static global::evtedor.battle.HeroAbilityEffect BoostMedkit(int armor) {
			return new global::evtedor.battle.HeroAbilityEffect_BoostMedkit(armor);
		}
		
		
		public static global::evtedor.battle.HeroAbilityEffect BoostFreeze(int armorReduction) {
			return new global::evtedor.battle.HeroAbilityEffect_BoostFreeze(armorReduction);
		}
		
		
		/// <summary>
		/// Takes two payloads; the order given here is the order that getParams, hashing, Equals
		/// and toString use.
		/// </summary>
		public static global::evtedor.battle.HeroAbilityEffect BoostParatroops(int healthBonusPercent, global::evtedor.battle.DamageAttackSlowStats damageAttackSlow) {
			return new global::evtedor.battle.HeroAbilityEffect_BoostParatroops(healthBonusPercent, damageAttackSlow);
		}
		
		
		public static global::evtedor.battle.HeroAbilityEffect BuildingAttackBoost(global::evtedor.battle.BuildingAttackBoostStats stats) {
			return new global::evtedor.battle.HeroAbilityEffect_BuildingAttackBoost(stats);
		}
		
		
		/// <summary>
		/// duration is carried as a plain int with no conversion.
		/// </summary>
		public static global::evtedor.battle.HeroAbilityEffect BuildingShield(int duration) {
			return new global::evtedor.battle.HeroAbilityEffect_BuildingShield(duration);
		}
		
		
		public static global::evtedor.battle.HeroAbilityEffect BuildingHitHeal(int percent) {
			return new global::evtedor.battle.HeroAbilityEffect_BuildingHitHeal(percent);
		}
		
		
		public static global::evtedor.battle.HeroAbilityEffect BuildingActionArmor(int armor) {
			return new global::evtedor.battle.HeroAbilityEffect_BuildingActionArmor(armor);
		}
		
		
		public static global::evtedor.battle.HeroAbilityEffect Militia(global::evtedor.battle.MilitiaStats stats) {
			return new global::evtedor.battle.HeroAbilityEffect_Militia(stats);
		}
		
		
		/// <summary>
		/// Takes two int percentages, kept separate for self and other.
		/// </summary>
		public static global::evtedor.battle.HeroAbilityEffect Resurrection(int selfHealPercent, int otherHealPercent) {
			return new global::evtedor.battle.HeroAbilityEffect_Resurrection(selfHealPercent, otherHealPercent);
		}
		
		
		/// <summary>
		/// index selects the case and must match the name's position in __hx_constructs: Crit is 0,
		/// Splash is 1, and so on down the list.
		/// </summary>
		protected HeroAbilityEffect(int index) : base(index) {
		}
		
		
		/// <summary>
		/// Case names in index order; reading by position gives, for example, Armor at index 3 and
		/// BuildingShield at index 15.
		/// </summary>
		protected static readonly string[] __hx_constructs = new string[]{"Crit", "Splash", "Berserk", "Armor", "ReflectDamage", "HitHeal", "DamageStun", "DamageMissChance", "DamageAttackSlow", "Evasion", "BoostArtillery", "BoostMedkit", "BoostFreeze", "BoostParatroops", "BuildingAttackBoost", "BuildingShield", "BuildingHitHeal", "BuildingActionArmor", "Militia", "Resurrection"};
		
	}
	
	
	/// <summary>
	/// Case 0, carrying one CritStats payload.
	/// </summary>
	public sealed class HeroAbilityEffect_Crit : global::evtedor.battle.HeroAbilityEffect {
		/// <summary>
		/// Passes 0 to the base so that the index agrees with the first entry of __hx_constructs.
		/// </summary>
		public HeroAbilityEffect_Crit(global::evtedor.battle.CritStats stats) : base(0) {
			this.stats = stats;
		}
		
		public readonly global::evtedor.battle.CritStats stats;
		
		/// <summary>
		/// Builds a new one-element array on every call, so editing the returned array does not
		/// change the readonly field.
		/// </summary>
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array(new object[]{this.stats});
		}
		
		
		/// <summary>
		/// Must equal entry 0 of __hx_constructs, since index and tag name the same case.
		/// </summary>
		public override string getTag() {
			return "Crit";
		}
		
		
		/// <summary>
		/// Combines case index 0 with the payload, the same values that Equals compares.
		/// </summary>
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(0, new object[]{this.stats});
		}
		
		
		/// <summary>
		/// The same instance is equal at once. Any other object, including null, must pass the
		/// as-cast to this exact sealed type, and then its stats must pass Type.enumEq.
		/// </summary>
		public override bool Equals(object other) {
			bool tmp = global::System.Object.ReferenceEquals(this, other);
			if (tmp) {
				return true;
			}
			global::evtedor.battle.HeroAbilityEffect_Crit tmp1 = ( other as global::evtedor.battle.HeroAbilityEffect_Crit );
			bool tmp2 = (tmp1 == default(global::evtedor.battle.HeroAbilityEffect_Crit));
			if (tmp2) {
				return false;
			}
			bool tmp3 = global::haxe.root.Type.enumEq(this.stats, tmp1.stats);
			if ( ! (tmp3) ) {
				return false;
			}
			return true;
		}
		
		
		/// <summary>
		/// Formats the tag followed by the payload through Enum.paramsToString.
		/// </summary>
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("Crit", new object[]{this.stats});
		}
		
		
	}
	
	
	/// <summary>
	/// Case 1 with a SplashStats payload; every member uses index 1 and the tag Splash.
	/// </summary>
	public sealed class HeroAbilityEffect_Splash : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_Splash(global::evtedor.battle.SplashStats stats) : base(1) {
			this.stats = stats;
		}
		
		public readonly global::evtedor.battle.SplashStats stats;
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array(new object[]{this.stats});
		}
		
		
		public override string getTag() {
			return "Splash";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(1, new object[]{this.stats});
		}
		
		
		public override bool Equals(object other) {
			bool tmp = global::System.Object.ReferenceEquals(this, other);
			if (tmp) {
				return true;
			}
			global::evtedor.battle.HeroAbilityEffect_Splash tmp1 = ( other as global::evtedor.battle.HeroAbilityEffect_Splash );
			bool tmp2 = (tmp1 == default(global::evtedor.battle.HeroAbilityEffect_Splash));
			if (tmp2) {
				return false;
			}
			// A Splash is equal to another Splash only when enumEq accepts both stats objects.
			bool tmp3 = global::haxe.root.Type.enumEq(this.stats, tmp1.stats);
			if ( ! (tmp3) ) {
				return false;
			}
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("Splash", new object[]{this.stats});
		}
		
		
	}
	
	
	/// <summary>
	/// Case 2 with a BerserkStats payload.
	/// </summary>
	public sealed class HeroAbilityEffect_Berserk : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_Berserk(global::evtedor.battle.BerserkStats stats) : base(2) {
			this.stats = stats;
		}
		
		public readonly global::evtedor.battle.BerserkStats stats;
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array(new object[]{this.stats});
		}
		
		
		public override string getTag() {
			return "Berserk";
		}
		
		
		/// <summary>
		/// The index passed here, 2, must match the base constructor call above, or equal values
		/// could hash apart.
		/// </summary>
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(2, new object[]{this.stats});
		}
		
		
		public override bool Equals(object other) {
			bool tmp = global::System.Object.ReferenceEquals(this, other);
			if (tmp) {
				return true;
			}
			global::evtedor.battle.HeroAbilityEffect_Berserk tmp1 = ( other as global::evtedor.battle.HeroAbilityEffect_Berserk );
			bool tmp2 = (tmp1 == default(global::evtedor.battle.HeroAbilityEffect_Berserk));
			if (tmp2) {
				return false;
			}
			bool tmp3 = global::haxe.root.Type.enumEq(this.stats, tmp1.stats);
			if ( ! (tmp3) ) {
				return false;
			}
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("Berserk", new object[]{this.stats});
		}
		
		
	}
	
	
	/// <summary>
	/// Case 3 with an int payload; getParams and GetHashCode box the int into an object array.
	/// </summary>
	public sealed class HeroAbilityEffect_Armor : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_Armor(int percent) : base(3) {
			this.percent = percent;
		}
		
		public readonly int percent;
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array(new object[]{this.percent});
		}
		
		
		public override string getTag() {
			return "Armor";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(3, new object[]{this.percent});
		}
		
		
		public override bool Equals(object other) {
			bool tmp = global::System.Object.ReferenceEquals(this, other);
			if (tmp) {
				return true;
			}
			global::evtedor.battle.HeroAbilityEffect_Armor tmp1 = ( other as global::evtedor.battle.HeroAbilityEffect_Armor );
			bool tmp2 = (tmp1 == default(global::evtedor.battle.HeroAbilityEffect_Armor));
			if (tmp2) {
				return false;
			}
			// Both ints are boxed to object so that they can be passed to Type.enumEq.
			bool tmp3 = global::haxe.root.Type.enumEq(((object) (this.percent) ), ((object) (tmp1.percent) ));
			if ( ! (tmp3) ) {
				return false;
			}
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("Armor", new object[]{this.percent});
		}
		
		
	}
	
	
	/// <summary>
	/// Case 4 with a ReflectDamageStats payload.
	/// </summary>
	public sealed class HeroAbilityEffect_ReflectDamage : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_ReflectDamage(global::evtedor.battle.ReflectDamageStats stats) : base(4) {
			this.stats = stats;
		}
		
		public readonly global::evtedor.battle.ReflectDamageStats stats;
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array(new object[]{this.stats});
		}
		
		
		/// <summary>
		/// The tag is entry 4 of __hx_constructs.
		/// </summary>
		public override string getTag() {
			return "ReflectDamage";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(4, new object[]{this.stats});
		}
		
		
		public override bool Equals(object other) {
			bool tmp = global::System.Object.ReferenceEquals(this, other);
			if (tmp) {
				return true;
			}
			global::evtedor.battle.HeroAbilityEffect_ReflectDamage tmp1 = ( other as global::evtedor.battle.HeroAbilityEffect_ReflectDamage );
			bool tmp2 = (tmp1 == default(global::evtedor.battle.HeroAbilityEffect_ReflectDamage));
			if (tmp2) {
				return false;
			}
			bool tmp3 = global::haxe.root.Type.enumEq(this.stats, tmp1.stats);
			if ( ! (tmp3) ) {
				return false;
			}
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("ReflectDamage", new object[]{this.stats});
		}
		
		
	}
	
	
	/// <summary>
	/// Case 5 with an int percent payload.
	/// </summary>
	public sealed class HeroAbilityEffect_HitHeal : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_HitHeal(int percent) : base(5) {
			this.percent = percent;
		}
		
		public readonly int percent;
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array(new object[]{this.percent});
		}
		
		
		public override string getTag() {
			return "HitHeal";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(5, new object[]{this.percent});
		}
		
		
		public override bool Equals(object other) {
			bool tmp = global::System.Object.ReferenceEquals(this, other);
			if (tmp) {
				return true;
			}
			global::evtedor.battle.HeroAbilityEffect_HitHeal tmp1 = ( other as global::evtedor.battle.HeroAbilityEffect_HitHeal );
			bool tmp2 = (tmp1 == default(global::evtedor.battle.HeroAbilityEffect_HitHeal));
			if (tmp2) {
				return false;
			}
			// Equal only when both percents pass Type.enumEq after boxing; HitHeal and Armor with
			// the same number still differ, because the as-cast fails.
			bool tmp3 = global::haxe.root.Type.enumEq(((object) (this.percent) ), ((object) (tmp1.percent) ));
			if ( ! (tmp3) ) {
				return false;
			}
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("HitHeal", new object[]{this.percent});
		}
		
		
	}
	
	
	/// <summary>
	/// Case 6 with a DamageStunStats payload.
	/// </summary>
	public sealed class HeroAbilityEffect_DamageStun : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_DamageStun(global::evtedor.battle.DamageStunStats stats) : base(6) {
			this.stats = stats;
		}
		
		public readonly global::evtedor.battle.DamageStunStats stats;
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array(new object[]{this.stats});
		}
		
		
		/// <summary>
		/// The tag is entry 6 of __hx_constructs.
		/// </summary>
		public override string getTag() {
			return "DamageStun";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(6, new object[]{this.stats});
		}
		
		
		public override bool Equals(object other) {
			bool tmp = global::System.Object.ReferenceEquals(this, other);
			if (tmp) {
				return true;
			}
			global::evtedor.battle.HeroAbilityEffect_DamageStun tmp1 = ( other as global::evtedor.battle.HeroAbilityEffect_DamageStun );
			bool tmp2 = (tmp1 == default(global::evtedor.battle.HeroAbilityEffect_DamageStun));
			if (tmp2) {
				return false;
			}
			bool tmp3 = global::haxe.root.Type.enumEq(this.stats, tmp1.stats);
			if ( ! (tmp3) ) {
				return false;
			}
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("DamageStun", new object[]{this.stats});
		}
		
		
	}
	
	
	/// <summary>
	/// Case 7 with a DamageMissChanceStats payload.
	/// </summary>
	public sealed class HeroAbilityEffect_DamageMissChance : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_DamageMissChance(global::evtedor.battle.DamageMissChanceStats stats) : base(7) {
			this.stats = stats;
		}
		
		public readonly global::evtedor.battle.DamageMissChanceStats stats;
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array(new object[]{this.stats});
		}
		
		
		public override string getTag() {
			return "DamageMissChance";
		}
		
		
		public override int GetHashCode() {
			// Hashing uses index 7 with the stats object as the only parameter.
			return global::haxe.lang.Enum.paramsGetHashCode(7, new object[]{this.stats});
		}
		
		
		public override bool Equals(object other) {
			bool tmp = global::System.Object.ReferenceEquals(this, other);
			if (tmp) {
				return true;
			}
			global::evtedor.battle.HeroAbilityEffect_DamageMissChance tmp1 = ( other as global::evtedor.battle.HeroAbilityEffect_DamageMissChance );
			bool tmp2 = (tmp1 == default(global::evtedor.battle.HeroAbilityEffect_DamageMissChance));
			if (tmp2) {
				return false;
			}
			bool tmp3 = global::haxe.root.Type.enumEq(this.stats, tmp1.stats);
			if ( ! (tmp3) ) {
				return false;
			}
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("DamageMissChance", new object[]{this.stats});
		}
		
		
	}
	
	
	/// <summary>
	/// Case 8 with a DamageAttackSlowStats payload; the same stats type is also the second payload
	/// of BoostParatroops.
	/// </summary>
	public sealed class HeroAbilityEffect_DamageAttackSlow : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_DamageAttackSlow(global::evtedor.battle.DamageAttackSlowStats stats) : base(8) {
			this.stats = stats;
		}
		
		public readonly global::evtedor.battle.DamageAttackSlowStats stats;
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array(new object[]{this.stats});
		}
		
		
		public override string getTag() {
			return "DamageAttackSlow";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(8, new object[]{this.stats});
		}
		
		
		public override bool Equals(object other) {
			bool tmp = global::System.Object.ReferenceEquals(this, other);
			if (tmp) {
				return true;
			}
			global::evtedor.battle.HeroAbilityEffect_DamageAttackSlow tmp1 = ( other as global::evtedor.battle.HeroAbilityEffect_DamageAttackSlow );
			bool tmp2 = (tmp1 == default(global::evtedor.battle.HeroAbilityEffect_DamageAttackSlow));
			if (tmp2) {
				return false;
			}
			// A DamageAttackSlow never equals a BoostParatroops, even one holding the same stats,
			// because the as-cast to this sealed type fails first.
			bool tmp3 = global::haxe.root.Type.enumEq(this.stats, tmp1.stats);
			if ( ! (tmp3) ) {
				return false;
			}
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("DamageAttackSlow", new object[]{this.stats});
		}
		
		
	}
	
	
	/// <summary>
	/// Case 9 with an EvasionStats payload.
	/// </summary>
	public sealed class HeroAbilityEffect_Evasion : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_Evasion(global::evtedor.battle.EvasionStats stats) : base(9) {
			this.stats = stats;
		}
		
		public readonly global::evtedor.battle.EvasionStats stats;
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array(new object[]{this.stats});
		}
		
		
		public override string getTag() {
			return "Evasion";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(9, new object[]{this.stats});
		}
		
		
		public override bool Equals(object other) {
			bool tmp = global::System.Object.ReferenceEquals(this, other);
			if (tmp) {
				return true;
			}
			global::evtedor.battle.HeroAbilityEffect_Evasion tmp1 = ( other as global::evtedor.battle.HeroAbilityEffect_Evasion );
			bool tmp2 = (tmp1 == default(global::evtedor.battle.HeroAbilityEffect_Evasion));
			if (tmp2) {
				return false;
			}
			bool tmp3 = global::haxe.root.Type.enumEq(this.stats, tmp1.stats);
			if ( ! (tmp3) ) {
				return false;
			}
			return true;
		}
		
		
		/// <summary>
		/// The output includes the Evasion tag together with the stats object's own text form.
		/// </summary>
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("Evasion", new object[]{this.stats});
		}
		
		
	}
	
	
	/// <summary>
	/// Case 10 with an ArtilleryBoostStats payload from the actions namespace.
	/// </summary>
	public sealed class HeroAbilityEffect_BoostArtillery : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_BoostArtillery(global::evtedor.battle.actions.ArtilleryBoostStats stats) : base(10) {
			this.stats = stats;
		}
		
		public readonly global::evtedor.battle.actions.ArtilleryBoostStats stats;
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array(new object[]{this.stats});
		}
		
		
		public override string getTag() {
			return "BoostArtillery";
		}
		
		
		/// <summary>
		/// Hashing uses index 10 with the stats object as the only parameter.
		/// </summary>
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(10, new object[]{this.stats});
		}
		
		
		public override bool Equals(object other) {
			bool tmp = global::System.Object.ReferenceEquals(this, other);
			if (tmp) {
				return true;
			}
			global::evtedor.battle.HeroAbilityEffect_BoostArtillery tmp1 = ( other as global::evtedor.battle.HeroAbilityEffect_BoostArtillery );
			bool tmp2 = (tmp1 == default(global::evtedor.battle.HeroAbilityEffect_BoostArtillery));
			if (tmp2) {
				return false;
			}
			bool tmp3 = global::haxe.root.Type.enumEq(this.stats, tmp1.stats);
			if ( ! (tmp3) ) {
				return false;
			}
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("BoostArtillery", new object[]{this.stats});
		}
		
		
	}
	
	
	/// <summary>
	/// Case 11 with an int payload named armor.
	/// </summary>
	public sealed class HeroAbilityEffect_BoostMedkit : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_BoostMedkit(int armor) : base(11) {
			this.armor = armor;
		}
		
		public readonly int armor;
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array(new object[]{this.armor});
		}
		
		
		public override string getTag() {
			return "BoostMedkit";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(11, new object[]{this.armor});
		}
		
		
		public override bool Equals(object other) {
			bool tmp = global::System.Object.ReferenceEquals(this, other);
			if (tmp) {
				return true;
			}
			global::evtedor.battle.HeroAbilityEffect_BoostMedkit tmp1 = ( other as global::evtedor.battle.HeroAbilityEffect_BoostMedkit );
			bool tmp2 = (tmp1 == default(global::evtedor.battle.HeroAbilityEffect_BoostMedkit));
			if (tmp2) {
				return false;
			}
			// Compares the boxed armor values through Type.enumEq; there is no other field.
			bool tmp3 = global::haxe.root.Type.enumEq(((object) (this.armor) ), ((object) (tmp1.armor) ));
			if ( ! (tmp3) ) {
				return false;
			}
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("BoostMedkit", new object[]{this.armor});
		}
		
		
	}
	
	
	/// <summary>
	/// Case 12 with an int payload named armorReduction.
	/// </summary>
	public sealed class HeroAbilityEffect_BoostFreeze : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_BoostFreeze(int armorReduction) : base(12) {
			this.armorReduction = armorReduction;
		}
		
		public readonly int armorReduction;
		
		public override global::haxe.root.Array getParams() {
			// The single int is returned inside a new array in the same position as in toString.
			return new global::haxe.root.Array(new object[]{this.armorReduction});
		}
		
		
		public override string getTag() {
			return "BoostFreeze";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(12, new object[]{this.armorReduction});
		}
		
		
		public override bool Equals(object other) {
			bool tmp = global::System.Object.ReferenceEquals(this, other);
			if (tmp) {
				return true;
			}
			global::evtedor.battle.HeroAbilityEffect_BoostFreeze tmp1 = ( other as global::evtedor.battle.HeroAbilityEffect_BoostFreeze );
			bool tmp2 = (tmp1 == default(global::evtedor.battle.HeroAbilityEffect_BoostFreeze));
			if (tmp2) {
				return false;
			}
			bool tmp3 = global::haxe.root.Type.enumEq(((object) (this.armorReduction) ), ((object) (tmp1.armorReduction) ));
			if ( ! (tmp3) ) {
				return false;
			}
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("BoostFreeze", new object[]{this.armorReduction});
		}
		
		
	}
	
	
	/// <summary>
	/// Case 13, the shown case with two payloads: an int health bonus percent and a
	/// DamageAttackSlowStats.
	/// </summary>
	public sealed class HeroAbilityEffect_BoostParatroops : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_BoostParatroops(int healthBonusPercent, global::evtedor.battle.DamageAttackSlowStats damageAttackSlow) : base(13) {
			this.healthBonusPercent = healthBonusPercent;
			this.damageAttackSlow = damageAttackSlow;
		}
		
		public readonly int healthBonusPercent;
		
		public readonly global::evtedor.battle.DamageAttackSlowStats damageAttackSlow;
		
		public override global::haxe.root.Array getParams() {
			// The int comes first and the stats object second; hashing, Equals and toString keep
			// this order.
			return new global::haxe.root.Array(new object[]{this.healthBonusPercent, this.damageAttackSlow});
		}
		
		
		public override string getTag() {
			return "BoostParatroops";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(13, new object[]{this.healthBonusPercent, this.damageAttackSlow});
		}
		
		
		public override bool Equals(object other) {
			bool tmp = global::System.Object.ReferenceEquals(this, other);
			if (tmp) {
				return true;
			}
			global::evtedor.battle.HeroAbilityEffect_BoostParatroops tmp1 = ( other as global::evtedor.battle.HeroAbilityEffect_BoostParatroops );
			bool tmp2 = (tmp1 == default(global::evtedor.battle.HeroAbilityEffect_BoostParatroops));
			if (tmp2) {
				return false;
			}
			// The int is compared first, and a mismatch returns false before the stats are
			// examined; equality needs both payloads to match.
			bool tmp3 = global::haxe.root.Type.enumEq(((object) (this.healthBonusPercent) ), ((object) (tmp1.healthBonusPercent) ));
			if ( ! (tmp3) ) {
				return false;
			}
			bool tmp9 = global::haxe.root.Type.enumEq(this.damageAttackSlow, tmp1.damageAttackSlow);
			if ( ! (tmp9) ) {
				return false;
			}
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("BoostParatroops", new object[]{this.healthBonusPercent, this.damageAttackSlow});
		}
		
		
	}
	
	
	/// <summary>
	/// Case 14 with a BuildingAttackBoostStats payload.
	/// </summary>
	public sealed class HeroAbilityEffect_BuildingAttackBoost : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_BuildingAttackBoost(global::evtedor.battle.BuildingAttackBoostStats stats) : base(14) {
			this.stats = stats;
		}
		
		public readonly global::evtedor.battle.BuildingAttackBoostStats stats;
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array(new object[]{this.stats});
		}
		
		
		public override string getTag() {
			return "BuildingAttackBoost";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(14, new object[]{this.stats});
		}
		
		
		public override bool Equals(object other) {
			bool tmp = global::System.Object.ReferenceEquals(this, other);
			if (tmp) {
				return true;
			}
			global::evtedor.battle.HeroAbilityEffect_BuildingAttackBoost tmp1 = ( other as global::evtedor.battle.HeroAbilityEffect_BuildingAttackBoost );
			bool tmp2 = (tmp1 == default(global::evtedor.battle.HeroAbilityEffect_BuildingAttackBoost));
			if (tmp2) {
				return false;
			}
			// Equal only when Type.enumEq accepts both stats objects.
			bool tmp3 = global::haxe.root.Type.enumEq(this.stats, tmp1.stats);
			if ( ! (tmp3) ) {
				return false;
			}
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("BuildingAttackBoost", new object[]{this.stats});
		}
		
		
	}
	
	
	/// <summary>
	/// Case 15 with an int payload named duration.
	/// </summary>
	public sealed class HeroAbilityEffect_BuildingShield : global::evtedor.battle.HeroAbilityEffect {
		public HeroAbilityEffect_BuildingShield(int duration) : base(15) {
			this.duration = duration;
		}
		
		public readonly int duration;
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array(new object[]{this.duration});
		}
		
		
		public override string getTag() {
			return "BuildingShield";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(15, new object[]{this.duration});
		}
		
		
		public override bool Equals(object other) {
			bool tmp = global::System.Object.ReferenceEquals(this, other);
			if (tmp) {
				return true;
			}
			global::evtedor.battle.HeroAbilityEffect_BuildingShield tmp1 = ( other as global::evtedor.battle.HeroAbilityEffect_BuildingShield );
			bool tmp2 = (tmp1 == default(global::evtedor.battle.HeroAbilityEffect_BuildingShield));
			if (tmp2) {
				return false;
			}
			// Compares the boxed durations; for example, 300 and 300 are equal, while 300 and 301
			// are not.
			bool tmp3 = global::haxe.root.Type.enumEq(((object) (this.duration) ), ((object) (tmp1.duration) ));
			if ( ! (tmp3) ) {
				return false;
			}
			return true;
		}
		
		
		/// <summary>
		/// The output includes the BuildingShield tag and the duration number.
		/// </summary>
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("BuildingShield", new object[]{this.duration});
		}
		
		
	}
}
