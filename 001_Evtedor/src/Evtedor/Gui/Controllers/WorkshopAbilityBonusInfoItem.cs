/*
 * Shows one ability set bonus in the workshop: a header with name, description and a tooltip icon,
 * plus per-rank detail rows that a click expands or collapses. Init must run after SetEnvironment,
 * because it reads the bonus definition through _logic. Init builds one AbilityGroupData per rank
 * from the player's owned ability cards and keeps them in _groups, which CreateRanksDetails later
 * indexes by rank. GetCallbackEntry builds the tooltip button. When the player owns the cards for
 * a rank, the button leads to hero selection and requests those cards for the chosen hero's
 * matching slots; otherwise it leads to the market.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Evtedor;
using Evtedor.Gui;
using Evtedor.Gui.Data;
using Evtedor.Gui.Data.Heroes;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes;
using Evtedor.Gui.Controllers.Heroes.Info;
using Evtedor.Gui.Controllers.Heroes.Select;
using Evtedor.HeroAbilities;
using Evtedor.Locales;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Tutorial;
using Evtedor.Utils;
using Elravan.Locale;
using Elravan.SharedLogic;

using UnityEngine;
using UnityEngine.UI;

using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using DisplayMode = Elravan.Gui.DisplayMode;

namespace Evtedor.Gui.Controllers
{
	public class WorkshopAbilityBonusInfoItem : MonoBehaviour, ICarouselItem<string>, IDisposable
	{
		#region Inspector
		[SerializeField]
		AbilitySetBonusItem _headerBonusItem;
		[SerializeField]
		Text _bonusItemName;
		[SerializeField]
		Text _bonusItemDesc;
		[SerializeField]
		SetBonusAbilityGroup _abilityGroupPrefab;
		[SerializeField]
		Transform _abilityRankDetailsContainer;
		[SerializeField]
		WorkshopAbilityBonusInfoItemDetails _abilityRankDetailsPrefab;
		[SerializeField]
		LayoutGroup _abilityGroupsRoot;
		[SerializeField]
		float _unavailableItemAlpha;
		
		public Action<WorkshopAbilityBonusInfoItem> Clicked;
		#endregion
		
		
		private ISharedLogic _logic;
		private IDataCenter _dataCenter;
		private IGuiManager _guiManager;
		/// <summary>
		/// Set when the left button is pressed, so OnClick can ignore a click that began while any
		/// tooltip was open.
		/// </summary>
		private bool _tooltipOpened;
		
		
		public string Data
		{
			get;
			private set;
		}

		public RectTransform Rect
		{
			get { return this.RectTransform(); }
		}

		/// <summary>
		/// True while rank detail rows exist under the details container.
		/// </summary>
		public bool Opened
		{
			get;
			private set;
		}
		
		
		void Update()
		{
			if (UnityEngine.Input.GetMouseButtonDown(0))
				_tooltipOpened = ButtonsController.Instance.FastCheckIfAnyTooltipOpened();
		}
		
		
		/// <summary>
		/// Stops coroutines, removes the expanded rank rows and forgets the rank groups. Expanding
		/// indexes _groups by rank, so Init must run again after Clear before OnClick.
		/// </summary>
		public void Clear()
		{
			StopAllCoroutines();
			ClearDetailsItems();
			
			_groups.Clear();
		}
		
		
		public void Dispose()
		{
			Clear();
		}
		
		
		public void SetEnvironment(ISharedLogic logic, IDataCenter dataCenter, IGuiManager guiManager)
		{
			_logic = logic;
			_dataCenter = dataCenter;
			_guiManager = guiManager;
		}
		
		
		/// <summary>
		/// Snapshot of one bonus rank. It holds the cards the rank needs, each paired either with
		/// the owned level picked for it (count 1) or with the required level and count 0 when none
		/// is owned. It also records whether this rank and every lower rank are covered by owned
		/// cards.
		/// </summary>
		public class AbilityGroupData
		{
			public AbilityGroupData(string groupBonusEffectId,
			                        List<HeroAbilityCardData> abilities, 
									int minRank, 
									int abilityGroupRank, 
									bool groupAvailable)
			{
				Abilities = abilities;
				MinRank = minRank;
				AbilityGroupRank = abilityGroupRank;
				GroupAvailable = groupAvailable;
				GroupBonusEffectId = groupBonusEffectId;
			}

			public List<HeroAbilityCardData> Abilities
			{
				get;
				private set;
			}

			public int MinRank
			{
				get;
				private set;
			}

			public int AbilityGroupRank
			{
				get;
				private set;
			}

			public bool GroupAvailable
			{
				get;
				private set;
			}
			
			public string GroupBonusEffectId
			{
				get;
				private set;
			}
		}
	
		/// <summary>
		/// One entry per bonus rank in rank order, so the index equals AbilityGroupRank;
		/// CreateRanksDetails reads _groups[i] for each definition rank.
		/// </summary>
		private readonly List<AbilityGroupData> _groups = new List<AbilityGroupData>();
		
		
		/// <summary>
		/// Adds one details row per definition rank. An available row's button uses that row's own
		/// group, because available ranks form a prefix and the capped search returns rank i. An
		/// unavailable row's button leads to the market.
		/// </summary>
		private void CreateRanksDetails(HeroAbilitySetBonusLevelDef[] def)
		{
			for (int i = 0; i < def.Length; ++i)
			{
				var details = _abilityRankDetailsPrefab.gameObject.InstantiateInParent<WorkshopAbilityBonusInfoItemDetails>(_abilityRankDetailsContainer, false);
				AbilityGroupData availableBonusInfo = 
					GetAvailableBonusInfo(i);
				details.Init(_logic, 
				             GetCallbackEntry(_groups[i].GroupAvailable, availableBonusInfo),
				             _guiManager,
				             _groups[i], 
				             Data, i);
				// Shades rows 0, 2, 4 and so on, giving alternating backgrounds.
				details.ShowBackground(i % 2 == 0);
			}
			Opened = true;
		}
		
		
		/// <summary>
		/// Ignored when a tooltip was open at press time. Otherwise it notifies Clicked and toggles
		/// the detail rows, reading the ranks again from the definitions by Data.
		/// </summary>
		public void OnClick()
		{
			if (_tooltipOpened)
			{
				return;
			}
			
			if (Clicked != null)
				Clicked(this);
			
			if (Opened)
				ClearDetailsItems();
			else
				CreateRanksDetails(_logic.Defs.heroAbilitySetBonuses[Data].ranks);
		}
		
		
		/// <summary>
		/// The predicate leaves any other children of the container in place and removes only
		/// detail rows.
		/// </summary>
		private void ClearDetailsItems()
		{
			_abilityRankDetailsContainer.RemoveAllChildren(z => z.GetComponent<WorkshopAbilityBonusInfoItemDetails>() != null);
			Opened = false;
		}
		
		
		/// <summary>
		/// Sets the name and description text and a plain header icon at rank 0; Init then
		/// initializes the icon again, this time with a tooltip.
		/// </summary>
		private void InitHeader()
		{
			var bonus = _logic.Defs.heroAbilitySetBonuses[Data];
			
			_bonusItemName.text = Locale.TryGet(Data);
			_bonusItemDesc.text = Locale.TryGet(bonus.desc);
			
			_headerBonusItem.Init(_logic, Data, 0);
		}
		
		
		public void Init(string abilityBonusId)
		{
			Data = abilityBonusId;
			
			InitHeader();
			
			var def = _logic.Defs.heroAbilitySetBonuses[abilityBonusId];
			
			_groups.Clear();
			_groups.AddRange(CreateAbilityGroups(_logic, def));
			
			// Highest available rank, or -1 when even rank 0 lacks cards. For example, with ranks
			// 0 and 1 covered and rank 2 not, this gives 1: the tooltip shows rank 1 and its
			// button goes to hero selection.
			AbilityGroupData availableBonusInfo = 
				GetAvailableBonusInfo();
			int groupAvailableRank = 
				availableBonusInfo != null ? 
				availableBonusInfo.AbilityGroupRank : 
				-1;
			
			var cbEntry = GetCallbackEntry(groupAvailableRank >= 0, availableBonusInfo);
			
			string descriptionText;
			if (groupAvailableRank >= 0)
				descriptionText = LocaleDictionary.WorkshopLocale.BonusGotoHeroes.Value;
			else
			{
				descriptionText = LocaleDictionary.WorkshopLocale.BonusGotoShopForBonus.Value;
				_headerBonusItem.DesaturateIcon(true);
			}
			
			// With nothing available, the tooltip falls back to rank 0 so it still describes the
			// first rank.
			var tooltipRank = groupAvailableRank < 0 ? 0 : groupAvailableRank;
			
			_headerBonusItem.Init(_logic, 
			                      abilityBonusId, 
			                      tooltipRank,
			                      t => t.InitWorkshopTooltip(_logic, 
			                                                 abilityBonusId,
			                                                 tooltipRank, 
			                                                 descriptionText,
			                                                 cbEntry));
		}
		
		/// <summary>
		/// Builds the tooltip's goto button. When available is true, availableBonusInfo must be
		/// non-null, because its cards give the required slot types. When it is false, that
		/// argument is not read.
		/// </summary>
		ButtonCallbackEntry GetCallbackEntry(bool available, AbilityGroupData availableBonusInfo)
		{
			string cbText = Locale.TryGet("goto_button");
			ButtonCallbackEntry cbEntry;
			if (available)
			{
				// One required slot type per card, duplicates kept; for example, two cards of the
				// same type need two slots of that type.
				var slotTypes = availableBonusInfo.Abilities.Select(a => _logic.Defs.heroAbilityCards[a.DefId].abilityType).ToList();
				cbEntry = new ButtonCallbackEntry(cbText, () => 
				                                  {
													  var heroIds = _logic.Data.self.heroes.Keys;
													  // Before any dialog is closed, shows an alert and
													  // stops if no hero has enough non-blocked slots for
													  // these types.
													  if (!heroIds.Any(id => AvailableForBonusHeroSelector(id, slotTypes)))
													  {
														  _guiManager.ShowAlert(LocaleDictionary.WorkshopLocale.BonusNoHeroes.Value);
														  return;
													  }
													  
				                                  	  // The same disabler is shared by the comparer and,
				                                  	  // through the adapter, the screen's disabled-hero
				                                  	  // check.
				                                  	  var disabler = new BonusSetHeroDisabler(_logic, slotTypes);
				                                      _guiManager.CloseAllDialogs();
				                                      var dialog = _guiManager.TryGetOrCreate<ScreenHeroSelect>(DisplayMode.Screen);
				                                      dialog.Init(
				                                          new HeroActionData
				                                          {
				                                              Type = HeroActionType.Select,
				                                              ShowChests = false,
				                                              ShowAddHero = false,
				                                              ShowHeroBoostConsumables = false,
				                                              HeroSelectText = Locale.TryGet("workshop_bonus_hero_screen_desc"),
				                                              HeroComparer = new HeroBonusSetComparer(_dataCenter, disabler)
				                                          },
				                                          false, true, null, true, HeroDisablerAdapterUtils.GetOldfasionDisabler(disabler),
				                                          clickDisabledHeroCallback: (item, hero) =>
																				 {
																						ShowChangeHeroAbilitiesModalDialog(item, hero, availableBonusInfo.Abilities.Count);
																				 }
				                                      );
													  // Choosing a hero asks for confirmation; slots
													  // change only on Yes.
													  dialog.HeroSelect += (heroId) =>
													  {
														var prompt = _guiManager.ShowDialog<SimpleDialog>();
														prompt.InitYesNoDialog(
															LocaleDictionary.WorkshopLocale.AbilitiesBonusTab.Key,
															LocaleDictionary.WorkshopLocale.BonusHeroAbilitiesChangePrompt.Key,
															"accept_button", "cancel_button"
														);
														prompt.OnYesCallback += () =>
														                        {
														                        	// Working copies shrink as slots match, so each
														                        	// bonus card fills at most one slot and the stored
														                        	// group stays intact.
														                        	var selectedAbilityCards = new List<HeroAbilityCardData>(availableBonusInfo.Abilities);
														                        	var selectedSlotTypes = new List<string>(slotTypes);
														                        	
														                        	var abilityIds = new List<string>();
																					var abilityLevels = new List<int>();
																					var hero = _logic.Data.self.heroes[heroId];
																					foreach (var abilitySlotId in hero.abilitySlots.Keys)
																					{
																						string abilityId = null;
																						int abilityLevel = -1;
																				
																						// Matches the slot to the first remaining card of
																						// its type. For example, required types [A, B] and
																						// slots of types B, A, A give the B card, then the A
																						// card, then the third slot's existing ability.
																						int abilityTypeIdx = selectedSlotTypes.IndexOf(hero.abilitySlots[abilitySlotId].type);
																						if (abilityTypeIdx >= 0)
																						{
																							abilityId = selectedAbilityCards[abilityTypeIdx].DefId;
																							abilityLevel = selectedAbilityCards[abilityTypeIdx].Level;
																							selectedAbilityCards.RemoveAt(abilityTypeIdx);
																							selectedSlotTypes.RemoveAt(abilityTypeIdx);
																						}
																						else if (hero.abilitySlots[abilitySlotId].ability != null)
																						{
																							abilityId = hero.abilitySlots[abilitySlotId].ability.id;
																				    		abilityLevel = hero.abilitySlots[abilitySlotId].ability.level;
																						}
																						
																						// Slots that get no card and hold no ability add
																						// null and -1, keeping both arrays aligned with the
																						// order in which the slot keys are enumerated.
																						abilityIds.Add(abilityId);
																						abilityLevels.Add(abilityLevel);
																                        	}
																				
																				
																							_logic.Commands.
																									SetHeroAbilitiesInSlots(heroId, 
																									             		    abilityIds.ToArray(),
																									            			abilityLevels.ToArray(),
																									            			() => 
																									            			{
																				_guiManager.ShowWarning(LocaleDictionary.WorkshopLocale.AbilitiesChangesSaved.Value, -1f);
																				                        					});
																				// The screen closes right after the command is
																				// issued; the saved warning comes from the command's
																				// completion callback.
																				dialog.Close();
														                        };
													  };
				                                  });
			}
			else
			{
				// With no available rank, the button closes all dialogs and opens the market's
				// ability chest.
				cbEntry = new ButtonCallbackEntry(cbText, () => 
				                                  {
				                                  		_guiManager.CloseAllDialogs();
				                                  		HeroAbilitiesHelper.GotoAbilitiesChestInMarket(_logic, _guiManager);
				                                  });
			}
			return cbEntry;
		}
		
		/// <summary>
		/// Offered when the player taps a hero disabled for this bonus. On Yes, a hero with fewer
		/// non-Blocked slots than the bonus has cards gets the hero info dialog scrolled to
		/// abilities. Any other hero gets the ability selection dialog, and the hero's row is
		/// refreshed on close or back.
		/// </summary>
		void ShowChangeHeroAbilitiesModalDialog(
			HeroSelectItem item, 
			HeroModel hero,
			int requiredSlotsCount)
		{
			var prompt = _guiManager.ShowDialog<SimpleDialog>();
			prompt.InitYesNoDialog(
				LocaleDictionary.WorkshopLocale.WorkshopAbilitiesNotEnoughSlotTypesTitle.Key,
				LocaleDictionary.WorkshopLocale.WorkshopAbilitiesNotEnoughSlotTypes.Key,
					"accept_button", "cancel_button"
				);
			prompt.OnYesCallback += () =>
				{
					if (hero.Data.abilitySlots.Count(z => z.Value.state != "Blocked") < requiredSlotsCount)
					{
						_guiManager.ShowDialog<InfoHeroDialog>()
										.Init(hero.Id, 
											  _logic.Data.self.heroes.Values, 
											  scrollToAbilities: true);
					}
					else
					{
						var selectDialog = _guiManager.ShowDialog<HeroAbilitySelectionDialog>();
						selectDialog.Init(hero.Id, 0);
						Action reinitSelectedHero = item.Reinit;
						selectDialog.OnClose += reinitSelectedHero;
						selectDialog.OnBack += reinitSelectedHero;
					}
				};
		}
		
		/// <summary>
		/// Rejects entries that are not HeroData, then applies the same slot-type check as the
		/// guard before the hero screen.
		/// </summary>
		private bool HeroFilter(ScreenHeroSelectData data, List<string> slotTypes)
		{
			var heroData = data as HeroData;
			if (heroData == null)
				return false;
			return AvailableForBonusHeroSelector(heroData.HeroId, slotTypes);
		}
		
		/// <summary>
		/// True when the hero's non-blocked slots cover the required types as a multiset, each slot
		/// removing one matching entry. For example, required [A, A, B] with open slots A, B, C
		/// leaves [A], so the hero fails.
		/// </summary>
		private bool AvailableForBonusHeroSelector(int heroId, List<string> slotTypes)
		{
			var hero = _logic.Data.self.heroes[heroId];
			
			if (hero.abilitySlots == null)
				return false;
			
			var slotsForBonus = new List<string>(slotTypes);
			
			foreach (var key in hero.abilitySlots.Keys)
			{
				if (AbilitiesSlot.ParseSlotState(hero.abilitySlots[key].state) == AbilitiesSlot.SlotState.Blocked)
					continue;
				
				slotsForBonus.Remove(hero.abilitySlots[key].type);
			}
			
			return slotsForBonus.Count == 0;
		}

		/// <summary>
		/// Ranks are cumulative: each rank's card list is the base abilities plus those of every
		/// rank up to it. Once one rank lacks a card, that rank and every higher rank are marked
		/// unavailable, so available ranks always form a prefix starting at rank 0.
		/// </summary>
		private List<AbilityGroupData> CreateAbilityGroups(ISharedLogic logic, HeroAbilitySetBonusDef def)
		{
			var groups = new List<AbilityGroupData>();
			var abilityIds = new List<string>(def.abilities);
			bool group0Available = true;
			for (var abilityGroupRank = 0; abilityGroupRank < def.ranks.Length; ++abilityGroupRank)
			{
				if (def.ranks[abilityGroupRank].abilities != null)
					abilityIds.AddRange(def.ranks[abilityGroupRank].abilities);
				// A fresh copy of the card counts per rank, so each rank is checked against all
				// owned cards, while a card listed twice within a rank must be owned twice.
				var abilityCardsData = FormAbilityData(
					abilityIds, 
					GetAvailableAbilityCards(logic), 
					def.ranks[abilityGroupRank].abilitiesLevel);
				// FormAbilityData only picks levels at or above the rank level, so in practice
				// this fails on a card with count 0.
				if (abilityCardsData.Any(z => z.Count <= 0 || z.Level < def.ranks[abilityGroupRank].abilitiesLevel))
					group0Available = false;
				groups.Add(new AbilityGroupData(def.ranks[abilityGroupRank].effects.FirstOrDefault(), 
												abilityCardsData, 
												def.ranks[abilityGroupRank].abilitiesLevel, 
												abilityGroupRank,
				                                group0Available));
			}
			return groups;
		}
		
		/// <summary>
		/// Returns the highest-ranked available group, capped at targetRank when one is given, or
		/// null when none is available.
		/// </summary>
		private AbilityGroupData GetAvailableBonusInfo(int targetRank = -1)
		{
			AbilityGroupData groupData = null;
			foreach (var group in _groups)
			{
				if (!group.GroupAvailable)
					continue;
				// Because && binds tighter than ||, the first available group is taken without the
				// cap, and since available ranks start at 0 that is rank 0. For example, with
				// ranks 0 to 2 available and targetRank 1, rank 0 is taken, rank 1 replaces it,
				// and rank 2 fails the cap.
				if (groupData == null || 
					groupData.AbilityGroupRank < group.AbilityGroupRank && 
					(targetRank == -1 || group.AbilityGroupRank <= targetRank))
					groupData = group;
			}
			return groupData;
		}
		
		/// <summary>
		/// Copies the player's card counts (card id to level to count) into a new map that
		/// FormAbilityData may decrement without touching player data. Returns an empty map when
		/// the player has no cards.
		/// </summary>
		private Dictionary<string, Dictionary<int, int>> GetAvailableAbilityCards(ISharedLogic logic)
		{
			var result = new Dictionary<string, Dictionary<int, int>>();
			
			if (logic.Data.self.heroAbilityCards == null)
				return result;
			
			foreach (var cardId in logic.Data.self.heroAbilityCards.Keys)
			{
				if (!result.ContainsKey(cardId))
					result.Add(cardId, new Dictionary<int, int>());
				foreach (var cardCount in logic.Data.self.heroAbilityCards[cardId])
				{
					if (!result[cardId].ContainsKey(cardCount.Key))
						result[cardId][cardCount.Key] = 0;
					result[cardId][cardCount.Key]+= cardCount.Value;
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// For each required id, takes one owned card whose level is at least minRank, decrements
		/// its count and records that level with count 1. With no such card it records minRank and
		/// count 0. Which qualifying level is taken follows the dictionary's enumeration order.
		/// </summary>
		private List<HeroAbilityCardData> FormAbilityData(List<string> abilityIds, Dictionary<string, Dictionary<int, int>> totalAbilities, int minRank)
		{
			var result = new List<HeroAbilityCardData>();
			foreach (var abilityId in abilityIds)
			{
				int level = minRank;
				int count = 0;
				
				if (totalAbilities.ContainsKey(abilityId))
				{
					foreach (var levelAmount in totalAbilities[abilityId].Keys)
					{
						if (levelAmount >= minRank && 
							totalAbilities[abilityId][levelAmount] > 0)
						{
							totalAbilities[abilityId][levelAmount]--;
							level = levelAmount;
							count = 1;
							break;
						}
					}
				}
				result.Add(new HeroAbilityCardData(abilityId, level, count));
			}
			return result;
		}
		
		/// <summary>
		/// Waits for the end of the frame, then makes the canvas group visible and turns the
		/// ability group layout back on.
		/// </summary>
		private IEnumerator EnableTopLevelLayout(CanvasGroup cg)
		{
			yield return new WaitForEndOfFrame();
			cg.alpha = 1;
			_abilityGroupsRoot.enabled = true;
		}
	}
}
