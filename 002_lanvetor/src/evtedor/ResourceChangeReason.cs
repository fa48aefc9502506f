/*
 * Models the reasons a resource amount can change as a closed set of cases built on
 * haxe.lang.Enum. Each case is a subclass that passes its own integer index to the base
 * constructor. Cases without data are shared instances held in static readonly fields. Cases with
 * data are built fresh by static factory methods that forward their arguments, in order, to the
 * matching subclass. The __hx_constructs array names every case declared here in index order, so a
 * case's index is its position there; for example ObstacleClear is at position 10 and its subclass
 * calls base(10).
 */
using System;

namespace evtedor {
	/// <summary>
	/// Base type for every case. It declares no instance fields, so code holding a
	/// ResourceChangeReason tells cases apart by subclass or index, and equality, hashing and text
	/// output for data-carrying cases live in the subclasses.
	/// </summary>
	public class ResourceChangeReason : haxe.lang.Enum {
		
		/// <summary>
		/// Protected so only case subclasses can create instances. The index argument is the case
		/// number and must equal that case's position in __hx_constructs.
		/// </summary>
		protected ResourceChangeReason ( int index ) : base(index) {
		}
		
		
		/// <summary>
		/// Parameterless cases are created once during type initialization and then reused. Every
		/// read of a field such as ContractReplaceSpeedUp yields the same object, so a reference
		/// comparison tells them apart.
		/// </summary>
		public static readonly evtedor.ResourceChangeReason ContractReplaceSpeedUp = new evtedor.ResourceChangeReason_ContractReplaceSpeedUp();
		
		/// <summary>
		/// CompletedContractsCountReset sits at position 23 in __hx_constructs, between
		/// ContractReplaceSpeedUp (22) and ContractSpeedUp (24). Singleton and data-carrying cases
		/// share one index sequence, so neither group can be renumbered on its own.
		/// </summary>
		public static readonly evtedor.ResourceChangeReason CompletedContractsCountReset = new evtedor.ResourceChangeReason_CompletedContractsCountReset();
		
		public static readonly evtedor.ResourceChangeReason CraftResult = new evtedor.ResourceChangeReason_CraftResult();
		
		public static readonly evtedor.ResourceChangeReason SubscriptionReward = new evtedor.ResourceChangeReason_SubscriptionReward();
		
		/// <summary>
		/// BattleStart (36) and BattleLoss (38) are singletons, while BattleVictory (37) between
		/// them carries data and is built by a factory method further down.
		/// </summary>
		public static readonly evtedor.ResourceChangeReason BattleStart = new evtedor.ResourceChangeReason_BattleStart();
		
		public static readonly evtedor.ResourceChangeReason BattleLoss = new evtedor.ResourceChangeReason_BattleLoss();
		
		public static readonly evtedor.ResourceChangeReason TributeCollect = new evtedor.ResourceChangeReason_TributeCollect();
		
		public static readonly evtedor.ResourceChangeReason FacebookReward = new evtedor.ResourceChangeReason_FacebookReward();
		
		public static readonly evtedor.ResourceChangeReason Tutorial = new evtedor.ResourceChangeReason_Tutorial();
		
		/// <summary>
		/// The clan cases mix both kinds. ClanCreate, ClanDonate and ClanLimitSkip are singletons
		/// here, but ClanSquadRecruit, which falls between ClanLimitSkip and ClanWarReward in
		/// __hx_constructs, is a factory method.
		/// </summary>
		public static readonly evtedor.ResourceChangeReason ClanCreate = new evtedor.ResourceChangeReason_ClanCreate();
		
		public static readonly evtedor.ResourceChangeReason ClanDonate = new evtedor.ResourceChangeReason_ClanDonate();
		
		public static readonly evtedor.ResourceChangeReason ClanLimitSkip = new evtedor.ResourceChangeReason_ClanLimitSkip();
		
		public static readonly evtedor.ResourceChangeReason ClanWarReward = new evtedor.ResourceChangeReason_ClanWarReward();
		
		public static readonly evtedor.ResourceChangeReason ClanPerkResearchSpeedup = new evtedor.ResourceChangeReason_ClanPerkResearchSpeedup();
		
		public static readonly evtedor.ResourceChangeReason ClanFactorySpeedup = new evtedor.ResourceChangeReason_ClanFactorySpeedup();
		
