/*
 * Builds hero ability effect lists and their display text, and runs the cost check before a paid
 * slot change. For the player's own hero it asks the shared-logic queries. For any other hero it
 * rebuilds effects and set bonuses from the hero's filled ability slots and the definitions.
 * Effect values are read from whichever effect type a definition carries and turned into integer
 * percents or counts, each paired with a format string. The description helpers then localize
 * these pairs or feed them into localized templates. Cost checks compare a cost table with the
 * player's hero boost consumables and show either a shortfall dialog that leads to the market or a
 * confirmation dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using Evtedor.Services.ViewServices;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.HeroAbilities {

	public class HeroAbilitiesHelper {
		/// <summary>
		/// For another hero, effects come from each filled slot's card at its level, followed by
		/// the effects of each set bonus. Duplicates are kept, and a hero with no slots gives an
		/// empty array.
		/// </summary>
		public static string[] GetHeroAbilityEffects( Hero hero, bool isOwnHero, ISharedLogic logic ) {
			string[] bonusesArr;
			if ( isOwnHero ) {
				bonusesArr = logic.Queries.GetHeroAbilityEffects( hero.heroId );
			} else {
				List<string> bonuses = new List<string>();
				if ( hero.abilitySlots != null ) {
					foreach ( var itemIter in hero.abilitySlots ) {
						var itemDesc = itemIter.Value;
						if ( AbilitiesSlot.ParseSlotState( itemDesc.state ) == AbilitiesSlot.SlotState.Filled ) {
							var itemId = itemDesc.ability.id;
							var level = itemDesc.ability.level;
							var defItem = logic.Defs.heroAbilityCards[itemId];
							HeroAbilityCardLevelDef levelDef = defItem.levels[level];
							foreach ( var bonusId in levelDef.effects ) {
								bonuses.Add( bonusId );
							}
						}
					}

					HeroAbilityBonusData[] setBonuses = getHeroAbilitySetBonuses( hero, isOwnHero, logic );
					foreach ( var setBonus in setBonuses ) {
						var setBonusDef = logic.Defs.heroAbilitySetBonuses[setBonus.id];
						var rankDef = setBonusDef.ranks[setBonus.rank];
						foreach( string rankBonus in rankDef.effects ) {
							bonuses.Add( rankBonus );
						}
					}
				}

				bonusesArr = bonuses.ToArray();
			}
			return bonusesArr;
		}
		/// <summary>
		/// A dictionary's Keys and Values enumerate in matching order, so the two arrays stay
		/// aligned by index. An ability id seen in two slots keeps the level of the later slot.
		/// </summary>
		public static HeroAbilityBonusData[] getHeroAbilitySetBonuses( Hero hero, bool isOwnHero, ISharedLogic logic ) {
			HeroAbilityBonusData[] heroAbilitySetBonuses;
			if ( isOwnHero ) {
				heroAbilitySetBonuses = logic.Queries.GetHeroAbilitySetBonuses( hero.heroId );
			} else {
				Dictionary<string, int> ownerMapAbilities = new Dictionary<string, int>();
				if ( hero.abilitySlots != null ) {
					foreach ( var slotIter in hero.abilitySlots ) {
						if ( AbilitiesSlot.ParseSlotState( slotIter.Value.state ) == AbilitiesSlot.SlotState.Filled ) {
							var abilityId = slotIter.Value.ability.id;
							var level = slotIter.Value.ability.level;
							ownerMapAbilities[abilityId] = level;
						}
					}
				}

				heroAbilitySetBonuses = logic.Queries.GetAbilitySetBonuses( ownerMapAbilities.Keys.ToArray(), ownerMapAbilities.Values.ToArray() );
			}
			return heroAbilitySetBonuses;
		}

		/// <summary>
		/// Collects each numeric value of every effect at the given rank, in order, as strings and
		/// uses them as template arguments. Formats such as "+{0}%" are dropped, so a 0.15 crit
		/// chance contributes "15".
		/// </summary>
		public static string GetHeroAbilitySetBonusDetailedDesc( ISharedLogic logic, string bonusId, int bonusRank ) {
			HeroAbilitySetBonusDef setBonusDef = logic.Defs.heroAbilitySetBonuses[bonusId];
			var effectIds = setBonusDef.ranks[bonusRank].effects;
			List<object> descParams = new List<object>();
			foreach ( var effectId in effectIds ) {
				List<Pair<int, string>> effectAllParams = GetHeroAbilityEffectValues( logic, effectId, false );
				foreach ( var p in effectAllParams ) {
					descParams.Add( p.Key.ToString() );
				}
			}
			return Elravan.Locale.Locale.TryGet( setBonusDef.detailedDesc, descParams.ToArray() );
		}

		/// <summary>
		/// Pairs each value with the localized label at the same index and stops at the shorter
		/// list; for example, value 15 with format "+{0}%" becomes "+15%".
		/// </summary>
		public static List<Pair<string, string>> GetHeroAbilityEffectDescriptions(ISharedLogic logic, string effectId, bool mutatorMode = false) {
			List<Pair<string, string>> effectWithDesc = new List<Pair<string, string>>();
			List<Pair<int, string>> effectAllParams = GetHeroAbilityEffectValues( logic, effectId, mutatorMode );
			var descList = logic.Defs.heroAbilityEffects[effectId].desc;
			for ( int i = 0; i < effectAllParams.Count; ++i ) {
				if (i >= descList.Length) {
					break;
				}
				effectWithDesc.Add( new Pair<string, string>( Elravan.Locale.Locale.TryGet(descList[i]), string.Format( effectAllParams[i].Value, effectAllParams[i].Key ) ) );
			}
			return effectWithDesc;
		}

		/// <summary>
		/// Only the first non-null effect type in this chain is read, so a definition carrying two
		/// types yields values for the earlier one only, and a definition carrying none yields an
		/// empty list. The (int) cast truncates: a 0.157 chance times 100 gives 15.7, which is
		/// pushed as 15.
		/// </summary>
		public static List<Pair<int, string>> GetHeroAbilityEffectValues( ISharedLogic logic, string effectId, bool mutatorMode ) {
			HeroAbilityEffectDef effectDef = logic.Defs.heroAbilityEffects[effectId];
			HeroAbilityEffect def = effectDef.effect;
			List<Pair<int, string>> result = new List<Pair<int, string>>();

			Action<double, string> push = ( double v, string f ) => {
				result.Add( new Pair<int, string>( (int)v, f ) );
			};

			if ( def.armor != null ) {
				push( def.armor.Value * 100, "+{0}%" );
			} else if ( def.berserk != null ) {
				push( def.berserk.chance * 100, "+{0}%" );
			} else if ( def.boostArtillery != null ) {
				push( def.boostArtillery.percent * 100, "+{0}%" );
			} else if ( def.boostAttack != null ) {
				push( def.boostAttack.Value * 100, "+{0}%" );
			} else if ( def.boostFreeze != null ) {
				push( def.boostFreeze.damageAddPercent * 100, "+{0}%" );
			} else if ( def.boostHealth != null ) {
				push( def.boostHealth.Value * 100, "+{0}%" );
			} else if ( def.boostMedkit != null ) {
				push( def.boostMedkit.armorPercent * 100, "+{0}%" );
			} else if ( def.boostParatroops != null ) {
				push( def.boostParatroops.healthBonusPercent * 100, "+{0}%" );
				push( def.boostParatroops.damageAttackSlow.percent * 100, "+{0}%" );
			} else if ( def.buildingActionArmor != null ) {
				push( def.buildingActionArmor.percent * 100, "+{0}%" );
			} else if ( def.buildingAttackBoost != null ) {
				push( def.buildingAttackBoost.percent * 100, "+{0}%" );
			} else if ( def.buildingHitHeal != null ) {
				push( def.buildingHitHeal.percent * 100, "+{0}%" );
			} else if ( def.buildingShield != null ) {
				// The duration is in milliseconds and is shown as seconds with a localized format;
				// 2500 ms becomes 2.5 and is truncated to 2.
				push( def.buildingShield.duration / 1000.0, Elravan.Locale.Locale.TryGet( "formated_seconds" ) );
			} else if ( def.crit != null ) {
				push( def.crit.chance * 100, "+{0}%" );
			} else if ( def.damageAttackSlow != null ) {
				push( def.damageAttackSlow.percent * 100, "+{0}%" );
			} else if ( def.damageMissChance != null ) {
				push( def.damageMissChance.percent * 100, "+{0}%" );
			} else if ( def.damageStun != null ) {
				push( def.damageStun.chance * 100, "+{0}%" );
			} else if ( def.evasion != null ) {
				push( def.evasion.chance * 100, "+{0}%" );
			} else if ( def.hitHeal != null ) {
				push( (def.hitHeal.Value * 100), "+{0}%" );
			} else if ( def.militia != null ) {
				// Militia pushes three values, so its description uses three labels and a
				// set-bonus template receives three arguments.
				push( def.militia.unitCount, "{0}" );
				push( def.militia.unitLevel, "{0}" );
				push( def.militia.healthTreshold * 100, "+{0}%" );
			} else if ( def.reflectDamage != null ) {
				// Mutator mode shows the percent of damage reflected, and other modes show the
				// trigger chance; set-bonus descriptions always pass false and so use the chance.
				if ( mutatorMode ) {
					push( def.reflectDamage.percent * 100, "+{0}%" );
				} else {
					push( def.reflectDamage.chance * 100, "+{0}%" );
				}
			} else if ( def.resurrection != null ) {
				push( def.resurrection.selfHealPercent * 100, "+{0}%" );
				push( def.resurrection.otherHealPercent * 100, "+{0}%" );
			} else if ( def.splash != null ) {
				if ( mutatorMode ) {
					push( def.splash.percent * 100, "+{0}%" );
				} else {
					push( def.splash.chance * 100, "+{0}%" );
				}
			}
			return result;
		}

		/// <summary>
		/// Gets or creates the market screen and initializes it with the premium type and the chest
		/// id from the workshop abilities settings.
		/// </summary>
		public static void GotoAbilitiesChestInMarket( ISharedLogic logic, IGuiManager guiManager ) {
			var chestId = logic.Defs.workshopAbilitiesUpgradeSettings.transformMaterialChestId;
			var market = guiManager.TryGetOrCreate<ScreenPlayerMarket>( Elravan.Gui.DisplayMode.Screen );
			market.Init( MarketType.Premium, chestId );
		}

		/// <summary>
		/// The server command runs only when the cost is covered and the player confirms; cb is
		/// passed on to that command.
		/// </summary>
		public static void ShowChangeSlotTypeDialog( ISharedLogic logic, IGuiManager guiManager, int heroId, int slotIdx, Action cb ) {
			Dictionary<string, int> cost = logic.Defs.expertiseSettings.slotRerandomCost;
			CheckCost( logic, guiManager,
				"hero_abilities_change_type_title",
				"hero_abilities_change_type_desc",
				cost, () => {
					logic.ServerCommands.ChangeHeroAbilitySlotType( heroId, slotIdx, cb );
				} );
		}

		/// <summary>
		/// A resource is short when its cost is positive and the player holds none or fewer. A cost
		/// of 10 with 4 held gives a deficit of 6, while a missing entry or a missing consumables
		/// table gives the full 10. Costs of zero or less are skipped. Any shortfall shows the
		/// shortfall dialog; with no shortfall and a null okCallback, nothing is shown.
		/// </summary>
		public static void CheckCost( ISharedLogic logic, IGuiManager guiManager, string title, string desc, Dictionary<string, int> cost, Action okCallback ) {
			Dictionary<string, int> deficitResources = new Dictionary<string, int>();

			foreach ( var resId in cost.Keys ) {
				if ( cost[resId] > 0 ) {
					if ( logic.Data.self.heroBoostConsumables == null || !logic.Data.self.heroBoostConsumables.ContainsKey( resId ) ) {
						deficitResources.Add( resId, cost[resId] );
					} else if ( logic.Data.self.heroBoostConsumables[resId] < cost[resId] ) {
						deficitResources.Add( resId, cost[resId] - logic.Data.self.heroBoostConsumables[resId] );
					}
				}
			}

			if ( deficitResources.Count > 0 ) {
				ShowNotEnoughMaterialsDialog( logic, guiManager, deficitResources );
			} else if ( okCallback != null ) {
				ShowConfirmDialog( logic, guiManager, title, desc, cost, okCallback );
			}
		}

		/// <summary>
		/// Yes closes every dialog before the market opens, so this dialog and any below it are
		/// gone.
		/// </summary>
		private static void ShowNotEnoughMaterialsDialog( ISharedLogic logic, IGuiManager guiManager, Dictionary<string, int> deficit ) {
			var dlg = guiManager.ShowDialog<SimpleDialog>();
			dlg.InitYesNoDialog( "not_enough_resources_title", "workshop_abilities_not_enough_materials_message", "goto_button", "cancel_button" );
			dlg.InitResView( null, null, deficit );
			dlg.OnYesCallback += () => {
				guiManager.CloseAllDialogs();
				GotoAbilitiesChestInMarket( logic, guiManager );
			};
		}

		/// <summary>
		/// Shows the full cost, not a deficit.
		/// </summary>
		private static void ShowConfirmDialog( ISharedLogic logic, IGuiManager guiManager, string title, string desc, Dictionary<string, int> cost, Action cb ) {
			var dlg = guiManager.ShowDialog<SimpleDialog>();
			dlg.InitYesNoDialog( title, desc, "continue_button", "cancel_button" );
			dlg.InitResView( null, null, cost );
			dlg.OnYesCallback += () => {
				cb();
			};
		}
	}
}
