/*
 * Builds a dynamic "resourceChange" statistics event from a ResourceChangeReason and the player's
 * stored data, and offers static helpers that edit that event's params afterwards. _new derives a
 * context string and a definition id from the reason's variant index. It then reads user id,
 * rating, tournament league and headquarters level from storage.data.self and the level from the
 * provider, and assembles params and the event. StatUtils adds resource and clan data, and then
 * variant-specific fields and the ability-dice count are added. The other methods take the event
 * returned by _new as this1 and reach into its params field, so they need an object shaped that
 * way.
 */
namespace evtedor.modules.stats._ResourceChangeStat
{
	/// <summary>
	/// Holds no instance state: every method is static, and the event itself is a haxe
	/// DynamicObject passed around as object, named this1 in the helpers.
	/// </summary>
	public sealed class ResourceChangeStat_Impl_
	{
		public ResourceChangeStat_Impl_()
		{
		}
		
		/// <summary>
		/// Returns the event as a plain object; callers read and change it through
		/// haxe.lang.Runtime field access or the helpers below. Throws a HaxeException when
		/// storage.data.self or its userId is missing, after both reason switches have already run.
		/// </summary>
		public static object _new(evtedor.core.DataStorage storage, evtedor.modules.player.CurrentLevelProvider levelProvider, ResourceChangeReason reason)
		{
			// reasonContext describes the variant: most reasons give just the constructor name,
			// and two variants add detail to it.
			string reasonContext = default(string);
			// Each switch dispatches on _hx_index, the variant's position, and casts reason to the
			// matching variant class to read its fields.
			switch (reason._hx_index)
			{
				case 37:
				{
					// BattleVictory is split only by its pvp flag: "PvP" when true, "PvE"
					// otherwise; the battle type goes into reasonDefId instead.
					ResourceChangeReason_BattleVictory ctxTyped = ((ResourceChangeReason_BattleVictory) (reason) );
					reasonContext = ( ( ctxTyped.pvp ) ? "PvP" : "PvE" );
					break;
				}
				
				
				case 86:
				{
					ResourceChangeReason_ClanChestReward ctxTyped1 = ((ResourceChangeReason_ClanChestReward) (reason) );
					// Joins constructor name, week and points with underscores; if the constructor
					// name is ClanChestReward, week 3 and points 150 give "ClanChestReward_3_150".
					reasonContext = haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.root.Type.enumConstructor(reason), "_"), haxe.lang.Runtime.toString(ctxTyped1.week)), "_"), haxe.lang.Runtime.toString(ctxTyped1.points));
					break;
				}
				
				
				default:
				{
					// Type.enumConstructor returns the variant's constructor name, so every other
					// reason is identified only by its kind.
					reasonContext = haxe.root.Type.enumConstructor(reason);
					break;
				}
				
			}
			
			
			// reasonDefId takes the one field of each variant that identifies what the change was
			// about: a definition, unit, research, quest, hero, cell or product id, or a number
			// turned into text. An index matched by no case leaves it null.
			string reasonDefId = default(string);
			switch (reason._hx_index)
			{
				case 0:
				{
					ResourceChangeReason_MapItemBuildStart ctxTyped2 = ((ResourceChangeReason_MapItemBuildStart) (reason) );
					reasonDefId = ctxTyped2.defId;
					break;
				}
				
				
				case 1:
				{
					ResourceChangeReason_MapItemBuildAbort ctxTyped3 = ((ResourceChangeReason_MapItemBuildAbort) (reason) );
					reasonDefId = ctxTyped3.defId;
					break;
				}
				
				
				case 2:
				{
					ResourceChangeReason_MapItemBuildSpeedup ctxTyped4 = ((ResourceChangeReason_MapItemBuildSpeedup) (reason) );
					reasonDefId = ctxTyped4.defId;
					break;
				}
				
				
				case 3:
				{
					ResourceChangeReason_MapItemBuildComplete ctxTyped5 = ((ResourceChangeReason_MapItemBuildComplete) (reason) );
					reasonDefId = ctxTyped5.defId;
					break;
				}
				
				
				case 4:
				{
					ResourceChangeReason_MapItemUpgradeStart ctxTyped6 = ((ResourceChangeReason_MapItemUpgradeStart) (reason) );
					reasonDefId = ctxTyped6.defId;
					break;
				}
				
				
				case 5:
				{
					ResourceChangeReason_MapItemUpgradeInstant ctxTyped7 = ((ResourceChangeReason_MapItemUpgradeInstant) (reason) );
					reasonDefId = ctxTyped7.defId;
					break;
				}
				
				
				case 6:
				{
					ResourceChangeReason_MapItemUpgradeAbort ctxTyped8 = ((ResourceChangeReason_MapItemUpgradeAbort) (reason) );
					reasonDefId = ctxTyped8.defId;
					break;
				}
				
				
				case 7:
				{
					ResourceChangeReason_MapItemUpgradeSpeedup ctxTyped9 = ((ResourceChangeReason_MapItemUpgradeSpeedup) (reason) );
					reasonDefId = ctxTyped9.defId;
					break;
				}
				
				
				case 8:
				{
					ResourceChangeReason_MapItemUpgradeComplete ctxTyped10 = ((ResourceChangeReason_MapItemUpgradeComplete) (reason) );
					reasonDefId = ctxTyped10.defId;
					break;
				}
				
				
				case 9:
				{
					ResourceChangeReason_Production ctxTyped11 = ((ResourceChangeReason_Production) (reason) );
					reasonDefId = ctxTyped11.defId;
					break;
				}
				
				
				case 10:
				{
					ResourceChangeReason_ObstacleClear ctxTyped12 = ((ResourceChangeReason_ObstacleClear) (reason) );
					reasonDefId = ctxTyped12.defId;
					break;
				}
				
				
				case 11:
				{
					// Achievement, unit and research variants expose their identifier under
					// different field names, so each case reads its own field.
					ResourceChangeReason_AchievementCollect ctxTyped13 = ((ResourceChangeReason_AchievementCollect) (reason) );
					reasonDefId = ctxTyped13.achievementId;
					break;
				}
				
				
				case 12:
				{
					ResourceChangeReason_UnitRecruitStart ctxTyped14 = ((ResourceChangeReason_UnitRecruitStart) (reason) );
					reasonDefId = ctxTyped14.unitId;
					break;
				}
				
				
				case 13:
				{
					ResourceChangeReason_UnitRecruitInstant ctxTyped15 = ((ResourceChangeReason_UnitRecruitInstant) (reason) );
					reasonDefId = ctxTyped15.unitId;
					break;
				}
				
				
				case 14:
				{
					ResourceChangeReason_UnitRecruitAbort ctxTyped16 = ((ResourceChangeReason_UnitRecruitAbort) (reason) );
					reasonDefId = ctxTyped16.unitId;
					break;
				}
				
				
				case 15:
				{
					ResourceChangeReason_UnitRecruitSpeedup ctxTyped17 = ((ResourceChangeReason_UnitRecruitSpeedup) (reason) );
					reasonDefId = ctxTyped17.unitId;
					break;
				}
				
				
				case 16:
				{
					ResourceChangeReason_ResearchStart ctxTyped18 = ((ResourceChangeReason_ResearchStart) (reason) );
					reasonDefId = ctxTyped18.id;
					break;
				}
				
				
				case 17:
				{
					ResourceChangeReason_ResearchInstant ctxTyped19 = ((ResourceChangeReason_ResearchInstant) (reason) );
					reasonDefId = ctxTyped19.id;
					break;
				}
				
				
				case 18:
				{
					ResourceChangeReason_ResearchAbort ctxTyped20 = ((ResourceChangeReason_ResearchAbort) (reason) );
					reasonDefId = ctxTyped20.id;
					break;
				}
				
				
				case 19:
				{
					ResourceChangeReason_ResearchSpeedup ctxTyped21 = ((ResourceChangeReason_ResearchSpeedup) (reason) );
					reasonDefId = ctxTyped21.id;
					break;
				}
				
				
				case 20:
				{
					ResourceChangeReason_ResearchComplete ctxTyped22 = ((ResourceChangeReason_ResearchComplete) (reason) );
					reasonDefId = ctxTyped22.id;
					break;
				}
				
				
				case 21:
				{
					ResourceChangeReason_StartContract ctxTyped23 = ((ResourceChangeReason_StartContract) (reason) );
					reasonDefId = ctxTyped23.id;
					break;
				}
				
				
				case 24:
				{
					ResourceChangeReason_ContractSpeedUp ctxTyped24 = ((ResourceChangeReason_ContractSpeedUp) (reason) );
					reasonDefId = ctxTyped24.id;
					break;
				}
				
				
				case 25:
				{
					ResourceChangeReason_ContractReward ctxTyped25 = ((ResourceChangeReason_ContractReward) (reason) );
					reasonDefId = ctxTyped25.id;
					break;
				}
				
				
				case 26:
				{
					ResourceChangeReason_SkipMissionQuest ctxTyped26 = ((ResourceChangeReason_SkipMissionQuest) (reason) );
					reasonDefId = ctxTyped26.id;
					break;
				}
				
				
				case 27:
				{
					ResourceChangeReason_BlackMarketRefresh ctxTyped27 = ((ResourceChangeReason_BlackMarketRefresh) (reason) );
					// Numeric fields such as refreshNumber, fuse, slotSkillsCount, position, id
					// and place go through Std.string, so a refresh number of 4 becomes "4".
					reasonDefId = haxe.root.Std.@string(ctxTyped27.refreshNumber);
					break;
				}
				
				
				case 28:
				{
					ResourceChangeReason_BlackMarketBuying ctxTyped28 = ((ResourceChangeReason_BlackMarketBuying) (reason) );
					reasonDefId = ctxTyped28.id;
					break;
				}
				
				
				case 29:
				{
					ResourceChangeReason_CraftStart ctxTyped29 = ((ResourceChangeReason_CraftStart) (reason) );
					reasonDefId = ctxTyped29.consumableId;
					break;
				}
				
				
				case 30:
				{
					ResourceChangeReason_CraftSpeedup ctxTyped30 = ((ResourceChangeReason_CraftSpeedup) (reason) );
					reasonDefId = ctxTyped30.consumableId;
					break;
				}
				
				
				case 31:
				{
					ResourceChangeReason_CraftAbort ctxTyped31 = ((ResourceChangeReason_CraftAbort) (reason) );
					reasonDefId = ctxTyped31.consumableId;
					break;
				}
				
				
				case 33:
				{
					ResourceChangeReason_PaymentService ctxTyped32 = ((ResourceChangeReason_PaymentService) (reason) );
					reasonDefId = ctxTyped32.productId;
					break;
				}
				
				
				case 34:
				{
					ResourceChangeReason_Offer ctxTyped33 = ((ResourceChangeReason_Offer) (reason) );
					// Both Offer and VideoOfferReward use offerType as the id.
					reasonDefId = ctxTyped33.offerType;
					break;
				}
				
				
				case 37:
				{
					ResourceChangeReason_BattleVictory ctxTyped34 = ((ResourceChangeReason_BattleVictory) (reason) );
					// For battles the id is the constructor name of the nested type enum, not of
					// the reason itself.
					reasonDefId = haxe.root.Type.enumConstructor(ctxTyped34.type);
					break;
				}
				
				
				case 39:
				{
					ResourceChangeReason_CellOpen ctxTyped35 = ((ResourceChangeReason_CellOpen) (reason) );
					reasonDefId = ctxTyped35.cellId;
					break;
				}
				
				
				case 40:
				{
					ResourceChangeReason_KeyItemRepairStart ctxTyped36 = ((ResourceChangeReason_KeyItemRepairStart) (reason) );
					reasonDefId = ctxTyped36.cellId;
					break;
				}
				
				
				case 41:
				{
					ResourceChangeReason_KeyItemRepairSpeedup ctxTyped37 = ((ResourceChangeReason_KeyItemRepairSpeedup) (reason) );
					reasonDefId = ctxTyped37.cellId;
					break;
				}
				
				
				case 43:
				{
					ResourceChangeReason_ChestBuy ctxTyped38 = ((ResourceChangeReason_ChestBuy) (reason) );
					reasonDefId = ctxTyped38.defId;
					break;
				}
				
				
				case 44:
				{
					ResourceChangeReason_ChestOpen ctxTyped39 = ((ResourceChangeReason_ChestOpen) (reason) );
					reasonDefId = ctxTyped39.defId;
					break;
				}
				
				
				case 45:
				{
					ResourceChangeReason_QuestReward ctxTyped40 = ((ResourceChangeReason_QuestReward) (reason) );
					reasonDefId = ctxTyped40.questId;
					break;
				}
				
				
				case 46:
				{
					ResourceChangeReason_HeroTombCollect ctxTyped41 = ((ResourceChangeReason_HeroTombCollect) (reason) );
					reasonDefId = haxe.root.Std.@string(ctxTyped41.fuse);
					break;
				}
				
				
				case 47:
				{
					ResourceChangeReason_NewHero ctxTyped42 = ((ResourceChangeReason_NewHero) (reason) );
					reasonDefId = ctxTyped42.heroId;
					break;
				}
				
				
				case 48:
				{
					ResourceChangeReason_SetSlotSkill ctxTyped43 = ((ResourceChangeReason_SetSlotSkill) (reason) );
					reasonDefId = ctxTyped43.heroId;
					break;
				}
				
				
				case 49:
				{
					ResourceChangeReason_HeroBoost ctxTyped44 = ((ResourceChangeReason_HeroBoost) (reason) );
					reasonDefId = ctxTyped44.heroId;
					break;
				}
				
				
				case 51:
				{
					ResourceChangeReason_ChangeRareSkill ctxTyped45 = ((ResourceChangeReason_ChangeRareSkill) (reason) );
					// ChangeRareSkill records the skill being replaced as its id; the rare hero
					// definition is added later under heroId.
					reasonDefId = ctxTyped45.oldSkill;
					break;
				}
				
				
				case 52:
				{
					ResourceChangeReason_OpenSlotSkill ctxTyped46 = ((ResourceChangeReason_OpenSlotSkill) (reason) );
					reasonDefId = haxe.root.Std.@string(ctxTyped46.slotSkillsCount);
					break;
				}
				
				
				case 53:
				{
					ResourceChangeReason_HeroFuse ctxTyped47 = ((ResourceChangeReason_HeroFuse) (reason) );
					reasonDefId = ctxTyped47.heroId;
					break;
				}
				
				
				case 54:
				{
					ResourceChangeReason_HeroDeathSpeedup ctxTyped48 = ((ResourceChangeReason_HeroDeathSpeedup) (reason) );
					reasonDefId = ctxTyped48.heroId;
					break;
				}
				
				
				case 55:
				{
					ResourceChangeReason_ConsumableSpend ctxTyped49 = ((ResourceChangeReason_ConsumableSpend) (reason) );
					reasonDefId = ctxTyped49.materialId;
					break;
				}
				
				
				case 56:
				{
					ResourceChangeReason_BuffActivate ctxTyped50 = ((ResourceChangeReason_BuffActivate) (reason) );
					reasonDefId = ctxTyped50.buffId;
					break;
				}
				
				
				case 58:
				{
					ResourceChangeReason_Tournament ctxTyped51 = ((ResourceChangeReason_Tournament) (reason) );
					reasonDefId = haxe.root.Std.@string(ctxTyped51.position);
					break;
				}
				
				
				case 60:
				{
					ResourceChangeReason_VideoOfferReward ctxTyped52 = ((ResourceChangeReason_VideoOfferReward) (reason) );
					reasonDefId = ctxTyped52.offerType;
					break;
				}
				
				
				case 64:
				{
					ResourceChangeReason_ClanSquadRecruit ctxTyped53 = ((ResourceChangeReason_ClanSquadRecruit) (reason) );
					reasonDefId = ctxTyped53.unitId;
					break;
				}
				
				
				case 70:
				{
					ResourceChangeReason_ClanMapItemBuildSpeedup ctxTyped54 = ((ResourceChangeReason_ClanMapItemBuildSpeedup) (reason) );
					reasonDefId = ctxTyped54.defId;
					break;
				}
				
				
				case 71:
				{
					ResourceChangeReason_ClanMapItemUpgradeSpeedup ctxTyped55 = ((ResourceChangeReason_ClanMapItemUpgradeSpeedup) (reason) );
					reasonDefId = ctxTyped55.defId;
					break;
				}
				
				
				case 73:
				{
					ResourceChangeReason_PurchaseByGold ctxTyped56 = ((ResourceChangeReason_PurchaseByGold) (reason) );
					// PurchaseByGold uses the resource type bought, and NpcChain its subType;
					// NpcChain's other fields are added further down.
					reasonDefId = ctxTyped56.resType;
					break;
				}
				
				
				case 74:
				{
					ResourceChangeReason_NpcChain ctxTyped57 = ((ResourceChangeReason_NpcChain) (reason) );
					reasonDefId = ctxTyped57.subType;
					break;
				}
				
				
				case 79:
				{
					ResourceChangeReason_ChangeHeroAbilitySlotType ctxTyped58 = ((ResourceChangeReason_ChangeHeroAbilitySlotType) (reason) );
					reasonDefId = ctxTyped58.heroId;
					break;
				}
				
				
				case 80:
				{
					ResourceChangeReason_CreateRareHero ctxTyped59 = ((ResourceChangeReason_CreateRareHero) (reason) );
					reasonDefId = ctxTyped59.heroId;
					break;
				}
				
				
				case 22:
				case 23:
				case 32:
				case 35:
				case 36:
				case 38:
				case 42:
				case 50:
				case 57:
				case 59:
				case 61:
				case 62:
				case 63:
				case 65:
				case 66:
				case 67:
				case 68:
				case 69:
				case 72:
				case 75:
				case 76:
				case 77:
				case 78:
				case 81:
				case 82:
				case 83:
				case 84:
				case 87:
				case 90:
				case 91:
				case 97:
				{
					// These variants yield an empty string rather than null. This includes
					// ChangeSlotSkill at index 50, whose saleGroup is still read below.
					reasonDefId = global::System.String.Empty;
					break;
				}
				
				
				case 85:
				{
					ResourceChangeReason_ResourceSaleOffer ctxTyped60 = ((ResourceChangeReason_ResourceSaleOffer) (reason) );
					// Joins resource and amount with an underscore; for example resource "wood"
					// and amount 500 give "wood_500".
					reasonDefId = haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(global::System.String.Empty, ctxTyped60.resource), "_"), haxe.lang.Runtime.toString(ctxTyped60.amount));
					break;
				}
				
				
				case 86:
				{
					// ClanChestReward's week and points already sit in reasonContext, so its id
					// stays empty.
					reasonDefId = global::System.String.Empty;
					break;
				}
				
				
				case 88:
				{
					ResourceChangeReason_LotteryReset ctxTyped61 = ((ResourceChangeReason_LotteryReset) (reason) );
					// Both lottery variants report where their token came from.
					reasonDefId = ctxTyped61.tokenOrigin;
					break;
				}
				
				
				case 89:
				{
					ResourceChangeReason_LotteryRun ctxTyped62 = ((ResourceChangeReason_LotteryRun) (reason) );
					reasonDefId = ctxTyped62.tokenOrigin;
					break;
				}
				
				
				case 92:
				{
					ResourceChangeReason_ReturnReward ctxTyped63 = ((ResourceChangeReason_ReturnReward) (reason) );
					reasonDefId = ctxTyped63.id;
					break;
				}
				
				
				case 93:
				{
					ResourceChangeReason_StorageItemSold ctxTyped64 = ((ResourceChangeReason_StorageItemSold) (reason) );
					reasonDefId = ctxTyped64.id;
					break;
				}
				
				
				case 94:
				{
					ResourceChangeReason_InformantReset ctxTyped65 = ((ResourceChangeReason_InformantReset) (reason) );
					reasonDefId = ctxTyped65.id;
					break;
				}
				
				
				case 95:
				{
					ResourceChangeReason_HeadHunterMilestone ctxTyped66 = ((ResourceChangeReason_HeadHunterMilestone) (reason) );
					reasonDefId = haxe.root.Std.@string(ctxTyped66.id);
					break;
				}
				
				
				case 96:
				{
					ResourceChangeReason_HeadHunterEvent ctxTyped67 = ((ResourceChangeReason_HeadHunterEvent) (reason) );
					reasonDefId = haxe.root.Std.@string(ctxTyped67.place);
					break;
				}
				
				
			}
			
			
			// storage.data.self is read afresh for each group of fields below; a missing self or
			// userId is the only case here that stops the event from being built.
			object self = haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
			// toString turns whatever userId holds into text; only a missing self or a null userId
			// leads to the throw below.
			string userIdValue = ( ( self != null ) ? haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(self, "userId", 1106197254, true)) : default(string) );
			string userId = default(string);
			if (userIdValue != default(string))
			{
				userId = userIdValue;
			}
			else
			{
				// Without a user id no event is returned at all: the method throws instead of
				// producing a partial event.
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/stats/ResourceChangeStat.hx:168: characters 26-57)");
			}
			
			object self1 = haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
			object player = ( ( self1 != null ) ? haxe.lang.Runtime.getField(self1, "player", 934865761, true) : default(object) );
			// Rating is reached through self.player; each link in the chain is null-checked, so a
			// missing player or rating yields 0 below.
			object rating = ( ( player != default(object) ) ? haxe.lang.Runtime.getField(player, "rating", 998913053, true) : default(object) );
			// The provider's level is shifted by one, so a value of 4 is reported as level 5.
			int playerLevel = ( levelProvider.getCurrentLevel() + 1 );
			object self2 = haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
			object tournament = ( ( self2 != null ) ? haxe.lang.Runtime.getField(self2, "tournament", 1585520105, true) : default(object) );
			// getField_f reads league as a number and boxes it, so league is null only when
			// tournament is absent, which makes leagueString "0".
			object league = ( ( tournament != default(object) ) ? ((object) (haxe.lang.Runtime.getField_f(tournament, "league", 376426415, true)) ) : default(object) );
			// A league of 3 gives "3"; toInt drops any fraction first.
			string leagueString = haxe.root.Std.@string(( ( league != default(object) ) ? haxe.lang.Runtime.toInt(league) : 0 ));
			object self3 = haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
			object levelsContainer = ( ( self3 != null ) ? haxe.lang.Runtime.getField(self3, "levels", 609205871, true) : default(object) );
			// Reflect.field reads headquarters by name from the levels container.
			object headquartersLevel = ( ( levelsContainer != null ) ? haxe.root.Reflect.field(levelsContainer, "headquarters") : default(object) );
			// Headquarters level is also shifted by one: a stored 2 gives 3, and a missing entry
			// gives 1.
			int hqLevel = ( ( ( headquartersLevel != default(object) ) ? haxe.lang.Runtime.toInt(headquartersLevel) : 0 ) + 1 );
			// A missing rating anywhere along self.player.rating is reported as 0.
			int playerRating = ( ( rating != default(object) ) ? haxe.lang.Runtime.toInt(rating) : 0 );
			object e = default(object);
			// params holds the league text, reason context, def id and two empty nested objects,
			// plus hq level, player level and rating stored as doubles, each keyed by its field
			// hash.
			object eventParams = new global::haxe.lang.DynamicObject(new int[]{376426415, 607936670, 682615030, 685203365, 925862506}, new object[]{leagueString, reasonContext, reasonDefId, new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}), new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})}, new int[]{412912059, 473285433, 705660104}, new double[]{((double) (hqLevel) ), ((double) (playerLevel) ), ((double) (playerRating) )});
			// The event bundles the type name "resourceChange", the user id, params and the
			// original reason object.
			e = new global::haxe.lang.DynamicObject(new int[]{1088435744, 1738964913, 1836776262, 2090667972}, new object[]{"resourceChange", userId, eventParams, reason}, new int[]{}, new double[]{});
			// Both StatUtils fills run before the variant-specific fields below, so any key
			// written in both places ends with the variant's value.
			StatUtils.fillPlayerResources(haxe.lang.Runtime.getField(e, "params", 1836776262, true), storage);
			StatUtils.fillClanData(haxe.lang.Runtime.getField(e, "params", 1836776262, true), storage);
			// reasonSaleGroup can be non-null only for the seven variants below; NpcChain supplies
			// its value field here rather than a saleGroup.
			string reasonSaleGroup = default(string);
			switch (reason._hx_index)
			{
				case 5:
				{
					ResourceChangeReason_MapItemUpgradeInstant ctxTyped68 = ((ResourceChangeReason_MapItemUpgradeInstant) (reason) );
					reasonSaleGroup = ctxTyped68.saleGroup;
					break;
				}
				
				
				case 16:
				{
					ResourceChangeReason_ResearchStart ctxTyped69 = ((ResourceChangeReason_ResearchStart) (reason) );
					reasonSaleGroup = ctxTyped69.saleGroup;
					break;
				}
				
				
				case 17:
				{
					ResourceChangeReason_ResearchInstant ctxTyped70 = ((ResourceChangeReason_ResearchInstant) (reason) );
					reasonSaleGroup = ctxTyped70.saleGroup;
					break;
				}
				
				
				case 43:
				{
					ResourceChangeReason_ChestBuy ctxTyped71 = ((ResourceChangeReason_ChestBuy) (reason) );
					reasonSaleGroup = ctxTyped71.saleGroup;
					break;
				}
				
				
				case 50:
				{
					ResourceChangeReason_ChangeSlotSkill ctxTyped72 = ((ResourceChangeReason_ChangeSlotSkill) (reason) );
					reasonSaleGroup = ctxTyped72.saleGroup;
					break;
				}
				
				
				case 74:
				{
					ResourceChangeReason_NpcChain ctxTyped73 = ((ResourceChangeReason_NpcChain) (reason) );
					reasonSaleGroup = ctxTyped73.value;
					break;
				}
				
				
				case 85:
				{
					ResourceChangeReason_ResourceSaleOffer ctxTyped74 = ((ResourceChangeReason_ResourceSaleOffer) (reason) );
					reasonSaleGroup = ctxTyped74.discountGroup;
					break;
				}
				
				
				default:
				{
					reasonSaleGroup = default(string);
					break;
				}
				
			}
			
			
			// cohortGroup is added only when a group was found, so other events lack the key
			// instead of holding null.
			if (reasonSaleGroup != default(string))
			{
				// Params is looked up again on the event each time rather than kept in a local, so
				// every write lands in the object stored on the event.
				haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "cohortGroup", 1213626314, ((object) (reasonSaleGroup) ));
			}
			
			// Adds level and detail fields that only some variants carry; unlisted variants reach
			// the empty default and gain nothing here.
			switch (reason._hx_index)
			{
				case 0:
				{
					ResourceChangeReason_MapItemBuildStart ctxTyped75 = ((ResourceChangeReason_MapItemBuildStart) (reason) );
					// Build start, build speedup and the three upgrade cases record the new
					// building level. Build abort, build complete, upgrade abort and upgrade
					// complete do not.
					haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "buildingLevel", 693845616, ((object) (ctxTyped75.newLvl) ));
					break;
				}
				
				
				case 2:
				{
					ResourceChangeReason_MapItemBuildSpeedup ctxTyped76 = ((ResourceChangeReason_MapItemBuildSpeedup) (reason) );
					haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "buildingLevel", 693845616, ((object) (ctxTyped76.newLvl) ));
					break;
				}
				
				
				case 4:
				{
					ResourceChangeReason_MapItemUpgradeStart ctxTyped77 = ((ResourceChangeReason_MapItemUpgradeStart) (reason) );
					haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "buildingLevel", 693845616, ((object) (ctxTyped77.newLvl) ));
					break;
				}
				
				
				case 5:
				{
					ResourceChangeReason_MapItemUpgradeInstant ctxTyped78 = ((ResourceChangeReason_MapItemUpgradeInstant) (reason) );
					haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "buildingLevel", 693845616, ((object) (ctxTyped78.newLvl) ));
					break;
				}
				
				
				case 7:
				{
					ResourceChangeReason_MapItemUpgradeSpeedup ctxTyped79 = ((ResourceChangeReason_MapItemUpgradeSpeedup) (reason) );
					haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "buildingLevel", 693845616, ((object) (ctxTyped79.newLvl) ));
					break;
				}
				
				
				case 16:
				{
					ResourceChangeReason_ResearchStart ctxTyped80 = ((ResourceChangeReason_ResearchStart) (reason) );
					// All five research variants, abort included, report newLevel.
					haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "newLevel", 363682052, ((object) (ctxTyped80.newLevel) ));
					break;
				}
				
				
				case 17:
				{
					ResourceChangeReason_ResearchInstant ctxTyped81 = ((ResourceChangeReason_ResearchInstant) (reason) );
					haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "newLevel", 363682052, ((object) (ctxTyped81.newLevel) ));
					break;
				}
				
				
				case 18:
				{
					ResourceChangeReason_ResearchAbort ctxTyped82 = ((ResourceChangeReason_ResearchAbort) (reason) );
					haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "newLevel", 363682052, ((object) (ctxTyped82.newLevel) ));
					break;
				}
				
				
				case 19:
				{
					ResourceChangeReason_ResearchSpeedup ctxTyped83 = ((ResourceChangeReason_ResearchSpeedup) (reason) );
					haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "newLevel", 363682052, ((object) (ctxTyped83.newLevel) ));
					break;
				}
				
				
				case 20:
				{
					ResourceChangeReason_ResearchComplete ctxTyped84 = ((ResourceChangeReason_ResearchComplete) (reason) );
					haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "newLevel", 363682052, ((object) (ctxTyped84.newLevel) ));
					break;
				}
				
				
				case 26:
				{
					// SkipMissionQuest copies quest id and difficulty only when present, but
					// always sets count, which keeps fillAbilityDiceData from replacing it with
					// the dice count.
					string ctxdifficulty = ((ResourceChangeReason_SkipMissionQuest) (reason) ).difficulty;
					string ctxid = ((ResourceChangeReason_SkipMissionQuest) (reason) ).id;
					if (ctxid != default(string))
					{
						haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "questId", 378472541, ((object) (ctxid) ));
					}
					
					if (ctxdifficulty != default(string))
					{
						// Concatenating with the empty string stores difficulty as a plain string.
						haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "difficulty", 1200508475, ((object) (haxe.lang.Runtime.concat(global::System.String.Empty, ctxdifficulty)) ));
					}
					
					haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "count", 1248019663, ((object) (((ResourceChangeReason_SkipMissionQuest) (reason) ).count) ));
					break;
				}
				
				
				case 51:
				{
					// heroLevel and heroRank are written even when rareHeroDef is null; heroRank
					// comes from the variant's heroFuse field.
					string ctxrareHeroDef = ((ResourceChangeReason_ChangeRareSkill) (reason) ).rareHeroDef;
					if (ctxrareHeroDef != default(string))
					{
						haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "heroId", 138734197, ((object) (haxe.lang.Runtime.concat(global::System.String.Empty, ctxrareHeroDef)) ));
					}
					
					haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "heroLevel", 783688490, ((object) (((ResourceChangeReason_ChangeRareSkill) (reason) ).heroLevel) ));
					haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "heroRank", 1495086790, ((object) (((ResourceChangeReason_ChangeRareSkill) (reason) ).heroFuse) ));
					break;
				}
				
				
				case 74:
				{
					string ctxnpcChainquestId = ((ResourceChangeReason_NpcChain) (reason) ).questId;
					string ctxnpcChaindifficulty = ((ResourceChangeReason_NpcChain) (reason) ).difficulty;
					string ctxstage = ((ResourceChangeReason_NpcChain) (reason) ).stage;
					object ctxscore = ((ResourceChangeReason_NpcChain) (reason) ).score;
					string ctxeventId = ((ResourceChangeReason_NpcChain) (reason) ).eventId;
					// NpcChain writes each of its five fields only when non-null; eventId goes
					// under the defId key, and score under userScore.
					if (ctxeventId != default(string))
					{
						haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "defId", 1461859584, ((object) (ctxeventId) ));
					}
					
					if (ctxscore != default(object))
					{
						haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "userScore", 581705991, ((object) (ctxscore) ));
					}
					
					if (ctxstage != default(string))
					{
						haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "stage", 67857086, ((object) (ctxstage) ));
					}
					
					if (ctxnpcChaindifficulty != default(string))
					{
						haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "difficulty", 1200508475, ((object) (haxe.lang.Runtime.concat(global::System.String.Empty, ctxnpcChaindifficulty)) ));
					}
					
					if (ctxnpcChainquestId != default(string))
					{
						haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "questId", 378472541, ((object) (ctxnpcChainquestId) ));
					}
					
					break;
				}
				
				
				case 85:
				{
					int ctxdiscount = ((ResourceChangeReason_ResourceSaleOffer) (reason) ).discount;
					// A positive discount is stored as text under stage, so 20 becomes "20"; a
					// zero or negative discount leaves stage unset.
					if (ctxdiscount > 0)
					{
						haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(e, "params", 1836776262, true), "stage", 67857086, ((object) (haxe.root.Std.@string(ctxdiscount)) ));
					}
					
					break;
				}
				
				
				default:
				{
					break;
				}
				
			}
			
			
			// Runs last, after every variant has had its chance to set count.
			evtedor.modules.stats._ResourceChangeStat.ResourceChangeStat_Impl_.fillAbilityDiceData(e, storage);
			return e;
		}
		
		/// <summary>
		/// Sets params.count from self.heroBoostConsumables.abilityDice only while count is still
		/// null. A count set earlier is kept, and a second call changes nothing. A break anywhere
		/// in that chain gives 0.
		/// </summary>
		public static void fillAbilityDiceData(object this1, evtedor.core.DataStorage storage)
		{
			// A count of 0 set earlier is a boxed value, not null, so it is kept as well.
			if (haxe.lang.Runtime.getField(haxe.lang.Runtime.getField(this1, "params", 1836776262, true), "count", 1248019663, true) == default(object))
			{
				object self = haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
				object heroBoostConsumables = ( ( self != null ) ? haxe.lang.Runtime.getField(self, "heroBoostConsumables", 758636583, true) : default(object) );
				// Reflect.field reads abilityDice by name, and toInt converts the stored value, so
				// a stored 7 yields a count of 7.
				object abilityDice = ( ( heroBoostConsumables != null ) ? haxe.root.Reflect.field(heroBoostConsumables, "abilityDice") : default(object) );
				haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(this1, "params", 1836776262, true), "count", 1248019663, ((object) (( ( abilityDice != default(object) ) ? haxe.lang.Runtime.toInt(abilityDice) : 0 )) ));
			}
			
		}
		
		/// <summary>
		/// Writes uniqueClanWarId into the event's params, replacing any value set before.
		/// </summary>
		public static void setClanWarId(object this1, string id)
		{
			haxe.lang.Runtime.setField(haxe.lang.Runtime.getField(this1, "params", 1836776262, true), "uniqueClanWarId", 228605468, ((object) (id) ));
		}
		
		/// <summary>
		/// The four spend and receive helpers hand the event's params to the matching StatUtils
		/// method, so this1 must be an object that has a params field, such as the one _new
		/// returns.
		/// </summary>
		public static void spendItem(object this1, string itemName, string itemType, int amount)
		{
			StatUtils.spendItem(haxe.lang.Runtime.getField(this1, "params", 1836776262, true), itemName, itemType, amount);
		}
		
		/// <summary>
		/// Same delegation as spendItem, for received items.
		/// </summary>
		public static void receiveItem(object this1, string itemName, string itemType, int amount)
		{
			StatUtils.receiveItem(haxe.lang.Runtime.getField(this1, "params", 1836776262, true), itemName, itemType, amount);
		}
		
		/// <summary>
		/// Resources take only a name and an amount, with no item type.
		/// </summary>
		public static void spendResource(object this1, string res, int amount)
		{
			StatUtils.spendResource(haxe.lang.Runtime.getField(this1, "params", 1836776262, true), res, amount);
		}
		
		/// <summary>
		/// Mirror of spendResource for incoming resources.
		/// </summary>
		public static void receiveResource(object this1, string res, int amount)
		{
			StatUtils.receiveResource(haxe.lang.Runtime.getField(this1, "params", 1836776262, true), res, amount);
		}
		
	}
}
