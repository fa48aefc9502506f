/*
 * Names fixed definition ids as public static string fields, so other code can refer to specific
 * buildings, cards and consumables by constant instead of by literal. The fields are not readonly,
 * so they can be reassigned at runtime.
 */
namespace evtedor
{
	public class ReservedDefId : haxe.lang.HxObject
	{
		public static string BuildersBase = "buildersBase";
		public static string Helipad = "helipad";
		public static string Airport = "airport";
		public static string Headquarters = "headquarters";
		public static string MercenaryCenter = "mercenaryCenter";
		public static string HeroTomb = "heroTomb";
		public static string HeroPlace = "heroPlace";
		public static string ClanHeadquarters = "clanHeadquarters";
		public static string TrainingGround = "trainingGround";
		public static string TrainingCamp = "trainingCamp";
		public static string BlackMarket = "blackMarket";
		public static string SafeBox = "safeBox";
		public static string Dock = "dock";
		public static string Workshop = "workshop";
		public static string ClanClub = "clanClub";
		public static string SmallMine = "smallMine";
		public static string BigMine = "bigMine";
		public static string Machinegun = "machinegun";
		/// <summary>
		/// The field name and its value differ; lookups match on the value "clanwarconsumable", not
		/// on the name.
		/// </summary>
		public static string AttackMaterial = "clanwarconsumable";
		public static string GuerillaFacility = "guerillaFacility";
		public static string SniperTower = "sniperTower";
		public static string ExpertiseCard = "expertiseCard";
		public static string AbilityDice = "abilityDice";
		public static string BoostHeroCard1 = "boosthero1";
		public static string BoostHeroCard2 = "boosthero2";
		public static string BoostHeroCard3 = "boosthero3";
		public static string BoostHeroCard4 = "boosthero4";
		public static string TutorialHeroAbilityCardAttack = "a2";
		public static string TutorialHeroAbilityCardDefend = "d2";
		public static string TutorialHeroAbilityCardDisarm = "e2";
		/// <summary>
		/// Built from its own literals rather than from the three fields above, so reassigning one
		/// of those fields does not change this array's contents.
		/// </summary>
		public static haxe.root.Array AbilitiesTutorialCards = new haxe.root.Array(new object[] { "a2", "d2", "e2" });
		public static string LotteryToken = "lotteryToken";
		public static string FyberBoatContentId = "FyberBoat";
		public static string ClanHhConsumable = "clanHhConsumable";

		/// <summary>
		/// Holds no instance state; every member is static.
		/// </summary>
		public ReservedDefId()
		{
		}
	}
}
