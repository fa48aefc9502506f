namespace evtedor.modules.perks {
	/// <summary>
	/// Perk values of one owner (player, target, clan, statues...), by effect id and by the kind of
	/// unit, building or hero they raise.
	/// </summary>
	public interface IPerksProvider : global::haxe.lang.IHxObject {
		double getValue(string effectId);
		
		double getAttackerUnitHealthPerk(string unit, string source);
		
		double getAttackerUnitDamagePerk(string unit, string source);
		
		double getAttackerUnitHealPerk(string unit, string source);
		
		double getBuildingDamagePerk(string mapItemType, string source);
		
		double getBuildingHealthPerk(string mapItemType, string source);
		
		double getHeroAttackDamagePerk(string source);
		
		double getHeroAttackHealthPerk(string source);
		
		double getHeroDefendDamagePerk(string source);
		
		double getHeroDefendHealthPerk(string source);
		
	}
}
