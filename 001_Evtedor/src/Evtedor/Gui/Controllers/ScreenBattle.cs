/*
 * Drives the battle HUD: it builds one button per squad and one per affordable battle action from
 * the battle state, passes the player's picks to the battle tool, and updates labels, energy and
 * buttons as the fight goes on. Squad and action selections are kept mutually exclusive, so
 * picking in one group clears the other. Each frame, Update handles the countdown before the
 * battle, the battle timer, energy changes and the speed-up threshold. Results from the battle
 * tool move squads from deploy mode to flare mode and advance the selection to the next squad
 * still waiting to deploy. Init must run first, since Update, the handlers and OnDispose all rely
 * on the fields it sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Audio;
using Elravan.Gui;
using Elravan.Locale;
using Elravan.Log;
using Elravan.Resources;
using Evtedor.Battle;
using Evtedor.Battle.Initialization;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Tutorial;
using Evtedor.Utils;
using evtedor.battle;
using lanvetor.evtedor.battleReport;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/Battle/ScreenBattle")]
    public class ScreenBattle : GuiController
    {
        /// <summary>
        /// Raised at the end of SelectAllGroups whenever that method gets past its two early
        /// returns, even if no squad matched an action.
        /// </summary>
        public event Action OnAllSquadsSelectedByGroup;
        
        [SerializeField] Button _retreatButton;
        [SerializeField] Sprite _allGroupsDeploySprite;
        [SerializeField] SpeedupTimeButton _speedUpButton;
        [SerializeField] GameObject _levelObject;
        [SerializeField] Text _levelLabel;
        [SerializeField] RectTransform _energyFrame;
        [SerializeField] Text _energyText;
        [SerializeField] GameObject _actionButtonPrefab;
        [SerializeField] GridLayoutGroup _actionsContainer;
        [SerializeField] GameObject _squadButtonPrefab;
        [SerializeField] RectTransform _squadsContainer;
        [SerializeField] Text _timerLabel;
        [SerializeField] Text _timerText;
        [SerializeField] GameObject _helpFrame;
        [SerializeField] GameObject _ratingObject;
        [SerializeField] Text _rating;
        [SerializeField] Text _nameText;
        [SerializeField] Animator _animatorButtonEnergy;
        [SerializeField] GameObject _timerBlock;
        [SerializeField] GameObject _squadsSwipeTip;
        /// <summary>
        /// Action names listed here get no button in InitActions.
        /// </summary>
        [SerializeField] List<string> _excludedActions;
        [SerializeField] Text _retreatUnavailableHint;

        /// <summary>
        /// Multiplied by the grid's constraintCount to cap the action buttons; for example, 3 per
        /// row gives at most 6 buttons.
        /// </summary>
        int _maxActionRows = 2;
        /// <summary>
        /// Squads after the first four in State order are dropped with an error, and this happens
        /// before sorting.
        /// </summary>
        int _maxSquads = 4;

        /// <summary>
        /// Maps each button to its action name; only the first button per name is added, and
        /// UpdateActionButtons walks this map.
        /// </summary>
        private Dictionary<BattleActionButton, string> _actionsMap;
        private List<ScreenBattleGroup> _activeGroups;
        private BattleTool _battleTool;
        private bool _battleStarted;
        /// <summary>
        /// Set by the first successful deploy; after that, SelectAllGroups prefers flare.
        /// </summary>
        private bool _groupDeployed = false;
        /// <summary>
        /// Set by any execution result, failures included, and used to stop showing the deploy
        /// help.
        /// </summary>
        private bool _anyActionExecuted = false;
        /// <summary>
        /// The -1 sentinel makes the first Update only record the energy, with no increase
        /// animation.
        /// </summary>
        private int _prevEnergy =-1;
        private int _speedUpHQHealth;
        private SelectableGroup _actions;
        private SelectableGroup _squads;
        private BattleTimeManager _timeManager;
        private bool _forceHideSpeedUpButton = false;
        private bool _forceHideRetreatButton = false;
        /// <summary>
        /// True for chain battles that forbid retreat; the first deploy then hides the retreat
        /// button.
        /// </summary>
        private bool _retreatUnavailable = false;
        private Evtedor.Common.Tasks.AudioData _audioData;
        /// <summary>
        /// The first retreat click only arms this flag, and the second one performs the retreat.
        /// </summary>
        private bool _retreatButtomConfirmStage = false;

        public bool SquadSwipeEnabled { get; set; }
        
        /// <summary>
        /// Looks up the component on the first access and caches it for later calls.
        /// </summary>
        private Evtedor.Common.Tasks.AudioData AudioData
        {
            get
            {
                if(_audioData == null)
                    _audioData = gameObject.GetComponent<Evtedor.Common.Tasks.AudioData>();
                return _audioData;
            }
        }

        /// <summary>
        /// InitBattleGroups runs before InitActions; its initial squad selection reaches
        /// OnSquadChanged while _actions is still null, and the null check there skips clearing
        /// actions.
        /// </summary>
        public void Init(BattleTool battleTool, BattleTimeManager timeManager, string cellId, int battleReportId, int chainMapCellId)
        {
            SquadSwipeEnabled = true;
            _timeManager = timeManager;
            _battleTool = battleTool;
            _battleTool.ActionExecuted += OnActionExecuted;
            _battleTool.ActionSelected += OnActionSelected;
            _timerLabel.text = Locale.TryGet("battle_start_text");
            InitBattleGroups();
            InitActions();
            // Threshold = HQ health at Init times a defs fraction; for example, health 1000 × 0.5
            // gives 500, and Update shows the speed-up button once health falls below that.
            _speedUpHQHealth = (int)(State.instance.hq.health * _logic.Defs.commonVariables.battleSpeedUpHQHealth);
            _speedUpButton.Init(_timeManager);
            
            // Forbidden actions are checked only for chain battles, using the last opened chain
            // event.
            if (chainMapCellId != -1 && _logic.Queries.NpcChain
                .GetForbiddenActions(_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId)
                .Contains("retreat"))
                _retreatUnavailable = true;
            
            // Header source priority: open map cell, then battle report, then chain cell; with
            // none of them, the header parts are hidden.
            if (cellId != null || battleReportId != -1 || chainMapCellId != -1)
            {
                string name = null;
                int? rating = null;
                int? level = null;
                // A cellId with no open cell falls through to the report and chain branches.
                var globalMapItem = cellId != null ? _dataCenter.GlobalMapModel.GetOpenCell(cellId) : null;
                if (globalMapItem != null)
                {
                    name = globalMapItem.Name;
                    level = globalMapItem.Level;
                    // A rating is shown only for cells without an NpcMapId, and then it is the
                    // owner player's rating.
                    if(globalMapItem.NpcMapId == null) 
                        rating = _logic.Data.owner.player.rating;
                }
                else if (battleReportId != -1)
                {
                    BattleReport battleReport = _logic.Data.self.battleReports[battleReportId];
                    level = battleReport.aggressorLevel;
                    name = battleReport.aggressorName;
                    rating = battleReport.aggressorRating;
                }
                else if (chainMapCellId != -1)
                {
                    // Chain battles show no rating because rating stays null; the name is
                    // localized with the one-based cell number as its argument.
                    string npcId = _logic.Data.self.npcChains[_dataCenter.NpcChainsModel.LastOpenedNpcChainEventId].eventDefId;
                    string eventName = _logic.Defs.npcChains.events[npcId].name;
                    var npc = _dataCenter.Defs.npcBases[_dataCenter.NpcChainsModel.GetChainCellMapId(chainMapCellId)];
                    level = npc.level;
                    name = Locale.TryGet(eventName, chainMapCellId + 1);
                }else
                    Tracer.LogError("No cellId or battleReportId or chainMapCellId are defined!",TagType.Battle);

                _nameText.text = name;
                if (rating != null)
                {
                    _ratingObject.SetActive(true);
                    _rating.text = rating.Value.ToString();
                }
                else
                    _ratingObject.SetActive(false);
                
                // Levels are shown one-based, so a stored 0 displays "1"; a null level leaves the
                // label empty.
                _levelLabel.text = level.HasValue ? (level.Value + 1).ToString() : string.Empty;
            }
            else
            {
                _levelObject.SetActive(false);
                _nameText.gameObject.SetActive(false);
                _ratingObject.SetActive(false);
            }

            _guiManager.TryGetOrCreate<ScreenMessage>();
        }

        public void Update()
        {
            // A negative start time means the battle has not begun, and the label counts down
            // MAX_START_DELAY minus the current time.
            if (State.instance.mode.getStartTime() < 0)
            {
                _timerText.text = Converter.MsToFormatedString((Defs.MAX_START_DELAY - State.instance.time), true);
            }
            else
            {
                if (!_battleStarted)
                {
                    StartBattle();
                }

                // Remaining time = MAX_DURATION minus the time elapsed since start; for example,
                // start 2000 and time 5000 show MAX_DURATION − 3000 ms.
                _timerText.text = Converter.MsToFormatedString(Defs.MAX_DURATION - (State.instance.time - State.instance.mode.getStartTime()), true);
            }
            
            // Only increases animate and play a sound; decreases just refresh the text.
            if (State.instance.getEnergy() != _prevEnergy)
            {
                if (_prevEnergy != -1)
                {
                    int de = State.instance.getEnergy() - _prevEnergy;
                    if (de > 0)
                    {
                        _animatorButtonEnergy.Play("ButtonEnergyIncrease", -1, 0f);
                        AudioData.Play(AudioLibrary.BattleEnergyReceived);
                        Tracer.Log("energy receive: " + de, TagType.Battle);
                    }
                }
                _prevEnergy = State.instance.getEnergy();
                 _energyText.text =  _prevEnergy.ToString();
               // Button costs and their enabled state are refreshed only on frames where energy
               // changed.
               UpdateActionButtons();
            }
            // Once shown here, the button is never hidden again by this method; the force flag
            // only stops it being shown.
            if (State.instance.hq.health < _speedUpHQHealth && !_forceHideSpeedUpButton)
            {
                _speedUpButton.gameObject.SetActive(true);
            }
        }

        public void SelectAllGroups()
        {
            // If every group is blinking, nothing happens; with zero groups, 0 == 0 also returns
            // early.
            int answers = 0;
            foreach (var group in _activeGroups)
            {
                if(group.IsBlinking)
                    answers++;
            }
            
            if(answers == _activeGroups.Count)
                return;
            
            if (!SquadSwipeEnabled)
                return;
            
            // Both selections are cleared first, so the tool switch below is the only thing
            // active.
            _squads.Select(null);
            _actions.Select(null);
            
            // Groups squad ids by each visible, selectable group's current action mode.
            Dictionary<string, List<object>> squadsHash = new Dictionary<string, List<object>>();
            
            foreach (var group in _activeGroups)
            {
               if (!group.gameObject.activeSelf)
                   continue;
               
               if(!group.IsSelectable)
                   continue;
               
               if (!squadsHash.ContainsKey(group.Action))
                   squadsHash.Add(group.Action, new List<object>());
               squadsHash[group.Action].Add(group.SquadId);
            }
            
            if(squadsHash.Count > 0)
            {
               // After a deploy, flare is preferred, falling back to deploy if no group is in
               // flare mode; if neither key exists, nothing is switched.
               string action = _groupDeployed? "flare" : "deploy";
                   if (!squadsHash.ContainsKey(action) && action == "flare")
                       action = "deploy";
                      
               
               if (squadsHash.ContainsKey(action))
               {
                   // Every matching squad id goes to the tool in one switch instead of one
                   // selection per squad.
                   _battleTool.Switch(action, squadsHash[action].ToArray());
                   foreach (var group in _activeGroups)
                   {
                       if (!group.gameObject.activeSelf)
                           continue;
                       
                       if (!group.IsSelectable)
                           continue;
                       
                       // Only groups whose mode matches the switched action get FakeSelect.
                       if(group.Action == action)
                           group.FakeSelect();
                   }
               }
            }
            
            if(OnAllSquadsSelectedByGroup != null)
                OnAllSquadsSelectedByGroup();
        }
        
        private void InitBattleGroups()
        {
            float buttonSpacing = 1.0f;
            ScreenBattleGroup lastElement = null;
            _squads = new SelectableGroup();
            _squads.Changed += OnSquadChanged;
            List<Squad> squads = new List<Squad>();
			_activeGroups = new  List<ScreenBattleGroup>();
            foreach (Squad squad in State.instance.squads)
            {
                if (_maxSquads <= squads.Count)
                {
                   Tracer.LogError("Too many squads for ScreenBattle! : " + squads.Count, TagType.Battle);
                   break;
                }

                squads.Add(squad);
            }
            // Sorting by extId ascending makes the button order independent of State's enumeration
            // order.
            squads.Sort((s1, s2) => { return s1.extId - s2.extId; });
            
            for (int i = 0; i < squads.Count; ++i)
            {
                Squad squad = squads[i];
                string smallIcon = null;
                if (squad.hero != null)
                {
                    smallIcon = _dataCenter.Defs.heroes[squad.hero.def].smallIcon;
                }

                GameObject groupGameObject = _squadButtonPrefab.InstantiateInParent(_squadsContainer);
                var specialButton = groupGameObject.GetComponent<SpecialButton>();

                if (specialButton != null)
                {
                    specialButton.TutorialName = "SquadButton-" + i;
                }
                
                RectTransform transform = (RectTransform) groupGameObject.transform;
                // Buttons sit side by side at x = (width + 1) × i; a width of 100 gives 0, 101,
                // 202 and 303.
                transform.localPosition = new Vector3((transform.sizeDelta.x + buttonSpacing) * i, 0);
                lastElement = groupGameObject.GetComponent<ScreenBattleGroup>();
                // The hero icon is null when the squad has no hero.
                lastElement.Init(squad, new UnitDefInfoProvider(squad.unitsDef.defId, squad.unitsLevel, _logic).SmallIcon, smallIcon);
                // Every squad starts in deploy mode; OnSquadDeploy switches them to flare.
                lastElement.SetMode("deploy");
                lastElement.SelectAll += SelectAllGroups;
                _activeGroups.Add(lastElement);
                _squads.Add(lastElement);
            }

            if (_activeGroups.Count > 0)
            {
                // This selection fires OnSquadChanged, which switches the tool to the first
                // group's deploy action.
                _squads.Select(_activeGroups[0]);
            }

            if (lastElement == null)
            {
                Tracer.LogError("No groups in ScreenBattle", TagType.Battle);
            }
        }

        /// <summary>
        /// A selected squad switches the tool to that group's current action for that one squad id;
        /// clearing the selection releases the tool.
        /// </summary>
        void OnSquadChanged(ISelectable selectable)
        {
            if (selectable != null)
            {
                selectable.Selected = true;
                var group = selectable as ScreenBattleGroup;
                _battleTool.Switch(group.Action, group.SquadId);
            }
            else
            {
                _battleTool.Release();
            }
            // Picking a squad clears any action choice; OnActionChanged does the reverse, which
            // keeps the two groups exclusive.
            if (_actions != null && selectable != null)
            {
                _actions.Select(null);
            }
        }

        /// <summary>
        /// Clears each group's Selected flag directly rather than through _squads, and calls
        /// Release once per group.
        /// </summary>
        public void DeselectGroup()
        {
            foreach (var battleGroup in _activeGroups)
            {
                battleGroup.Selected = false;
                _battleTool.Release();
            }
        }
        
        private void InitActions()
        {
            _actions = new SelectableGroup();
            _actions.Changed += OnActionChanged;

            int actionsCount = 0;
            _actionsMap = new Dictionary<BattleActionButton, string>();
            // Action names come from the state's string-keyed map iterator.
            var actionNames = (State.instance.actions.keys() as haxe.ds._StringMap.StringMapKeyIterator);
            int maxActionButtons = _actionsContainer.constraintCount*_maxActionRows;
            
            while (actionNames.hasNext())
            {
                var actionName = actionNames.next();
                if (string.IsNullOrEmpty(actionName))
                    continue;

                if (_excludedActions.Contains(actionName))
                    continue;

                var actionDef = State.instance.defs.actions.get(actionName) as ActionDef;
                if (actionDef == null)
                    continue;

                // The count includes actions past the cap and actions with no state entry, and the
                // energy frame layout below uses this count.
                actionsCount++;

                if (actionsCount > maxActionButtons)
                {
                    Tracer.LogError(string.Format("Too many actions {0} for existing actions buttons ({1})", actionsCount, maxActionButtons), TagType.Battle);
                    continue;
                }

                var action = State.instance.actions.get(actionName);
                if (action == null)
                    continue;
                
                BattleActionButton actionButton = _actionButtonPrefab.InstantiateInParent<BattleActionButton>(_actionsContainer.transform);
                actionButton.Init(actionDef.cost, ResourceStorage.Instance.Get<Sprite>(_logic.Defs.actions[actionName].icon).Asset);

                actionButton.Button.TutorialName = actionDef.name;
               
                // A duplicate name still gets a button in _actions but no map entry, so selecting
                // it switches nothing and its cost is never updated.
                if(!_actionsMap.ContainsValue(actionName))
                    _actionsMap.Add(actionButton, actionName);
                else                 
                    Tracer.LogWarning(string.Format("Button for action \"{0}\" already exists", actionName), TagType.Battle);
                
                _actions.Add(actionButton);
            }

            RectTransform speedUpRectTransform = (RectTransform)_speedUpButton.transform; 

            if (_actionsMap.Count > 0)
            {
                
                // Frame y = grid y + (cell height + spacing) × ceil(count / per row); for example,
                // 5 actions at 3 per row with a cell of 80 and spacing of 10 give +180.
                _energyFrame.localPosition = new Vector3(_energyFrame.localPosition.x,
                (_actionsContainer.transform as RectTransform).anchoredPosition.y + (_actionsContainer.cellSize.y + _actionsContainer.spacing.y) * Mathf.CeilToInt((float)actionsCount / _actionsContainer.constraintCount));
                // The speed-up button is placed 20 units above the top edge of the energy frame.
                speedUpRectTransform.localPosition = new Vector2(speedUpRectTransform.localPosition.x,
                (_energyFrame.localPosition.y + _energyFrame.sizeDelta.y + 20f));
            }
            else
            {
                // With no mapped buttons, the energy frame is hidden and the speed-up button drops
                // to y 20.
                _energyFrame.gameObject.SetActive(false);
                speedUpRectTransform.localPosition = new Vector2(speedUpRectTransform.localPosition.x,20f);
            }
        }

        /// <summary>
        /// Picking an action clears the squad selection and switches the tool with no squad ids;
        /// clearing the action does not release the tool here.
        /// </summary>
        void OnActionChanged(ISelectable selectable)
        {
            if (selectable != null)
            {
                _squads.Select(null);
            }

            var actionButton = selectable as BattleActionButton;
            if (actionButton != null && _actionsMap.ContainsKey(actionButton))
                _battleTool.Switch(_actionsMap[actionButton]);
        }

        /// <summary>
        /// Cost is asked with squad -1, and a button is enabled when cost ≤ energy; cost 5 with
        /// energy 5 is enabled.
        /// </summary>
        private void UpdateActionButtons()
        {
            foreach (var item in _actionsMap)
            {
                int cost = State.instance.getActionCost(item.Value, -1);
                item.Key.SetCost(cost);
                item.Key.Enable = cost <= State.instance.getEnergy();
            }
        }

        /// <summary>
        /// An id of -1 returns null silently, and an unknown id logs an error and returns null;
        /// OnSquadDeploy treats null as all groups.
        /// </summary>
        private ScreenBattleGroup GetGroupBySquadId(int squadId)
        {
            ScreenBattleGroup element = null;
            if (squadId != -1)
            {
                element = _activeGroups.FirstOrDefault(battleGroup => battleGroup.SquadId == squadId);
                if (element == null)
                {
                    Tracer.LogError("Bad squadId on OnSquadDeploy : " + squadId, TagType.Battle);
                }
            }

            return element;
        }

        /// <summary>
        /// Called on the first Update where a start time exists; the flag makes repeat calls
        /// harmless.
        /// </summary>
        private void StartBattle()
        {
            if (_battleStarted)
                return;
            _battleStarted = true;
            _timerLabel.text = Locale.TryGet("battle_end_text");
        }

        private void OnActionSelected(string action, params object[] args)
        {
            // Help shows only while deploy is selected, squads exist and nothing has executed yet.
            SetHelpTextVisible(action == "deploy" && _activeGroups.Count > 0 && !_anyActionExecuted);
            
        }

        private void OnActionExecuted(BattleAction tool, BattleActionClickResult result, int arg)
        {
            // Checked before the result test, so even a failed deploy attempt hides retreat.
            if(_retreatUnavailable && tool.Name == "deploy" )
                HideRetreat();
            
            _anyActionExecuted = true;
            if (result == BattleActionClickResult.Success)
            {
                switch (tool.Name)
                {
                    case "deploy":
                        OnSquadDeploy(arg);
                        break;
                    case "flare":
                        OnSquadFlare(arg);
                        break;
                }
                
                string logMsg = tool.Name.ToUpper() + " executed";
                // Energy spent is measured against the value Update last read, so the amount is
                // logged only if Update has not re-read energy since it dropped.
                int deltaEnergy = _prevEnergy - State.instance.getEnergy();
                if (deltaEnergy > 0)
                {
                    logMsg = logMsg + " for " + deltaEnergy;
                }

                // An arg of -1 carries no squad id and is left out of the log.
                if (arg != -1)
                {
                    logMsg = logMsg + ", arg " + arg;
                }

                Tracer.Log(logMsg, TagType.Battle);
            }
            else if (result == BattleActionClickResult.NotEnoughEnergy)
            {
                _guiManager.ShowAlert(Locale.TryGet("battle_not_enough_energy"));
                _animatorButtonEnergy.Play("ButtonEnergyNotEnough", -1, 0f);
                AudioData.Play(AudioLibrary.BattleEnergyNeeded);
            }
            else if (result == BattleActionClickResult.InvalidDeploy)
            {
                _guiManager.ShowAlert(Locale.TryGet("battle_invalid_deploy"));
            }
        }

        /// <summary>
        /// The force flag keeps OnRetreatClicked ignoring clicks even if SetRetreatButtonVisible
        /// shows the button again.
        /// </summary>
        void HideRetreat()
        {
            _forceHideRetreatButton = true;
            _retreatButton.gameObject.SetActive(false);
            _retreatUnavailableHint.gameObject.SetActive(true);
        }
        
        /// <summary>
        /// _battleTool is dereferenced without a null check, so Init must have run.
        /// </summary>
        protected override void OnDispose()
        {
            if (_activeGroups != null)
            {
                _activeGroups.Clear();
                _activeGroups = null;
            }

            if (_actionsMap != null)
            {
                _actionsMap.Clear();
                _actionsMap = null;
            }

            _battleTool.ActionExecuted -= OnActionExecuted;
            _battleTool.ActionSelected -= OnActionSelected;
            _timeManager = null;

            if (_actions != null)
            {
                _actions.Dispose();
                _actions = null;
            }
            
            if (_squads != null)
            {
                _squads.Dispose();
                _squads = null;
            }
            base.OnDispose();
        }
        
        /// <summary>
        /// Cooldown is an end time; if it is in the future, each group gets the remainder, for
        /// example 12000 − 10000 = 2000, with -1 meaning all groups.
        /// </summary>
        private void OnSquadFlare(int squadId)    
        {
            var cooldown = State.instance.getActionCooldown("flare", squadId);
            if(cooldown > State.instance.time )
            {
                if(squadId == -1)
                {
                    foreach(ScreenBattleGroup g in _activeGroups)
                        g.Cooldown(cooldown - State.instance.time);
                }else
                {
                    var group = GetGroupBySquadId(squadId);
                    if(group != null)
                        group.Cooldown(cooldown - State.instance.time);
                }
            }
            // Clearing the selection releases the tool through OnSquadChanged.
            _squads.Select(null);
        }
        
        /// <summary>
        /// A known squad switches to flare; -1 or an unknown id switches every group, and then the
        /// next squad still in deploy mode is selected.
        /// </summary>
        private void OnSquadDeploy(int squadId)
        {
            ScreenBattleGroup element = GetGroupBySquadId(squadId);
            if (element != null)
            {
                element.SetMode("flare");
            }
            else
            {
                foreach (var battleGroup in _activeGroups)
                {
                    battleGroup.SetMode("flare");
                }
            }

            _groupDeployed = true;
            SelectNextGroup(_squads.Selected as ScreenBattleGroup, "deploy");
            SetHelpTextVisible(false);
        }

        public void SetHelpTextVisible(bool enabled)
        {
            _helpFrame.SetActive(enabled);
        }
        
        /// <summary>
        /// Searches forward in a circle for a group in the given mode; with 4 groups and current 2
        /// it checks 3, 0, 1, and with current 0 it checks 1, 2, 3 and then 0 itself; if none is
        /// found, the selection is cleared.
        /// </summary>
        private void SelectNextGroup(ScreenBattleGroup group, string action)
        {
            int groupIndex = _activeGroups.IndexOf(group);
            // When the selection is null, IndexOf also returns -1, so both checks lead to
            // deselection.
            if (group == null || groupIndex == -1)
            {
                _squads.Select(null);
                return;
            }

            int nextGroupIndex = groupIndex + 1;
            int groupsLength = _activeGroups.Count;
            var newGroup = (ScreenBattleGroup) null;
            
            while (nextGroupIndex != groupIndex)
            {
                if (nextGroupIndex >= groupsLength)
                    nextGroupIndex =  0;
 
                if (_activeGroups[nextGroupIndex].Action == action)
                {
                    newGroup = _activeGroups[nextGroupIndex];
                    break;
                }

                if (nextGroupIndex != groupIndex)
                    nextGroupIndex++;
            }

            _squads.Select(newGroup);
        }

        public void OnRetreatClicked()
        {
            if(_forceHideRetreatButton)
                return;
            
            // The first click only relabels, tints and adds glow to the button to ask for
            // confirmation.
            if (!_retreatButtomConfirmStage)
            {
                _retreatButton.GetComponentInChildren<Text>().text = Locale.TryGet("screen_battle_button_retreat_confirm");
                _retreatButton.GetComponent<Image>().color = Color.red;
                var retreatRedMaterial =  Resources.Load<Material>("Materials/RewardButtonGlow");
                _retreatButton.image.material = retreatRedMaterial;
                _retreatButtomConfirmStage = true;
                
                return;
            }
            
            // On confirm, the squads are disabled and the button locked before the tool fires
            // retreat at a zero position and the command is sent.
            _squads.Select(null);
            foreach (var battleGroup in _activeGroups)
            {
                battleGroup.Disable();
            }

            _retreatButton.GetComponentInChildren<Text>().text = Locale.TryGet("screen_battle_button_retreating");
            _retreatButton.interactable = false;
            _retreatButton.image.material = null;
            _battleTool.Switch("retreat");
            _battleTool.OnClick(Vector2.zero);
            _battleTool.Release();
            
            _logic.Commands.BattleRetreat();
        }

        public void SetForceHideSpeedUpButton(bool value)
        {
            // Only prevents Update from showing the button later; it does not hide a button
            // already shown.
            _forceHideSpeedUpButton = value;
        }

        public void SetRetreatButtonVisible(bool value)
        {
            // Leaves _forceHideRetreatButton unchanged, so after HideRetreat a shown button still
            // ignores clicks.
            _retreatButton.gameObject.SetActive(value);
        }

        public void SetTimerBlockVisible(bool value)
        {
            _timerBlock.SetActive(value);
        }

        public void SetSquadsSwipeTipActive(bool value)
        {
            _squadsSwipeTip.SetActive(value);
        }
    }
}
