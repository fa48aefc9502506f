/*
 * Holds one sprite per hero ability effect kind as a ScriptableObject asset, and translates
 * between effects, string icon ids and those sprites. GetIconIdForEffect picks an id from
 * whichever effect field is set. IsAbilityEffectIconId tells such ids apart from other icon ids by
 * their shared prefix. GetSpriteForIconId turns an id back into the matching sprite field. Each
 * new effect needs a field, a branch and a case whose id strings match exactly.
 */
using UnityEngine;

namespace Evtedor.Gui
{
	/** When defining new ability effects it is possible to add a corresponding icon
	 *  to this class. */
	public class AbilityEffectIcons : ScriptableObject
	{
		/// <summary>
		/// Sprites are assigned on the asset; an unassigned one makes GetSpriteForIconId return
		/// null for its id.
		/// </summary>
		public Sprite boostAttack;
		public Sprite boostHealth;
		public Sprite crit;
		public Sprite splash;
		public Sprite berserk;
		public Sprite armor;
		public Sprite reflectDamage;
		public Sprite hitHeal;
		public Sprite damageStun;
		public Sprite damageMissChance;
		public Sprite damageAttackSlow;
		public Sprite evasion;
		public Sprite boostArtillery;
		public Sprite boostMedkit;
		public Sprite boostFreeze;
		public Sprite boostParatroops;
		public Sprite buildingAttackBoost;
		public Sprite buildingShield;
		public Sprite buildingHitHeal;
		public Sprite buildingActionArmor;
		public Sprite militia;
		public Sprite resurrection;

		/// <summary>
		/// Checks the prefix only, so any id carrying it passes, even one GetSpriteForIconId does
		/// not know. The id must not be null, or the StartsWith call throws.
		/// </summary>
		public static bool IsAbilityEffectIconId(string iconId)
		{
			return iconId.StartsWith ("ability_effect_icon_");
		}

		/// <summary>
		/// Returns the id for the first non-null field in the order below, so an effect with both
		/// crit and armor set yields the crit id. With none set it returns null, and the effect
		/// itself must not be null.
		/// </summary>
		public static string GetIconIdForEffect(lanvetor.evtedor.defData.HeroAbilityEffect effect)
		{
			// Each literal here must stay identical to its case in GetSpriteForIconId, since the
			// two are joined only by these strings.
			if (effect.boostAttack != null) {
				return "ability_effect_icon_boostAttack";
			}
			if (effect.boostHealth != null) {
				return "ability_effect_icon_boostHealth";
			}
			if (effect.crit != null) {
				return "ability_effect_icon_crit";
			}
			if (effect.splash != null) {
				return "ability_effect_icon_splash";
			}
			if (effect.berserk != null) {
				return "ability_effect_icon_berserk";
			}
			if (effect.armor != null) {
				return "ability_effect_icon_armor";
			}
			if (effect.reflectDamage != null) {
				return "ability_effect_icon_reflectDamage";
			}
			if (effect.hitHeal != null) {
				return "ability_effect_icon_hitHeal";
			}
			if (effect.damageStun != null) {
				return "ability_effect_icon_damageStun";
			}
			if (effect.damageMissChance != null) {
				return "ability_effect_icon_damageMissChance";
			}
			if (effect.damageAttackSlow != null) {
				return "ability_effect_icon_damageAttackSlow";
			}
			if (effect.evasion != null) {
				return "ability_effect_icon_evasion";
			}
			if (effect.boostArtillery != null) {
				return "ability_effect_icon_boostArtillery";
			}
			if (effect.boostMedkit != null) {
				return "ability_effect_icon_boostMedkit";
			}
			if (effect.boostFreeze != null) {
				return "ability_effect_icon_boostFreeze";
			}
			if (effect.boostParatroops != null) {
				return "ability_effect_icon_boostParatroops";
			}
			if (effect.buildingAttackBoost != null) {
				return "ability_effect_icon_buildingAttackBoost";
			}
			if (effect.buildingShield != null) {
				return "ability_effect_icon_buildingShield";
			}
			if (effect.buildingHitHeal != null) {
				return "ability_effect_icon_buildingHitHeal";
			}
			if (effect.buildingActionArmor != null) {
				return "ability_effect_icon_buildingActionArmor";
			}
			if (effect.militia != null) {
				return "ability_effect_icon_militia";
			}
			if (effect.resurrection != null) {
				return "ability_effect_icon_resurrection";
			}
			return null;
		}

		public Sprite GetSpriteForIconId(string iconId)
		{
			// Uses an exact, case-sensitive match on the ids built by GetIconIdForEffect, and a
			// null or unknown id falls to default. A null result can therefore mean an unknown id
			// or an unassigned sprite.
			switch (iconId) {
			case "ability_effect_icon_boostAttack": return boostAttack;
			case "ability_effect_icon_boostHealth": return boostHealth;
			case "ability_effect_icon_crit": return crit;
			case "ability_effect_icon_splash": return splash;
			case "ability_effect_icon_berserk": return berserk;
			case "ability_effect_icon_armor": return armor;
			case "ability_effect_icon_reflectDamage": return reflectDamage;
			case "ability_effect_icon_hitHeal": return hitHeal;
			case "ability_effect_icon_damageStun": return damageStun;
			case "ability_effect_icon_damageMissChance": return damageMissChance;
			case "ability_effect_icon_damageAttackSlow": return damageAttackSlow;
			case "ability_effect_icon_evasion": return evasion;
			case "ability_effect_icon_boostArtillery": return boostArtillery;
			case "ability_effect_icon_boostMedkit": return boostMedkit;
			case "ability_effect_icon_boostFreeze": return boostFreeze;
			case "ability_effect_icon_boostParatroops": return boostParatroops;
			case "ability_effect_icon_buildingAttackBoost": return buildingAttackBoost;
			case "ability_effect_icon_buildingShield": return buildingShield;
			case "ability_effect_icon_buildingHitHeal": return buildingHitHeal;
			case "ability_effect_icon_buildingActionArmor": return buildingActionArmor;
			case "ability_effect_icon_militia": return militia;
			case "ability_effect_icon_resurrection": return resurrection;
			default: return null;
			}
		}
	}
}
