using System;

namespace evtedor.battle {
	/// <summary>
	/// Visible state of a unit or map object that the event handler is told about when the
	/// object enters or leaves it.
	/// </summary>
	public enum EffectState {
		Freeze, FreezeStun, Stun, Shock, Burn, Smoke, Enrage, Heal, Healing, HitHeal, HitHealban,
		MissChance, DamageStun, DamageBoosted, DamageReduced, ArmorIncrease, ArmorDecrease,
		ArmorRedefinitionBonus, ArmorRedefinitionMalus, ActionArmor, ActionArmorRedefinitionBonus,
		AttackIncrease, AttackDecrease, AttackRedefinitionBonus, AttackRedefinitionMalus,
		ResurrectActive, ResurrectionActive, BuildingShield, BuildingShieldActive, ShieldActivation,
		ReadyToGenerateShield
	}
}
