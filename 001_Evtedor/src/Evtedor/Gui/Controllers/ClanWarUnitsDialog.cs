/*
 * Shows the clan war squad setup for each attack slot, where the player can change heroes and
 * units, see a finished attack's result, replay it, start an attack or go craft more attacks. Init
 * sorts every hero found in clanWarSquads into deployed or merely selected, reads the used and
 * remaining attack counts, and pairs the player's battle reports with used slots. It then builds
 * one deploy button per slot in a SelectableGroup. Each selection runs OnDeploySelected, which
 * rebuilds the bottom buttons, the result block and the squad elements. Changing a hero or units
 * closes this dialog and opens a selection screen, and a confirmed hero pick reopens this dialog
 * on the same slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanvetor;
using lanvetor.evtedor.battleReport;
using lanvetor.evtedor.gameData;
using Elravan.SharedLogic;
using Elravan.Server;
using Elravan.Locale;
using Elravan.Log;
using Elravan.Resources;
using Evtedor.Battle;
using Evtedor.Battle.Initialization;
using Evtedor.Extension;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes.Select;
using Evtedor.Gui.Data;
using Evtedor.Gui.Data.Heroes;
using Evtedor.Models;
using Evtedor.Tutorial;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	[Resource("Gui/ClanWar/ClanWarUnitsDialog")]
	public class ClanWarUnitsDialog: GuiController
	{
        [SerializeField] private GameObject _squadPrefab;
		[SerializeField] private DeployButton _deployButtonPrefab;
		[SerializeField] private RectTransform _squadsContainer;
		[SerializeField] private RectTransform _deploysContainer;
		[SerializeField] private Text _titleText;
		[SerializeField] private SpecialButton _replayButton;
		[SerializeField] private SpecialButton _attackButton;
		[SerializeField] private SpecialButton _addButton;
		[SerializeField] private GameObject _readyBlock;
		[SerializeField] private GameObject _doneBlock;
		[SerializeField] private Text _attackTargetText;
		[SerializeField] private Text _attackResultText;

		[SerializeField] private TimeProgressBar _remainingTimeProgress;

		/// <summary>
		/// Hero already assigned to the squad being edited, or null when there is none;
		/// HeroSelectDisabler and ClanWarHeroComparer read it.
		/// </summary>
		private int? _currentSquadHero;

		/// <summary>
		/// Index of the selected attack slot; -1 until the deploy group makes a selection.
		/// </summary>
		private int _currentAttackIndex = -1;

		private readonly List<ClanWarUnitsDialogSquadElement> _squadElements = new List<ClanWarUnitsDialogSquadElement>();
		
		/// <summary>
		/// Heroes in deployed squads of any attack; the values are always true, so only key
		/// presence matters.
		/// </summary>
		private readonly Dictionary<int, bool> _usedHeroes = new Dictionary<int, bool>();

		/// <summary>
		/// Heroes assigned to squads that are not yet deployed, in any attack; as with _usedHeroes,
		/// only the keys are checked.
		/// </summary>
		private readonly Dictionary<int, bool> _selectedHeroes = new Dictionary<int, bool>();

		/// <summary>
		/// Slots with an index below this count are treated as finished attacks.
		/// </summary>
		private int _attacksUsed = -1;

		/// <summary>
		/// One entry per attack slot, in slot order, with null where there is no matching report.
		/// </summary>
		private List<BattleReport> _attackBattleReports;

		private BlockingOverlay _blockingOverlay;

		private GameObjectsGroup _bottomButtons;
		private SelectableGroup _deployGroup;
		private GameObjectsGroup _topGroup;
		/// <summary>
		/// Success and Fail both map to the replay button, so a finished slot offers a replay
		/// whatever its outcome.
		/// </summary>
		private Dictionary<ClanDeployState, GameObject> _buttonStates;

		private int _attacksLeft;


		public void Init()
		{
			var attacksUsed = _dataCenter.ClanManager.GetUsedAttacks(_logic.Data.self.userId);
			// Opens on the next unused slot but never past the last one: with maxAttacksCount 3
			// and 1 used attack it selects slot 1, and with 3 used it selects slot 2.
			Init(Mathf.Clamp(attacksUsed, 0, _logic.Defs.clanWar.maxAttacksCount - 1));
		}

		public void Init(int attackIndex)
		{
			// The groups are built first because OnDeploySelected, which runs for selections in
			// the deploy group, reads them.
			_bottomButtons = new GameObjectsGroup(_replayButton.gameObject, _attackButton.gameObject, _addButton.gameObject);
			_buttonStates = new Dictionary<ClanDeployState, GameObject>
				{
					{ ClanDeployState.Available, _attackButton.gameObject },
					{ ClanDeployState.Unavailable, _addButton.gameObject },
					{ ClanDeployState.Success, _replayButton.gameObject },
					{ ClanDeployState.Fail, _replayButton.gameObject }
				};
			_topGroup = new GameObjectsGroup(_doneBlock.gameObject, _readyBlock.gameObject);

			if (_logic.Data.self.clanWarSquads != null)
			{
				foreach (var attackSquads in _logic.Data.self.clanWarSquads)
				{
					foreach (var squad in attackSquads.Value.Values)
					{
						if (!squad.heroId.HasValue)
						{
							continue;
						}

						// A null deployed flag counts as not deployed, so that hero lands in
						// _selectedHeroes.
						if (squad.deployed.GetValueOrDefault(false))
						{
							_usedHeroes[squad.heroId.Value] = true;
						}
						else
						{
							_selectedHeroes[squad.heroId.Value] = true;
						}
					}
				}
			}

			// GetDeployState reads these three values while the deploy buttons are created, so
			// they must be set before InitializeDeployGroup.
			_attacksUsed = _dataCenter.ClanManager.GetUsedAttacks(_logic.Data.self.userId);
			_attackBattleReports = GetPlayerAttackBattleReports();
			_attacksLeft = _dataCenter.ClanManager.GetRemainingAttacks(_logic.Data.self.userId);

			InitializeDeployGroup(attackIndex);

			if (_logic.Clan != null && _logic.Clan.war != null)
			{
				// Before the war's second period a countdown to the stage end is shown; during the
				// second period the bar is hidden.
				if (!_logic.Clan.war.IsSecondPeriod())
				{
					Utils.Utils.SetClanWarStageEndTimer(_logic, _remainingTimeProgress,
						"clan_war_time_remain_until_attacks_available");
				}
				else
				{
					_remainingTimeProgress.gameObject.SetActive(false);
				}
			}
		}

		private void InitializeDeployGroup(int attackIndex)
		{
			// There is one button for each possible attack, whether it is used, open or
			// unavailable.
			var selectables = new ISelectable[_logic.Defs.clanWar.maxAttacksCount];
			for (var i = 0; i < selectables.Length; i++)
			{
				var deployButton = _deployButtonPrefab.gameObject.InstantiateInParent<DeployButton>(_deploysContainer, false);
				deployButton.Init(GetDeployState(i));
				selectables[i] = deployButton;
			}

			_deployGroup = new SelectableGroup();
			// The handler is subscribed before the initial Select, so it can react to that first
			// selection.
			_deployGroup.Changed += OnDeploySelected;
			_deployGroup.Add(selectables);
			_deployGroup.Select(attackIndex);
		}

		/// <summary>
		/// With 1 used attack, 1 left and 3 slots: slot 0 is Success or Fail from its report, slot
		/// 1 is Available and slot 2 is Unavailable. A carrier battle counts as Success even when
		/// success is false, and a used slot without a report counts as Fail.
		/// </summary>
		private ClanDeployState GetDeployState(int index)
		{
			if (IsPlayerAttackUsed(index))
			{
				var report = _attackBattleReports[index];
				if (report != null)
				{
					return report.success || report.IsCarrierBattle() ? ClanDeployState.Success : ClanDeployState.Fail;
				}
				return ClanDeployState.Fail;
			}
			if (index < _attacksUsed + _attacksLeft)
			{
				return ClanDeployState.Available;
			}
			return ClanDeployState.Unavailable;
		}

		private void OnDeploySelected(ISelectable deployButton)
		{
			_currentAttackIndex = _deployGroup.SelectedIndex;

			var buttonState = GetDeployState(_currentAttackIndex);
			var buttonToShow = _buttonStates[buttonState];
			var hasReport = _attackBattleReports[_currentAttackIndex] != null;
			// The replay button stays hidden when the slot has no report, even if the state maps
			// to it.
			_bottomButtons.SetActive(go =>
				{
					var show = go == buttonToShow;
					if (!hasReport && go == _replayButton.gameObject)
					{
						show = false;
					}
					return show;
				});

			// Squad elements from the previously selected slot are disposed before new ones are
			// created.
			DestroyItems();

			// The slot number in the title is 1-based.
			_titleText.text = Locale.TryGet("clan_war_units_title", _currentAttackIndex + 1).ToUpperInvariant();

			var enableSquadElements = true;

			if (IsPlayerAttackUsed(_currentAttackIndex))
			{
				_topGroup.SetActive(go => go == _doneBlock.gameObject);

				FillReportData();
			}
			else
			{
				_topGroup.SetActive(go => false);

				// Inside this branch the index is always at or past _attacksUsed, so the flag
				// becomes false. It reaches the element's Init as its disableAdding argument, so
				// adding is disabled for finished slots and left enabled for open ones.
				if (_currentAttackIndex >= _attacksUsed)
				{
					enableSquadElements = false;
				}
			}

			// create squad elements
			var squadIds = _logic.Data.self.squads.Keys.ToList();
			// Sorting the ids gives squads a stable ascending order, so the displayed squad
			// numbers (i + 1) match the id order.
			squadIds.Sort();
			for (var i = 0; i < squadIds.Count; i++)
			{
				var squadId = squadIds[i];
				var squadElement = _squadPrefab.InstantiateInParent<ClanWarUnitsDialogSquadElement>(_squadsContainer, false);
				squadElement.HeroChangeClicked += OnHeroChangeClicked;
				squadElement.UnitChangeClicked += OnUnitChangeClicked;
				squadElement.SetEnvironment(_logic, _dataCenter);
				squadElement.Init(i, squadId, _currentAttackIndex, enableSquadElements, IsHeroUnused(squadId));
				_squadElements.Add(squadElement);
			}
		}

		private bool IsHeroUnused(int squadId)
		{
			var clanWarSquads = _logic.Data.self.clanWarSquads;
			// True only when the current slot has an entry for this squad and its unused flag is
			// true; a missing level at any point gives false.
			return clanWarSquads != null &&
			       clanWarSquads.ContainsKey(_currentAttackIndex) &&
			       clanWarSquads[_currentAttackIndex].ContainsKey(squadId) &&
			       clanWarSquads[_currentAttackIndex][squadId].unused.GetValueOrDefault(false);
		}

		private void FillReportData()
		{
			var report = _attackBattleReports[_currentAttackIndex];
			// A used slot without a paired report hides the done block and the attack button
			// instead of showing a result.
			if (report == null)
			{
				Tracer.LogWarning("cant find battle report for attack index: " + _currentAttackIndex, TagType.LoadingShare);
				_doneBlock.SetActive(false);
				_attackButton.gameObject.SetActive(false);
				return;
			}

			_attackResultText.text = Locale.TryGet(report.success || report.IsCarrierBattle() ? "attack_win" : "attack_fail");
			// Report types other than these two leave the target text as it was.
			if (report.type == "clanWarBattleCarrier")
			{
				_attackTargetText.text = Locale.TryGet("attack_target_carrier");
			}
			else if (report.type == "clanWarBattleBase")
			{
				_attackTargetText.text = report.victimName;
			}
		}

		private void OnUnitChangeClicked(UnitsDialogSquadElementBase element)
		{
			var attackNumber = _currentAttackIndex;
			var squadId = element.SquadId;
			Close();
			var dialog = _guiManager.ShowDialog<UnitSelectDialog>(true);
			dialog.InitClanWar(squadId, attackNumber);
		}

		private void OnHeroChangeClicked(UnitsDialogSquadElementBase element)
		{
			var attackNumber = _currentAttackIndex;
			var squadId = element.SquadId;

			Close();

			// The value stays null when the slot or squad has no clan war entry, so no hero is
			// marked as current.
			_currentSquadHero = null;
			if (_logic.Data.self.clanWarSquads != null &&
			    _logic.Data.self.clanWarSquads.ContainsKey(attackNumber) &&
			    _logic.Data.self.clanWarSquads[attackNumber].ContainsKey(squadId))
			{
				_currentSquadHero = _logic.Data.self.clanWarSquads[attackNumber][squadId].heroId;
			}
			
			const bool allowChains = false;
			
			var dialog = _guiManager.ShowScreen<ScreenHeroSelect>();
			dialog.Init(new HeroActionData {
							Type = HeroActionType.Select,
							ShowChests = false,
							ShowAddHero = false,
							ShowHeroBoostConsumables = false,
							HeroSelectText = "clan_war_units_choose_hero",
							HeroComparer = new ClanWarHeroComparer(
								_usedHeroes,
								_selectedHeroes,
                                _currentSquadHero),
							HeroActionTypeSelector = HeroActionSelector
						},
						false, true, null,
						onPrimaryMap: allowChains,
						heroDisabler: HeroSelectDisabler);

			// A hero already selected for another squad needs a yes/no confirmation before it is
			// moved. Accepting passes the screen's Close as the command callback and reopens this
			// dialog on the same attack slot.
			dialog.HeroSelect += heroId =>
				{
					Action accept = () =>
					{
						SetClanWarHero(dialog, attackNumber, squadId, heroId);

						var d = _guiManager.ShowDialog<ClanWarUnitsDialog>(true);
						d.Init(attackNumber);
					};

					if (_selectedHeroes.ContainsKey(heroId))
					{
						var yesNoDialog = _guiManager.ShowDialog<SimpleDialog>(true);
						yesNoDialog.InitYesNoDialog("clan_war_units_choose_hero_title",
						                            "clan_war_units_choose_hero_desc",
						                            "change_hero_place_button",
						                            "cancel_button");
						yesNoDialog.OnYesCallback += accept;
					}
					else
					{
						accept();
					}
				};
		}

		private void SetClanWarHero(ScreenHeroSelect dialog, int attackNumber, int squadId, int heroId)
		{
			_logic.Commands.SetClanWarHero(attackNumber, squadId, heroId, dialog.Close);
		}

		/// <summary>
		/// Heroes that are null get Select, heroes already in any squad get Squad, and heroes
		/// locked in an NPC chain get NpcChain.
		/// </summary>
		private HeroActionType HeroActionSelector(HeroData hero)
		{
			if (hero == null)
			{
				return HeroActionType.Select;
			}

			if (_selectedHeroes.ContainsKey(hero.HeroId) || _usedHeroes.ContainsKey(hero.HeroId))
			{
				return HeroActionType.Squad;
			}

			return _logic.Queries.NpcChain.IsHeroLocked(hero.HeroId.ToString()) ? HeroActionType.NpcChain : HeroActionType.Select;
		}

		/// <summary>
		/// Returns the text shown for a disabled hero. Deployed heroes and the squad's current hero
		/// get their own messages; everything else, including null, is handled by the heroes model.
		/// </summary>
		private string HeroSelectDisabler(HeroData hero)
		{
			if (hero != null)
			{
				if (_usedHeroes.ContainsKey(hero.HeroId))
				{
					return Locale.TryGet("clan_war_units_choose_hero_already_used");
				}

				if (_currentSquadHero == hero.HeroId)
				{
					return Locale.TryGet("clan_war_units_choose_hero_current");
				}
			}

			return _dataCenter.HeroesModel.LockedInChainHeroDisabler(hero);
		}

		private void DestroyItems()
		{
			foreach (var element in _squadElements)
			{
				element.Dispose();
			}
			_squadElements.Clear();
		}

		protected override void OnDispose()
		{
			// Squad elements are disposed before the base disposal runs.
			DestroyItems();
			base.OnDispose();
		}

        /// <summary>
        /// Both handlers are detached and the overlay is hidden. The replay starts only when
        /// DeserializeReplayOrShowDialog returns no dialog, and it uses the current slot's report.
        /// </summary>
        private void OnReplayLoaded(HttpRequest request)
        {
            var mapId = _dataCenter.Data.map.id;
            var mapOwner = _dataCenter.Data.map.owner;
            var isCarrier = GameStateTools.IsCarrier(GameStateManager.GameState);
			var report = _attackBattleReports[_currentAttackIndex];

            request.Complete -= OnReplayLoaded;
            request.Error -= OnError;

            if (_blockingOverlay != null)
            {
                BlockingOverlay.Hide(_guiManager);
            }
            _blockingOverlay = null;

            IReplayDataProvider replayDataProvider;
            var dialog = _guiManager.DeserializeReplayOrShowDialog(request.ResponseBody, out replayDataProvider);
            if (dialog == null)
            {
                GameStateManager.WatchReplay(report, replayDataProvider,
                    mapId, mapOwner, isCarrier);
            }
        }

        private void OnError(HttpRequest request)
        {
            request.Complete -= OnReplayLoaded;
            request.Error -= OnError;

            if (_blockingOverlay != null)
            {
                BlockingOverlay.Hide(_guiManager);
            }
            _blockingOverlay = null;

            // The request's own error code is wrapped together with ReplayError in the reload
            // dialog.
            GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.ReplayError, request.ErrorCode));
        }

		private bool IsPlayerAttackUsed(int index)
		{
			return index < _attacksUsed;
		}

		/// <summary>
		/// Walks the slots from last to first and prepends each result with AddFirst, so the final
		/// list is in slot order. Reports are scanned newest first, and each used slot takes the
		/// first one by this player from this clan that is not already paired. Example: with 2 used
		/// attacks and reports R3 (newer) and R2, slot 1 gets R3 and slot 0 gets R2, giving [R2,
		/// R3]. Unused slots get null.
		/// </summary>
		private List<BattleReport> GetPlayerAttackBattleReports()
		{
			var userId = _logic.Data.self.userId;
			var clanId = _logic.Clan.id;
			var attacksPerWar = _logic.Queries.GetAttacksCountPerWar();
			var pairedReports = new LinkedList<BattleReport>();

			var reports = _dataCenter.BattleReportsManager.GetClanBattleReports();
			reports.Sort((b1, b2) => -b1.time.CompareTo(b2.time)); // time desc

			for (var i = attacksPerWar - 1; i >= 0; i--)
			{
				if (IsPlayerAttackUsed(i))
				{
					var found = false;
					foreach (var report in reports)
					{
						// check if this player has attacked at this time
						if (report.aggressorClanId == clanId && report.aggressorId == userId && !pairedReports.Contains(report))
						{
							pairedReports.AddFirst(report);
							found = true;
							break;
						}
					}
					if (!found)
					{
						pairedReports.AddFirst((BattleReport)null);
					}
				}
				else
				{
					pairedReports.AddFirst((BattleReport)null);
				}
			}

			return pairedReports.ToList();
		}

		public void OnReplayClicked()
		{
			Close();
			var report = _attackBattleReports[_currentAttackIndex];
			// With an empty battleId no request is made and an OK dialog is shown instead.
			if (!String.IsNullOrEmpty(report.battleId))
			{
				_blockingOverlay = BlockingOverlay.ShowConnecting(_guiManager);

				var replayRequest = new LoadReplayRequest(report.battleId);
				replayRequest.Complete += OnReplayLoaded;
				replayRequest.Error += OnError;
				replayRequest.Start();
			}
			else
			{
				var dialog = _guiManager.ShowDialog<SimpleDialog>(true);
				dialog.InitOkDialog("clan_war_units_badreplay_title",
									"clan_war_units_badreplay_text",
									"ok_button",
									false);
			}
		}

        public void OnAttackClicked()
        {
            Close();
			// In the carrier or preview state the dialog only closes and does not open the global
			// map.
			if (!GameStateTools.IsCarrier(GameStateManager.GameState) &&
			    !GameStateTools.IsPreview(GameStateManager.GameState))
			{
				GameStateManager.OpenClanGlobalMap();
			}
        }

		public void OnAddAttacksClicked()
		{
			Action openDialog = () =>
				{
					Close();
					// Outside a location the player is first returned home, and the craft dialog
					// opens in the return callback.
					if (!GameStateTools.IsLocation(GameStateManager.GameState))
					{
						GameStateManager.ReturnHome(TryShowCraftAttackMaterialDialog);
					}
					else
					{
						TryShowCraftAttackMaterialDialog();
					}
				};

			const string requiredBuildingId = "workshop";
			// Without a workshop a yes/no dialog appears whose "no" button reads "goto", so
			// OnNoCallback is what opens the crafting path.
			if (_dataCenter.Data.self.levels.ContainsKey(requiredBuildingId))
			{
				openDialog();
			}
			else
			{
				var dialog = _guiManager.ShowDialog<SimpleDialog>(true);
				dialog.InitYesNoDialog("clan_war_attack_dialog_add_title",
				                       "clan_war_build_workshop_to_add_attack_materials",
				                       "close_button",
				                       "goto_button");
				dialog.OnNoCallback += openDialog;
			}
		}

		private void TryShowCraftAttackMaterialDialog()
		{
			Action openDialog = () =>
			{
				TransitHandler.GoToWorkshop<ClanWarUnitsDialog>(_dataCenter, _guiManager, _logic.Queries.GetClanConsumableDefId(), WorkshopDialog.WorkshopTabs.Craft);
			};

			// While a loading screen exists, going to the workshop waits for its Closed event.
			var loadingScreen = _guiManager.TryGet<ScreenLoading>();
			if (loadingScreen != null)
			{
				loadingScreen.Closed += openDialog;
			}
			else
			{
				openDialog();
			}
		}

		public void OnScrollLeftClicked()
		{
			_deployGroup.SelectPrev();
		}

		public void OnScrollRightClicked()
		{
			_deployGroup.SelectNext();
		}
	}

	public class ClanWarUnitsDialogSquadElement : UnitsDialogSquadElementBase
	{
		[SerializeField] private GameObject _unusedHero;

		/// <summary>
		/// Marks the squad as unused when requested, and fills it from the clan war squad for this
		/// attack if one exists. The title number is 1-based, and adding is disabled when
		/// disableAdding is true.
		/// </summary>
		public void Init(int index, int squadId, int attackNumber, bool disableAdding, bool unused)
		{
			Init(index, squadId);
			if (unused)
			{
				_unusedHero.SetActive(true);
			}

			DispatchingDictionary<int, ClanWarSquad, ClanWarSquad> clanWarSquads;
			ClanWarSquad clanWarSquad;

			if (_logic.Data.self.clanWarSquads != null &&
			    _logic.Data.self.clanWarSquads.TryGetValue(attackNumber, out clanWarSquads) &&
			    clanWarSquads.TryGetValue(SquadId, out clanWarSquad))
			{
				InitSquad(clanWarSquad);
			}

			_title.text = Locale.TryGet("squad") + " " + (Index + 1);
			if (disableAdding)
			{
				DisableAdding();
			}
		}
	}
}
