/*
 * Shows the detail window for one perk pack of a clan perk tree: its icon, grade progress,
 * description, stat details and one action panel chosen from the current research state. Init
 * stores the tree and pack ids, starts the icon load, subscribes to the clan's research-change
 * event, wires the speedup buttons and then calls UpdateView. UpdateView rebuilds the whole view
 * and runs again on every research change, after a speedup or research start completes, and when
 * the one-second timer sees the research end. The navigation handlers close this window before
 * opening another dialog. OnDispose undoes the subscription and releases the icon resource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elravan;
using Elravan.Common.Resources;
using Elravan.Common.Timers;
using Elravan.Locale;
using Elravan.Log;
using Elravan.Resources;
using Elravan.SharedLogic;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Models.ClanBase;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.clanData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/Clans/Laboratory/LaboratoryPerkWindow")]
    public class LaboratoryPerkWindow : GuiController
    {

        /// <summary>
        /// One speedup option's UI parts. Its position in _speedupButtons is the index passed to
        /// GetPerkSpeedUpValues and SpeedupPerk.
        /// </summary>
        [Serializable]
        public class SpeedupButton
        {
            public Text         title;
            public Text         cost;
            public Button       button;
            public Image        icon;
        }

        [SerializeField]
        private Image                   _perkElementIcon;

        [SerializeField]
        private ResourceProgresBar      _perkElementProgress;

        [SerializeField]
        private GameObject              _infoDetailsPrefab;

        [SerializeField]
        private GameObject              _infoDetailsContainer;

        [SerializeField]
        private Text                    _descriptionText;

        [SerializeField]
        private Text                    _title;

        [SerializeField]
        private GameObject              _pricePrefab;

        [SerializeField]
        private GameObject              _priceContainer;

        [SerializeField]
        private Button                  _upgradeButton;

        [SerializeField]
        private Text                    _durationText;

        [SerializeField]
        private Text                    _timerText;

        [SerializeField]
        private Text                    _restrictionText;

        [SerializeField]
        private Text                    _nothingText;

        [SerializeField]
        private Button                  _gotoButton;

        [SerializeField]
        private SpeedupButton[]         _speedupButtons;

        /// <summary>
        /// Mutually exclusive panels. ShowBlock selects one by GameObject name, so the names must
        /// equal the strings used in UpdateView: InProgressBlock, NothingToDoHereBlock, LockedBlock
        /// and PaymentBlock.
        /// </summary>
        [SerializeField]
        private GameObject[]            _blocks;

        /// <summary>
        /// Resolves resource keys and "experience" to sprites for the price and detail rows.
        /// </summary>
        [SerializeField]
        private SpritesMap              _spritesMap;

        private string                  _treeId;
        private string                  _packId;

        /// <summary>
        /// Kept so OnDispose can release the loaded icon.
        /// </summary>
        private IResource<Sprite>       _perkElementIconResource;

        /// <summary>
        /// Handle of the repeating one-second timer that runs while this pack is being researched.
        /// </summary>
        private IEnumerator             _updateProcess;

        /// <summary>
        /// The tree and pack ids are used directly as keys into the defs with no existence check.
        /// Every later method reads _treeId and _packId, so Init must run first.
        /// </summary>
        public void Init(string treeId, string packId)
        {
            _treeId                      = treeId;
            _packId                      = packId;
            var clanTree                 = _logic.Defs.clanPerksTrees[_treeId];
            var pack                     = clanTree.packs[_packId];


            _perkElementIconResource     = ResourceStorage.Instance.Get<Sprite>(pack.icon);
            // The icon stays hidden until OnIconLoaded receives the sprite.
            _perkElementIconResource.GetAsset(OnIconLoaded);

            // One progress slot per grade; a pack with 5 grades gets a 5-slot bar.
            _perkElementProgress.SetCapacity(pack.grades.Length);
            _title.text                  = Locale.TryGet(pack.title).ToUpperInvariant();
            _descriptionText.text        = Locale.TryGet(pack.description);

            // Any research change in the clan, not only this pack's, rebuilds the view.
            _logic.Clan.perkGradeResearchChanged += OnPerkGradeResearchChanged;

            for (var i = 0; i < _speedupButtons.Length; i++)
            {
                var button = _speedupButtons[i];
                // Copies the loop counter because a lambda capturing i would see its final value,
                // _speedupButtons.Length, on every button.
                var index = i;
                button.button.onClick.AddListener(()=> OnSpeedup(index));
             }

            UpdateView();
        }

        private void OnPerkGradeResearchChanged(PerkGradeResearch research)
        {
            UpdateView();
        }

        /// <summary>
        /// Availability is read only here, when the icon arrives. UpdateView does not change the
        /// desaturation afterwards.
        /// </summary>
        private void OnIconLoaded(Sprite sprite)
        {
            _perkElementIcon.gameObject.SetActive(true);
            _perkElementIcon.sprite = sprite;
            _perkElementIcon.SetNativeSize();
            var isAvailable = _logic.Queries.IsClanPerkPackAvailable(_treeId, _packId);
            GuiEffect.DesaturateEnable(!isAvailable, _perkElementIcon.gameObject, this);
        }

        /// <summary>
        /// The order of the branches sets priority: own research running, no next grade, another
        /// pack researching, no permission, earlier packs not done, laboratory level too low,
        /// otherwise payment. For example, a maxed pack shows the max-level text even while another
        /// pack is being researched.
        /// </summary>
        private void UpdateView()
        {
            var currentGradeIndex   = _dataCenter.ClanManager.GetGradeIndex(_treeId, _packId);
            var nextGradeInfoDef    = _dataCenter.ClanManager.GetNextGradeDef(_treeId, _packId);
            var laboratory          = _dataCenter.MapModel.GetMapItems<ClanClubModel>().FirstOrDefault();
            // UpdateView cannot choose a block without the club model on the map, so it throws
            // instead.
            if (laboratory == null) throw new NullReferenceException("Club should not be null here!");

            var available           = _logic.Queries.IsClanPerkPackAvailable(_treeId, _packId);
            // False when there is no next grade, but the max-grade branch below handles that case
            // first.
            var haveRequare         = nextGradeInfoDef != null && nextGradeInfoDef.requiredLaboratoryLevel <= laboratory.Level;
            var isResearching       = IsResearching();
            // True when the clan is researching some other pack.
            var isOtherResearching  = _logic.Clan.perkGradeResearch != null && !isResearching;
            var canResearch         = _dataCenter.ClanManager.GetSelfRole().CanResearchPerks();

            // The details are rebuilt on every refresh so they follow the current grade.
            SetupDetails();

            // The grade index is zero-based, so index 0 fills one slot.
            _perkElementProgress.SetValue(currentGradeIndex + 1, true);

            // Stops any running timer before a branch is chosen. This keeps the timer from running
            // after the research ends and prevents a second timer on re-entry.
            this.StopBehaviourTimer(ref _updateProcess);

            if (isResearching)
            {
                ShowBlock("InProgressBlock");
                // Fills the countdown at once instead of after the first one-second tick.
                UpdateProcess();
                _updateProcess = this.StartBehaviourTimer(1, true, UpdateProcess);
            }
            else if (nextGradeInfoDef == null)
            {
                ShowBlock("NothingToDoHereBlock");
                _nothingText.text = Locale.TryGet("laboratory_window_perk_max_level_riched");
            }
            else if (isOtherResearching)
            {
                ShowBlock("LockedBlock");
                _restrictionText.text = Locale.TryGet("laboratory_window_perk_laboratory_is_busy");
                var researchingPerk = _logic.Clan.perkGradeResearch;
                // The goto button is shared by all three locked cases and UpdateView runs
                // repeatedly, so old handlers are cleared before the new one is added.
                _gotoButton.onClick.RemoveAllListeners();
                // The research is captured in a local so the button opens the pack that was
                // researching at this refresh.
                _gotoButton.onClick.AddListener(()=>OnShowResearchingPerk(researchingPerk));
            }
            else if(!canResearch)
            {
                ShowBlock("NothingToDoHereBlock");
                _nothingText.text = Locale.TryGet("laboratory_window_perk_permission_denied");
            }
            else if (!available)
            {
                ShowBlock("LockedBlock");
                _restrictionText.text = Locale.TryGet("requare_previous_researches");
                _gotoButton.onClick.RemoveAllListeners();
                _gotoButton.onClick.AddListener(OnShowPreviousResearch);
            }
            else if (!haveRequare)
            {
                ShowBlock("LockedBlock");
                _restrictionText.text = Locale.TryGet("requare_laboratory_level", nextGradeInfoDef.requiredLaboratoryLevel + 1);
                _gotoButton.onClick.RemoveAllListeners();
                _gotoButton.onClick.AddListener(OnShowLaboratory);
            }
            else
            {
                ShowBlock("PaymentBlock");

                // Removes only active children. Inactive objects under the price container are
                // kept.
                _priceContainer.transform.RemoveAllChildren(go => go.activeSelf);
                _durationText.text = Converter.MsToFormatedString(nextGradeInfoDef.researchTime, digital: false, allParts: true);
                var cost = ClanResources.Create(nextGradeInfoDef.cost); 

                foreach (var resource in cost.GetDataSorted())
                {
                    var priceElement = _pricePrefab.InstantiateInParent<PriceElement>(_priceContainer);
                    // The last argument is true when the clan's stock of that resource is below
                    // the price, so the element can mark it as unaffordable.
                    priceElement.Init(_spritesMap.GetSprite(resource.Key), resource.Value,
                        !_dataCenter.ClanManager.Resources.IsEnough(resource.Key, resource.Value));
                }
            }
        }

        /// <summary>
        /// Runs once per timer tick. While this pack researches, it updates the countdown and
        /// speedup buttons. Once the research is gone, it stops the timer and lets UpdateView pick
        /// a new block.
        /// </summary>
        private void UpdateProcess()
        {
            if (IsResearching())
            {
                var ms = _dataCenter.ClanManager.GetPerkResearchTimeLeft();
                _timerText.text = Converter.MsToFormatedString(ms, false);
                UpdateSpeedupButtons();
            }
            else
            {
                this.StopBehaviourTimer(ref _updateProcess);
                UpdateView();
            }
        }

        /// <summary>
        /// Each button gets its own values for its index. Without permission the button is hidden.
        /// Free options hide the gem icon and show the localized free text instead of the cost.
        /// </summary>
        private void UpdateSpeedupButtons()
        {
            for (var i = 0; i < _speedupButtons.Length; i++)
            {
                long timeLeft;
                int gemsCost;
                bool free;
                bool hasPermission;
                bool isResearching;
                _dataCenter.ClanManager.GetPerkSpeedUpValues(i, out timeLeft, out gemsCost, out free, out isResearching, out hasPermission);
                var button = _speedupButtons[i];
                if (hasPermission)
                {
                    button.button.gameObject.SetActive(true);
                    if (isResearching)
                    {
                        button.title.text = Locale.TryGet("speedup_building_finish");
                    }
                    else
                    {
                        button.title.text = Locale.TryGet("laboratory_window_perk_speedup",
                            Converter.MsToFormatedString(timeLeft, false));
                    }
                    button.icon.gameObject.SetActive(!free);
                    
                    button.cost.text = free ? Locale.TryGet("free") : gemsCost.ToString();
                    button.button.gameObject.SetActive(true);
                }
                else
                {
                    button.button.gameObject.SetActive(false);
                }
            }   
        }

        /// <summary>
        /// UpdateView is passed as the completion callback, so the window refreshes after the
        /// speedup.
        /// </summary>
        public void OnSpeedup(int index)
        {
            _dataCenter.ClanManager.SpeedupPerk(index, UpdateView);
        }

        /// <summary>
        /// Without a club model this only logs and the window stays open.
        /// </summary>
        public void OnShowLaboratory()
        {
            var laboratory = _dataCenter.MapModel.GetMapItems<ClanClubModel>().FirstOrDefault();

            if (laboratory == null)
            {
                Tracer.LogError("cant find laboratory IMapItemModel", TagType.Gui);
                return;
            }

            Close();
            _guiManager.ShowDialog<ClanUpgradeDialog>(true, false).Init(laboratory);
        }

        /// <summary>
        /// Opens a new perk window for the pack that is being researched.
        /// </summary>
        public void OnShowResearchingPerk(PerkGradeResearch research)
        {
            Close();
            _guiManager.ShowDialog<LaboratoryPerkWindow>(true, false).Init(research.treeId, research.packId);
        }

        public void OnShowPreviousResearch()
        {
            // May return null if no earlier pack is open. The window then stays as it is.
            var previousPackId = GetPreviousAvailablePack(_treeId, _packId);
            if (previousPackId == null)
            {
                Tracer.LogError("cant find previous available perk pack", TagType.Gui);
                return;
            }
            Close();
            _guiManager.ShowDialog<LaboratoryPerkWindow>(true, false).Init(_treeId, previousPackId);
        }

        public void OnShowLaboratoryWindow()
        {
            Close();
            _guiManager.ShowDialog<LaboratoryWindow>(true, false).Init(_treeId);
        }

        /// <summary>
        /// Walks backwards through prefPackIds. The first pass returns the first direct predecessor
        /// that is available and whose grade index stays -1. The second pass recurses into each
        /// predecessor in order and returns the first hit. Returns null when nothing qualifies. The
        /// walk ends only if prefPackIds chains contain no cycle.
        /// </summary>
        private string GetPreviousAvailablePack(string treeId, string packId)
        {
            var clanTree = _logic.Defs.clanPerksTrees[treeId];
            var pack = clanTree.packs[packId];

            // An empty dictionary stands in when the player has no data for this tree, so the
            // lookups below simply miss.
            var researchedPacks = new Dictionary<string, int>();
            if (_logic.Data.self.clanPerksTrees != null && _logic.Data.self.clanPerksTrees.ContainsKey(treeId))
            {
                researchedPacks = _logic.Data.self.clanPerksTrees[treeId];
            }

            //first step: checking the current branch for an available tree

            foreach (var prefPackId in pack.prefPackIds)
            {
                var available = _logic.Queries.IsClanPerkPackAvailable(treeId, prefPackId);
                if (available)
                {
                    var gradeIndex = _dataCenter.ClanManager.GetGradeIndex(_treeId, prefPackId);

                    if(researchedPacks.ContainsKey(packId))
                    {
                        gradeIndex = researchedPacks[packId];
                    }

                    if(gradeIndex == -1)
                        return prefPackId;
                }
            }

            //second step: going to other branches for an available tree

            foreach (var prefPackId in pack.prefPackIds)
            {
                var availableTreeId  = GetPreviousAvailablePack(treeId, prefPackId);
                if (availableTreeId != null)
                    return availableTreeId;
            }
            
            return null;
        }

        /// <summary>
        /// Clears the container and adds the factory's entry for this pack. A second entry with the
        /// experience reward is added only when a next grade exists.
        /// </summary>
        private void SetupDetails()
        {
            var infoDetailsFactory = new LaboratoryPerkDetailsEntryFactory(_logic, _dataCenter);
            infoDetailsFactory.Initialize(_treeId, _packId);

            _infoDetailsContainer.transform.RemoveAllChildren(go => true);

            var fistRepresentation = _infoDetailsPrefab.InstantiateInParent<InfoDetailsElement>(_infoDetailsContainer);
            fistRepresentation.Init(infoDetailsFactory.Create(), _spritesMap);

            var nextGradeInfoDef    = _dataCenter.ClanManager.GetNextGradeDef(_treeId, _packId);

            if (nextGradeInfoDef != null)
            {
                var secondRepresentation = _infoDetailsPrefab.InstantiateInParent<InfoDetailsElement>(_infoDetailsContainer);
                var data = new SkillIncreaseData(Formatter.SmartRound(nextGradeInfoDef.exp), null, null, Formatter.SmartRound);

                secondRepresentation.Init(Locale.TryGet("experience"), _spritesMap.GetSprite("experience"),
                    string.Empty, null, data);
            }

        }

        /// <summary>
        /// Expects a next grade to exist, since its cost is read without a null check. With enough
        /// resources the research starts and UpdateView runs on completion. Otherwise the window
        /// closes and an OK dialog opens whose callback shows the clan bank.
        /// </summary>
        public void OnUpgrade()
        {
            var nextGradeInfoDef    = _dataCenter.ClanManager.GetNextGradeDef(_treeId, _packId);
            var cost = PlayerResources.Create(nextGradeInfoDef.cost);

            if (_dataCenter.ClanManager.Resources.IsEnough(cost))
            {
                _dataCenter.ClanManager.ResearchPerkPackNextGrade(_treeId, _packId, ()=> UpdateView());
            }
            else
            {
                Close();
                var simpleDialog = _guiManager.ShowDialog<SimpleDialog>(true, false);
                simpleDialog.InitOkDialog("not_enough_resources_title", "clan_resources_not_enough", "goto_button", false);
                simpleDialog.OnOkCallback += () =>
                {
                    _guiManager.ShowDialog<ClanBankDialog.ClanBankDialog>(true, false).Init();
                };
            }
        }

        /// <summary>
        /// Removes the event handler so research changes stop calling into a disposed window.
        /// Releases the icon only if Init created the resource.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
            _logic.Clan.perkGradeResearchChanged -= OnPerkGradeResearchChanged;
            if (_perkElementIconResource != null)
            {
                _perkElementIconResource.Dispose();
            }
        }

        /// <summary>
        /// Activates every block whose name equals the argument and deactivates all others. A name
        /// that matches none hides them all.
        /// </summary>
        private void ShowBlock(string name)
        {
            foreach (var block in _blocks)
            {
                block.SetActive(block.name == name);
            }
        }

        /// <summary>
        /// True only when the clan's current research targets this exact tree and pack.
        /// </summary>
        private bool IsResearching()
        {
            return _logic.Clan.perkGradeResearch != null && _logic.Clan.perkGradeResearch.treeId == _treeId && _logic.Clan.perkGradeResearch.packId == _packId;
        }

    }
}