		public static readonly evtedor.ResourceChangeReason ClanwarAttackMaterialPurchase = new evtedor.ResourceChangeReason_ClanwarAttackMaterialPurchase();
		
		public static readonly evtedor.ResourceChangeReason ClanwarAttackMaterialSpend = new evtedor.ResourceChangeReason_ClanwarAttackMaterialSpend();
		
		public static readonly evtedor.ResourceChangeReason InboxReward = new evtedor.ResourceChangeReason_InboxReward();
		
		public static readonly evtedor.ResourceChangeReason ChangeName = new evtedor.ResourceChangeReason_ChangeName();
		
		public static readonly evtedor.ResourceChangeReason DockResources = new evtedor.ResourceChangeReason_DockResources();
		
		public static readonly evtedor.ResourceChangeReason DailyReward = new evtedor.ResourceChangeReason_DailyReward();
		
		public static readonly evtedor.ResourceChangeReason OfferWall = new evtedor.ResourceChangeReason_OfferWall();
		
		public static readonly evtedor.ResourceChangeReason ChangeHeroAbility = new evtedor.ResourceChangeReason_ChangeHeroAbility();
		
		public static readonly evtedor.ResourceChangeReason TransformHeroAbility = new evtedor.ResourceChangeReason_TransformHeroAbility();
		
		public static readonly evtedor.ResourceChangeReason LevelUpHeroAbility = new evtedor.ResourceChangeReason_LevelUpHeroAbility();
		
		public static readonly evtedor.ResourceChangeReason HeroSacrifice = new evtedor.ResourceChangeReason_HeroSacrifice();
		
		public static readonly evtedor.ResourceChangeReason LotteryReward = new evtedor.ResourceChangeReason_LotteryReward();
		
		public static readonly evtedor.ResourceChangeReason LotteryJackpotReward = new evtedor.ResourceChangeReason_LotteryJackpotReward();
		
		public static readonly evtedor.ResourceChangeReason HeroPartsCellBattle = new evtedor.ResourceChangeReason_HeroPartsCellBattle();
		
		/// <summary>
		/// HeadHunterNewOpponentSpeedUp is the last name in __hx_constructs, at position 97, so a
		/// case appended after it would take index 98 without shifting any existing index.
		/// </summary>
		public static readonly evtedor.ResourceChangeReason HeadHunterNewOpponentSpeedUp = new evtedor.ResourceChangeReason_HeadHunterNewOpponentSpeedUp();
		
		/// <summary>
		/// Indexed by case number: entry i is the tag of the case whose subclass passes i to the
		/// base constructor. Inserting a name anywhere but the end shifts every later position.
		/// Those positions would then disagree with the fixed indices passed to base and hashed in
		/// each subclass's GetHashCode, unless all of those are renumbered too.
		/// </summary>
		protected static readonly string[] __hx_constructs = new string[]{"MapItemBuildStart", "MapItemBuildAbort", "MapItemBuildSpeedup", "MapItemBuildComplete", "MapItemUpgradeStart", "MapItemUpgradeInstant", "MapItemUpgradeAbort", "MapItemUpgradeSpeedup", "MapItemUpgradeComplete", "Production", "ObstacleClear", "AchievementCollect", "UnitRecruitStart", "UnitRecruitInstant", "UnitRecruitAbort", "UnitRecruitSpeedup", "ResearchStart", "ResearchInstant", "ResearchAbort", "ResearchSpeedup", "ResearchComplete", "StartContract", "ContractReplaceSpeedUp", "CompletedContractsCountReset", "ContractSpeedUp", "ContractReward", "SkipMissionQuest", "BlackMarketRefresh", "BlackMarketBuying", "CraftStart", "CraftSpeedup", "CraftAbort", "CraftResult", "PaymentService", "Offer", "SubscriptionReward", "BattleStart", "BattleVictory", "BattleLoss", "CellOpen", "KeyItemRepairStart", "KeyItemRepairSpeedup", "TributeCollect", "ChestBuy", "ChestOpen", "QuestReward", "HeroTombCollect", "NewHero", "SetSlotSkill", "HeroBoost", "ChangeSlotSkill", "ChangeRareSkill", "OpenSlotSkill", "HeroFuse", "HeroDeathSpeedup", "ConsumableSpend", "BuffActivate", "FacebookReward", "Tournament", "Tutorial", "VideoOfferReward", "ClanCreate", "ClanDonate", "ClanLimitSkip", "ClanSquadRecruit", "ClanWarReward", "ClanPerkResearchSpeedup", "ClanFactorySpeedup", "ClanwarAttackMaterialPurchase", "ClanwarAttackMaterialSpend", "ClanMapItemBuildSpeedup", "ClanMapItemUpgradeSpeedup", "InboxReward", "PurchaseByGold", "NpcChain", "ChangeName", "DockResources", "DailyReward", "OfferWall", "ChangeHeroAbilitySlotType", "CreateRareHero", "ChangeHeroAbility", "TransformHeroAbility", "LevelUpHeroAbility", "HeroSacrifice", "ResourceSaleOffer", "ClanChestReward", "LotteryReward", "LotteryReset", "LotteryRun", "LotteryJackpotReward", "HeroPartsCellBattle", "ReturnReward", "StorageItemSold", "InformantReset", "HeadHunterMilestone", "HeadHunterEvent", "HeadHunterNewOpponentSpeedUp"};
		
		/// <summary>
		/// Each factory call allocates a new instance, so two calls with the same arguments give
		/// distinct objects. They still compare equal through the subclass Equals, which checks the
		/// parameters rather than identity. Here defId and newLvl become the two parameters in that
		/// order.
		/// </summary>
		public static evtedor.ResourceChangeReason MapItemBuildStart ( string defId, int newLvl ) {
			return new evtedor.ResourceChangeReason_MapItemBuildStart(defId, newLvl);
		}
		
		
		public static evtedor.ResourceChangeReason MapItemBuildAbort ( string defId ) {
			return new evtedor.ResourceChangeReason_MapItemBuildAbort(defId);
		}
		
		
		public static evtedor.ResourceChangeReason MapItemBuildSpeedup ( string defId, int newLvl ) {
			return new evtedor.ResourceChangeReason_MapItemBuildSpeedup(defId, newLvl);
		}
		
		
		public static evtedor.ResourceChangeReason MapItemBuildComplete ( string defId ) {
			return new evtedor.ResourceChangeReason_MapItemBuildComplete(defId);
		}
		
		
		public static evtedor.ResourceChangeReason MapItemUpgradeStart ( string defId, int newLvl ) {
			return new evtedor.ResourceChangeReason_MapItemUpgradeStart(defId, newLvl);
		}
		
		
		/// <summary>
		/// Takes three values. The order defId, saleGroup, newLvl passed here is the order the
		/// subclass stores, returns from getParams and compares in Equals.
		/// </summary>
		public static evtedor.ResourceChangeReason MapItemUpgradeInstant ( string defId, string saleGroup, int newLvl ) {
			return new evtedor.ResourceChangeReason_MapItemUpgradeInstant(defId, saleGroup, newLvl);
		}
		
		
		public static evtedor.ResourceChangeReason MapItemUpgradeAbort ( string defId ) {
			return new evtedor.ResourceChangeReason_MapItemUpgradeAbort(defId);
		}
		
		
		public static evtedor.ResourceChangeReason MapItemUpgradeSpeedup ( string defId, int newLvl ) {
			return new evtedor.ResourceChangeReason_MapItemUpgradeSpeedup(defId, newLvl);
		}
		
		
		public static evtedor.ResourceChangeReason MapItemUpgradeComplete ( string defId ) {
			return new evtedor.ResourceChangeReason_MapItemUpgradeComplete(defId);
		}
		
		
		public static evtedor.ResourceChangeReason Production ( string defId ) {
			return new evtedor.ResourceChangeReason_Production(defId);
		}
		
		
		public static evtedor.ResourceChangeReason ObstacleClear ( string defId ) {
			return new evtedor.ResourceChangeReason_ObstacleClear(defId);
		}
		
		
		public static evtedor.ResourceChangeReason AchievementCollect ( string achievementId ) {
			return new evtedor.ResourceChangeReason_AchievementCollect(achievementId);
		}
		
		
		public static evtedor.ResourceChangeReason UnitRecruitStart ( string unitId ) {
			return new evtedor.ResourceChangeReason_UnitRecruitStart(unitId);
		}
		
		
		public static evtedor.ResourceChangeReason UnitRecruitInstant ( string unitId ) {
			return new evtedor.ResourceChangeReason_UnitRecruitInstant(unitId);
		}
		
		
		public static evtedor.ResourceChangeReason UnitRecruitAbort ( string unitId ) {
			return new evtedor.ResourceChangeReason_UnitRecruitAbort(unitId);
		}
		
		
		public static evtedor.ResourceChangeReason UnitRecruitSpeedup ( string unitId ) {
			return new evtedor.ResourceChangeReason_UnitRecruitSpeedup(unitId);
		}
		
		
		/// <summary>
		/// ResearchStart and ResearchInstant take a saleGroup, whereas ResearchAbort,
		/// ResearchSpeedup and ResearchComplete take only id and newLevel. Code that reads
		/// parameters by position must not assume one layout across the research cases.
		/// </summary>
		public static evtedor.ResourceChangeReason ResearchStart ( string id, string saleGroup, int newLevel ) {
			return new evtedor.ResourceChangeReason_ResearchStart(id, saleGroup, newLevel);
		}
		
		
		public static evtedor.ResourceChangeReason ResearchInstant ( string id, string saleGroup, int newLevel ) {
			return new evtedor.ResourceChangeReason_ResearchInstant(id, saleGroup, newLevel);
		}
		
		
		public static evtedor.ResourceChangeReason ResearchAbort ( string id, int newLevel ) {
			return new evtedor.ResourceChangeReason_ResearchAbort(id, newLevel);
		}
		
		
		public static evtedor.ResourceChangeReason ResearchSpeedup ( string id, int newLevel ) {
			return new evtedor.ResourceChangeReason_ResearchSpeedup(id, newLevel);
		}
		
		
		public static evtedor.ResourceChangeReason ResearchComplete ( string id, int newLevel ) {
			return new evtedor.ResourceChangeReason_ResearchComplete(id, newLevel);
		}
		
		
		public static evtedor.ResourceChangeReason StartContract ( string id ) {
			return new evtedor.ResourceChangeReason_StartContract(id);
		}
		
		
		public static evtedor.ResourceChangeReason ContractSpeedUp ( string id ) {
			return new evtedor.ResourceChangeReason_ContractSpeedUp(id);
		}
		
		
		public static evtedor.ResourceChangeReason ContractReward ( string id ) {
			return new evtedor.ResourceChangeReason_ContractReward(id);
		}
		
		
		/// <summary>
		/// Carries a string difficulty and an int count alongside the id. Both are forwarded
		/// unchanged with no range check, so a zero or negative count is stored as given.
		/// </summary>
		public static evtedor.ResourceChangeReason SkipMissionQuest ( string id, string difficulty, int count ) {
			return new evtedor.ResourceChangeReason_SkipMissionQuest(id, difficulty, count);
		}
		
		
		/// <summary>
		/// Takes its only parameter as an int refresh number rather than an id string.
		/// </summary>
		public static evtedor.ResourceChangeReason BlackMarketRefresh ( int refreshNumber ) {
			return new evtedor.ResourceChangeReason_BlackMarketRefresh(refreshNumber);
		}
		
		
		public static evtedor.ResourceChangeReason BlackMarketBuying ( string id ) {
			return new evtedor.ResourceChangeReason_BlackMarketBuying(id);
		}
		
		
		public static evtedor.ResourceChangeReason CraftStart ( string consumableId ) {
			return new evtedor.ResourceChangeReason_CraftStart(consumableId);
		}
		
		
		public static evtedor.ResourceChangeReason CraftSpeedup ( string consumableId ) {
			return new evtedor.ResourceChangeReason_CraftSpeedup(consumableId);
		}
		
		
		public static evtedor.ResourceChangeReason CraftAbort ( string consumableId ) {
			return new evtedor.ResourceChangeReason_CraftAbort(consumableId);
		}
		
		
		public static evtedor.ResourceChangeReason PaymentService ( string productId ) {
			return new evtedor.ResourceChangeReason_PaymentService(productId);
		}
		
		
		public static evtedor.ResourceChangeReason Offer ( string offerType ) {
			return new evtedor.ResourceChangeReason_Offer(offerType);
		}
		
		
		/// <summary>
		/// The only factory here that takes a bool; type is an evtedor.BattleVictoryType passed on
		/// as received.
		/// </summary>
		public static evtedor.ResourceChangeReason BattleVictory ( bool pvp, evtedor.BattleVictoryType type ) {
			return new evtedor.ResourceChangeReason_BattleVictory(pvp, type);
		}
		
		
		public static evtedor.ResourceChangeReason CellOpen ( string cellId ) {
			return new evtedor.ResourceChangeReason_CellOpen(cellId);
		}
		
		
		public static evtedor.ResourceChangeReason KeyItemRepairStart ( string cellId ) {
			return new evtedor.ResourceChangeReason_KeyItemRepairStart(cellId);
		}
		
		
		public static evtedor.ResourceChangeReason KeyItemRepairSpeedup ( string cellId ) {
			return new evtedor.ResourceChangeReason_KeyItemRepairSpeedup(cellId);
		}
		
		
		public static evtedor.ResourceChangeReason ChestBuy ( string defId, string saleGroup ) {
			return new evtedor.ResourceChangeReason_ChestBuy(defId, saleGroup);
		}
		
		
		public static evtedor.ResourceChangeReason ChestOpen ( string defId ) {
			return new evtedor.ResourceChangeReason_ChestOpen(defId);
		}
		
		
		public static evtedor.ResourceChangeReason QuestReward ( string questId ) {
			return new evtedor.ResourceChangeReason_QuestReward(questId);
		}
		
		
		public static evtedor.ResourceChangeReason HeroTombCollect ( int fuse ) {
			return new evtedor.ResourceChangeReason_HeroTombCollect(fuse);
		}
		
		
		public static evtedor.ResourceChangeReason NewHero ( string heroId ) {
			return new evtedor.ResourceChangeReason_NewHero(heroId);
		}
		
		
		public static evtedor.ResourceChangeReason SetSlotSkill ( string heroId ) {
			return new evtedor.ResourceChangeReason_SetSlotSkill(heroId);
		}
		
		
		public static evtedor.ResourceChangeReason HeroBoost ( string heroId ) {
			return new evtedor.ResourceChangeReason_HeroBoost(heroId);
		}
		
		
		/// <summary>
		/// Unlike SetSlotSkill and HeroBoost, which take a heroId, this case records only a
		/// saleGroup.
		/// </summary>
		public static evtedor.ResourceChangeReason ChangeSlotSkill ( string saleGroup ) {
			return new evtedor.ResourceChangeReason_ChangeSlotSkill(saleGroup);
		}
		
		
		/// <summary>
		/// Takes four values, two strings and then two ints, forwarded in the order oldSkill,
		/// rareHeroDef, heroLevel, heroFuse.
		/// </summary>
		public static evtedor.ResourceChangeReason ChangeRareSkill ( string oldSkill, string rareHeroDef, int heroLevel, int heroFuse ) {
			return new evtedor.ResourceChangeReason_ChangeRareSkill(oldSkill, rareHeroDef, heroLevel, heroFuse);
		}
		
		
		public static evtedor.ResourceChangeReason OpenSlotSkill ( int slotSkillsCount ) {
			return new evtedor.ResourceChangeReason_OpenSlotSkill(slotSkillsCount);
		}
		
		
		public static evtedor.ResourceChangeReason HeroFuse ( string heroId ) {
			return new evtedor.ResourceChangeReason_HeroFuse(heroId);
		}
		
		
		public static evtedor.ResourceChangeReason HeroDeathSpeedup ( string heroId ) {
			return new evtedor.ResourceChangeReason_HeroDeathSpeedup(heroId);
		}
		
		
		public static evtedor.ResourceChangeReason ConsumableSpend ( string materialId ) {
			return new evtedor.ResourceChangeReason_ConsumableSpend(materialId);
		}
		
		
		public static evtedor.ResourceChangeReason BuffActivate ( string buffId ) {
			return new evtedor.ResourceChangeReason_BuffActivate(buffId);
		}
		
		
		/// <summary>
		/// Takes two ints, league and position, and no id.
		/// </summary>
		public static evtedor.ResourceChangeReason Tournament ( int league, int position ) {
			return new evtedor.ResourceChangeReason_Tournament(league, position);
		}
		
		
		public static evtedor.ResourceChangeReason VideoOfferReward ( string offerType ) {
			return new evtedor.ResourceChangeReason_VideoOfferReward(offerType);
		}
		
		
		public static evtedor.ResourceChangeReason ClanSquadRecruit ( string unitId ) {
			return new evtedor.ResourceChangeReason_ClanSquadRecruit(unitId);
		}
		
		
		public static evtedor.ResourceChangeReason ClanMapItemBuildSpeedup ( string defId ) {
			return new evtedor.ResourceChangeReason_ClanMapItemBuildSpeedup(defId);
		}
		
		
		public static evtedor.ResourceChangeReason ClanMapItemUpgradeSpeedup ( string defId ) {
			return new evtedor.ResourceChangeReason_ClanMapItemUpgradeSpeedup(defId);
		}
		
		
		public static evtedor.ResourceChangeReason PurchaseByGold ( string resType ) {
			return new evtedor.ResourceChangeReason_PurchaseByGold(resType);
		}
		
		
		/// <summary>
		/// The widest factory, with seven values. score is typed object, so it accepts any value
		/// including null, and a value type passed here is boxed; the other six are strings.
		/// Callers must keep the positional order, because neighbouring parameters share the string
		/// type and a swap would still compile.
		/// </summary>
		public static evtedor.ResourceChangeReason NpcChain ( string subType, string @value, string eventId, object score, string stage, string difficulty, string questId ) {
			return new evtedor.ResourceChangeReason_NpcChain(subType, @value, eventId, score, stage, difficulty, questId);
		}
		
		
		public static evtedor.ResourceChangeReason ChangeHeroAbilitySlotType ( string heroId ) {
			return new evtedor.ResourceChangeReason_ChangeHeroAbilitySlotType(heroId);
		}
		
		
		public static evtedor.ResourceChangeReason CreateRareHero ( string heroId ) {
			return new evtedor.ResourceChangeReason_CreateRareHero(heroId);
		}
		
		
		/// <summary>
		/// Takes five values: resourceType, discountGroup and resource are strings, while discount
		/// and amount are ints. As with the other factories, nothing here checks ranges.
		/// </summary>
		public static evtedor.ResourceChangeReason ResourceSaleOffer ( string resourceType, string discountGroup, int discount, string resource, int amount ) {
			return new evtedor.ResourceChangeReason_ResourceSaleOffer(resourceType, discountGroup, discount, resource, amount);
		}
		
		
		/// <summary>
		/// Takes week and points as ints.
		/// </summary>
		public static evtedor.ResourceChangeReason ClanChestReward ( int week, int points ) {
			return new evtedor.ResourceChangeReason_ClanChestReward(week, points);
		}
		
		
		/// <summary>
		/// LotteryReset and LotteryRun both record a tokenOrigin string, while LotteryReward and
		/// LotteryJackpotReward are singletons with no data.
		/// </summary>
		public static evtedor.ResourceChangeReason LotteryReset ( string tokenOrigin ) {
			return new evtedor.ResourceChangeReason_LotteryReset(tokenOrigin);
		}
		
		
		public static evtedor.ResourceChangeReason LotteryRun ( string tokenOrigin ) {
			return new evtedor.ResourceChangeReason_LotteryRun(tokenOrigin);
		}
		
		
		public static evtedor.ResourceChangeReason ReturnReward ( string id ) {
			return new evtedor.ResourceChangeReason_ReturnReward(id);
		}
		
		
		public static evtedor.ResourceChangeReason StorageItemSold ( string id ) {
			return new evtedor.ResourceChangeReason_StorageItemSold(id);
		}
		
		
		public static evtedor.ResourceChangeReason InformantReset ( string id ) {
			return new evtedor.ResourceChangeReason_InformantReset(id);
		}
		
		
		/// <summary>
		/// Takes id as an int, unlike the string id used by ReturnReward, StorageItemSold and
		/// InformantReset just above.
		/// </summary>
		public static evtedor.ResourceChangeReason HeadHunterMilestone ( int id ) {
			return new evtedor.ResourceChangeReason_HeadHunterMilestone(id);
		}
		
		
		/// <summary>
		/// The last factory. HeadHunterEvent records a place as an int, while the related
		/// HeadHunterNewOpponentSpeedUp case is a singleton field instead.
		/// </summary>
		public static evtedor.ResourceChangeReason HeadHunterEvent ( int place ) {
			return new evtedor.ResourceChangeReason_HeadHunterEvent(place);
		}
		
		
	}

}
