/*
 * Shows one hero's presentation: star count, level ratio, stats at maximum progression, base
 * talent, owned skill slots and expertise ability slots. The data comes from definitions plus
 * optional boost data. It also spawns a 3D preview scene and adds "go to" shortcut buttons for
 * places that award the hero: chest, NPC chain event, offer and mission. Every shortcut runs
 * through DoGoTo, which clears CloseCallback and closes this screen before navigating, returning
 * home first when needed. Disposing the screen destroys the preview scene, leaves presentation
 * mode and shows the regular GUI again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Gui;
using Evtedor;
using Evtedor.Common;
using Evtedor.Extension;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Heroes.Info;
using Evtedor.Gui.Controllers.Inbox;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;
using lanvetor.evtedor.client.queries;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

[Resource("Gui/Heroes/ScreenHeroPresentation")]
public class ScreenHeroPresentation : GuiController 
{
	//UI fields
	//---------------------------------------------------------
	[SerializeField] private GameObject _previewScenePrefab;
	[SerializeField] private HeroAbilitiesSlotsController _heroAbilitiesSlotsController;
	[SerializeField] private SkillSlotItem[] _skillSlotItems;
	[SerializeField] private RectTransform _skillsSlotsContainer;

	[SerializeField] private Text _levelDetailsValue;
	[SerializeField] private Text _damageDetailsValue;
	[SerializeField] private Text _healthDetailsValue;
	[SerializeField] private Text _heroBaseTalentDescriptionValue;
	[SerializeField] private Image _heroBaseTalentBackground;

	[SerializeField] private AnimatedHeroStars _stars;
    [SerializeField] private SpritesMap _spritesMap;

    [SerializeField] private Text _goToLabel;
    [SerializeField] private Text _title;
    [SerializeField] private Text _description;
    [SerializeField] private PresentationScreenGoToElement _goToElementPrefab;
    [SerializeField] private RectTransform _goToElementsContainer;
    [SerializeField] private GameObject _spinner; //"Please, Wait" title is used as a spinner 

    /// <summary>
    /// Invoked at the end of Close. DoGoTo nulls it before closing, so navigating through a
    /// shortcut never fires it.
    /// </summary>
    public event Action CloseCallback = null;

	private GameObject _scene;
	private HeroDef _heroDef;
	private HeroBoostData _boostData;
	/// <summary>
	/// Hero definition key, compared against the defIds of chest, mission, offer and NPC chain
	/// rewards when building shortcuts.
	/// </summary>
	private string _defId;
	/// <summary>
	/// Set on the first Init call; any later Init call returns at once, so the first hero shown
	/// stays on screen.
	/// </summary>
	private bool _inited;
	/// <summary>
	/// Lets OnDispose run its cleanup only once, even if it is called repeatedly.
	/// </summary>
	private bool _disposed;
    private bool _showOfferLink; // Hack: we don't want to show it on playreward screens
    /// <summary>
    /// Released and cleared in DisposeScene together with the preview scene.
    /// </summary>
    private Elravan.Common.Resources.IResource<GameObject> _heroResource;
    //---------------------------------------------------------

    //public
    //---------------------------------------------------------
    public void Init(string defId, HeroBoostData boostData = null, bool showOfferLink = true)
    {
        // A second Init with a different defId or boost data is silently ignored.
        if (_inited)
            return;

        _showOfferLink = showOfferLink;
        _inited = true;
        _defId = defId;
        _heroDef = _logic.Defs.heroes[defId];
        _boostData = boostData;

        // Fusion level comes from the boost data's counter if present, else from the definition's
        // default boost, else 0. For example, boostData.fusionCounter = 3 gives 3 even if the
        // definition says 5.
        int level = 0;
        if(_boostData != null && _boostData.fusionCounter != null)
            level = _boostData.fusionCounter.Value;
        else
            if (_heroDef.boost != null && _heroDef.boost.fusionCounter != null)
                level = _heroDef.boost.fusionCounter.Value;

        _stars.Init(level);

        // Level indexes heroFuses directly, so it must be below the array length.
        var heroMaxLevel = _logic.Defs.heroFuses[level].maxHeroLevel;
		// The stored level is zero-based, so a stored 0 displays as "1/max"; without boost data or
		// level it also shows 1.
		_levelDetailsValue.text = string.Format("{0}/{1}", ((_boostData != null && _boostData.level != null) ? _boostData.level.Value + 1 : 1), heroMaxLevel);
        // Expertise level is derived from the summed points computed by
        // GetPreviewHeroExpertisePoints.
        _heroAbilitiesSlotsController.Init(_defId, _logic.Queries.Heroes.GetExpertiseLevel(GetPreviewHeroExpertisePoints(_boostData)), _logic);

        _title.text = Elravan.Locale.Locale.TryGet(_heroDef.name).ToUpperInvariant();

        InitBaseStats(_heroDef);
        InitTalentsSlots(_boostData);
        InitAbilitySlotClickHandlers();

        // Creating the preview scene also closes every other GUI screen, so it runs after all the
        // fields above are filled.
        CreateHeroPreviewScene();
        SetupGoToLinks();

        // The description object is activated only when the hero defines presentation text;
        // otherwise it keeps its prefab state.
        if (_heroDef.presentationDescText != null)
        {
            _description.gameObject.SetActive(true);
            _description.text = Elravan.Locale.Locale.TryGet(_heroDef.presentationDescText);
        }
    }

    /// <summary>
    /// Forwards the reward's hero id and boost; showOfferLink keeps its default of true.
    /// </summary>
    public void Init(HeroBoostRewardDef heroBoostRewardDef)
    {
        Init(heroBoostRewardDef.defId, _boostData = heroBoostRewardDef.boost);
    }
    /// <summary>
    /// Total points are the stored expertise points, plus the points of each fuse level already
    /// passed, plus the points for each filled skill slot's level. For example, stored 5 with
    /// fusionCounter 2 (fuses giving 10 and 20) and one slot at level 1 worth 3 gives 38. Null
    /// boost data yields 0.
    /// </summary>
    int GetPreviewHeroExpertisePoints(HeroBoostData boostData)
    {
        HeroFuseLevelDef[] heroFuseLevels = _logic.Defs.heroFuses;
        ExpertiseSettings expertiseSettings = _logic.Defs.expertiseSettings;

        if (boostData == null)
            return 0;

        int fusesCount = boostData.fusionCounter ?? 0;
        int resultExpertisePoints = boostData.expertisePoints ?? 0;

        // Only the first fusesCount fuse entries are summed, so fusionCounter must not exceed
        // heroFuses.Length.
        for (int i = 0; i < fusesCount; i++)
        {
            HeroFuseLevelDef currentHeroFuse = heroFuseLevels[i];
            resultExpertisePoints += currentHeroFuse.expertisePoints;
        }

        if (boostData.skillSlots != null && boostData.skillSlots.Length > 0)
        {
            var slotItems = boostData.skillSlots;
            int[] skillSlotsLevelPoints = expertiseSettings.skillLevelPoints;
            for (int i = 0; i < slotItems.Length; i++)
            {
                int skillLevel = slotItems[i].level;
                // Level -1 marks an empty slot; skipping it avoids indexing skillLevelPoints at
                // -1.
                if (skillLevel == -1) continue;

                int skillPoints = skillSlotsLevelPoints[skillLevel];
                resultExpertisePoints += skillPoints;
            }
        }

        return resultExpertisePoints;
    }

    /// <summary>
    /// A chest qualifies only if its limited window, when present, is open at the current server
    /// time and it is neither free nor tutorial.
    /// </summary>
    bool CheckIfChestAvailable(ChestDef def)
    {
        if (def.limited != null &&
            !DefTools.IsAvailable(def.limited, _logic.TimeProvider.GetTime()))
            return false;

        // Comparing with true treats a null flag as false.
        if (def.free == true || def.tutorial == true)
            return false;

        return true;
    }

    /// <summary>
    /// Call order sets the order of buttons in the container: chest, NPC chain, offer, mission.
    /// Each method adds a button and activates the header only when it finds a match.
    /// </summary>
    void SetupGoToLinks()
    {
        //try create goto elements
        SetupGoToChest();
        SetupGoToNpcChain();
        if(_showOfferLink)
            SetupGoToOffer();
        SetupGoToMission();
    }

    /// <summary>
    /// Picks the cheapest chest that has a "real" price, passes CheckIfChestAvailable and contains
    /// this hero or a part of it in any reward stage.
    /// </summary>
    void SetupGoToChest()
    {
        KeyValuePair<KeyValuePair<string, ChestDef>, int>? chestAndRealCost = null;
        Dictionary<string, ChestDef> chests = _logic.Defs.chests;
        foreach (KeyValuePair<string, ChestDef> chest in chests)
        {
            Dictionary<string, ChestRewardCategory[]> currentChestRewards = chest.Value.rewardCategories;
            foreach (KeyValuePair<string, ChestRewardCategory[]> currentStageRewards in currentChestRewards)
            {
                foreach (ChestRewardCategory reward in currentStageRewards.Value)
                {
                    if ((reward.reward.hero != null && reward.reward.hero.defId == _defId) ||
                        (reward.reward.heroPart != null && reward.reward.heroPart.defId == _defId))
                    {
                        if (chest.Value.buyCost.ContainsKey("real") && CheckIfChestAvailable(chest.Value))
                        {
                            // Equal or higher prices are skipped, so ties keep the first chest
                            // found. Costs 500 then 300 then 300 keep the first 300 chest.
                            if (chestAndRealCost != null && chestAndRealCost.Value.Value <= chest.Value.buyCost["real"])
                                continue;

                            chestAndRealCost = new KeyValuePair<KeyValuePair<string, ChestDef>, int>(new KeyValuePair<string, ChestDef>(chest.Key, chest.Value), chest.Value.buyCost["real"]);
                        }
                    }
                }
            }
        }

        if (chestAndRealCost == null)
            return;

        //activate header
        _goToLabel.gameObject.SetActive(true);

        //create element
        var element = _goToElementPrefab.gameObject.InstantiateInParent<PresentationScreenGoToElement>(_goToElementsContainer, false);
        // Clicking opens the premium market focused on the chosen chest's key.
        element.Init(chestAndRealCost.Value.Key.Value.name, chestAndRealCost.Value.Key.Value.icon, () => DoGoTo(delegate
        {
            _guiManager.ShowScreen<ScreenPlayerMarket>().Init(MarketType.Premium, chestAndRealCost.Value.Key.Key);
        }));
    }

    /// <summary>
    /// Finds the first active mission whose current stage quest, for its current reputation type,
    /// rewards a part of this hero.
    /// </summary>
    void SetupGoToMission()
    {
        if (_logic.Data.self.missions == null)
            return;

        var missionData = _logic.Data.self.missions;

        string questId = null, missionId = null;
        foreach (var missionKvp in missionData.currentMissions)
        {
            // Finished missions, missions with no current stage (-1) and missions with no
            // reputation type are skipped, because the questStates lookup below needs both a stage
            // and a type.
            if (missionKvp.Value.finished ||
                missionKvp.Value.currentStageIndex == -1 ||
                string.IsNullOrEmpty(missionKvp.Value.currentStageReputationType))
            {
                continue;
            }

            var questState = missionKvp.Value
                .questStates[missionKvp.Value.currentStageIndex]
                [missionKvp.Value.currentStageReputationType];

            if (questState.reward.heroPart != null && questState.reward.heroPart.defId == _defId)
            {
                questId = questState.defId;
                missionId = missionKvp.Value.defId;
                break;
            }
        }

        if (string.IsNullOrEmpty(questId))
            return;

        // activate header
        _goToLabel.gameObject.SetActive(true);

        var questElement = _goToElementPrefab.gameObject.InstantiateInParent<PresentationScreenGoToElement>(_goToElementsContainer, false);
        var missionProgressState = _logic.Defs.missions[missionId];
        // On click, the main screen's tasks panel is opened if closed, then the quest's mission
        // tooltip is shown.
        questElement.Init(missionProgressState.name, _spritesMap["quest_icon"], () => DoGoTo(delegate
        {
            var screen = _guiManager.TryGet<ScreenMain>();
            if (!screen.IsTasksPanelOpen())
            {
                screen.OnTasksButtonClick();
            }

            screen.TryShowMissionTooltipByQuestId(questId);
        }));
    }

    /// <summary>
    /// Finds the first current offer slot, across tiers, whose hero rewards include this hero, and
    /// records its tier, slot and type.
    /// </summary>
    void SetupGoToOffer()
    {
        if (_logic.Data.self.offers == null || _logic.Data.self.offers.current == null)
            return;

        KeyValuePair<string, string>? targetOfferTierSlot = null;
        var currentOffers = _logic.Data.self.offers.current;

        // Stays "local" unless a match sets it. At click, only "global" opens the global dialog;
        // any other value opens the local dialog for the recorded tier and slot.
        var type = "local";
        foreach (var tierKvp in currentOffers)
        {
            if (tierKvp.Value == null)
                continue;

            foreach (var offerSlotKvp in tierKvp.Value)
            {
                if (offerSlotKvp.Value != null && offerSlotKvp.Value.rewards != null &&
                    offerSlotKvp.Value.rewards.heroes != null && offerSlotKvp.Value.rewards.heroes.Any(z => z.id == _defId))
                {
                    type = offerSlotKvp.Value.type;
                    targetOfferTierSlot = new KeyValuePair<string, string>(offerSlotKvp.Value.tier, offerSlotKvp.Value.offerSlot);
                    // This break leaves only the inner loop; the check below ends the outer one.
                    break;
                }
            }

            if (targetOfferTierSlot != null)
                break;
        }

        if (targetOfferTierSlot == null)
            return;

        //activate header
        _goToLabel.gameObject.SetActive(true);

        //create element
        var element = _goToElementPrefab.gameObject.InstantiateInParent<PresentationScreenGoToElement>(_goToElementsContainer, false);
        element.Init("presentation_screen_goto_offer_label", _spritesMap["sale_icon"], () => DoGoTo(delegate
         {
             var offerDialog = _guiManager.ShowDialog<OfferDialog>();

             if (type == "global")
                 offerDialog.InitGlobal();
             else
                 offerDialog.InitLocal(targetOfferTierSlot.Value.Key, targetOfferTierSlot.Value.Value);
         }));
    }
    
    /// <summary>
    /// Links hero to event in three steps: the first chain reward listing this hero or a part of
    /// it, then a reward table containing that reward id, then the first event using that table.
    /// The button is added only if an inbox message for that event exists.
    /// </summary>
    void SetupGoToNpcChain()
    {
        var chainRewards = _logic.Defs.npcChains.rewards;
        string rewardDefId = null;
        foreach (var reward in chainRewards)
        {
            if (reward.Value.heroes != null)
            {
                foreach (var rewardHero in reward.Value.heroes)
                    if (rewardHero.defId == _defId)
                    {
                        rewardDefId = reward.Key;
                        break;
                    }
            }
            // Hero parts are keyed by hero id, and they are searched only if no whole-hero reward
            // matched in this entry.
            if (reward.Value.heroParts != null && rewardDefId == null)
            {
                foreach (var rewardHeroPart in reward.Value.heroParts)
                    if (rewardHeroPart.Key == _defId)
                    {
                        rewardDefId = reward.Key;
                        break;
                    }
            }
            if (rewardDefId != null)
                break;
        }

        if (rewardDefId == null)
            return;

        var possibleRewardTables = _logic.Defs.npcChains.rewardTables;
        // When no table contains the reward, the default pair with a null Key is passed on.
        var containingRewardTablePair = possibleRewardTables.FirstOrDefault(z => z.Value.ContainsValue(rewardDefId));
        var npcChainDefId = TryFindFirstNpcChainWithTargetRewardTableId(containingRewardTablePair.Key);

        if (npcChainDefId == null ||
            _logic.Data.self.inboxMessages.All(z => z.Value.typeValueId != npcChainDefId))
        {
            return;
        }

        // at this point we sure have an accessible event, so show tooltip and button

        //activate header
        _goToLabel.gameObject.SetActive(true);

        //create element
        var element = _goToElementPrefab.gameObject.InstantiateInParent<PresentationScreenGoToElement>(_goToElementsContainer, false);
        element.Init("presentation_screen_goto_event_label", _spritesMap["npcchain_icon"], () =>
        {
            // Re-checked at click time because the inbox may change after setup. If the message is
            // gone, the click does nothing and the screen stays open.
            if (_logic.Data.self.inboxMessages == null || _logic.Data.self.inboxMessages.All(z => z.Value.typeValueId != npcChainDefId))
                return;

            var inboxItem = _logic.Data.self.inboxMessages.FirstOrDefault(z => z.Value.typeValueId == npcChainDefId);
            DoGoTo(() => _guiManager.ShowDialog<InboxWindow>().Init(inboxItem.Value.id));
        });
    }

    /// <summary>
    /// CloseCallback is cleared first so Close does not report a plain close. In a location state
    /// the action runs at once; otherwise it runs after ReturnHome finishes.
    /// </summary>
    void DoGoTo(Action goToAction)
    {
        CloseCallback = null;
        Close();
        if(GameStateTools.IsLocation(GameStateManager.GameState))
            goToAction();
        else
            GameStateManager.ReturnHome(goToAction);
    }

    /// <summary>
    /// Returns the key of the first event with any stage difficulty that uses the table as point
    /// milestones, streak milestones or top rewards; returns null if none does.
    /// </summary>
    string TryFindFirstNpcChainWithTargetRewardTableId(string rewardTableId)
    {
        var npcChainsEvents = _logic.Defs.npcChains.events;
        foreach (var npcChainPair in npcChainsEvents)
        {
            foreach (var npcChainStage in npcChainPair.Value.stages)
            {
                foreach (var npcChainDifficulty in npcChainStage.difficulties)
                {
                    if(npcChainDifficulty.Value.pointMilestones == rewardTableId ||
                       npcChainDifficulty.Value.streakMilestones == rewardTableId ||
                       npcChainDifficulty.Value.topRewards == rewardTableId)
                    {
                        return npcChainPair.Key;
                    }

                }
            }
        }

        return null;
    }
    
    /// <summary>
    /// Enables each ability slot's help tooltip and fills the tooltip with that slot's state, type
    /// and item when it is created.
    /// </summary>
    void InitAbilitySlotClickHandlers()
    {
        List<AbilitiesSlot> slots = _heroAbilitiesSlotsController.GetSlots();
        for (var i = 0; i < slots.Count; i++)
        {
            var slot = slots[i];
            var tooltip = slot.GetComponent<ButtonHelpTooltip>();
            tooltip.enabled = true;
            // Copied per iteration because a for-loop variable is shared across iterations;
            // without the copy every closure would see slots.Count.
            var slotIndex = i;
            tooltip.OnTooltipCreated += t =>
            {
                var tooltipBehaviour = t.GetTooltipBehaviour<ExpertiseSlotTooltip>();
                tooltipBehaviour.Init(_logic, slotIndex, slot.State, slot.SlotType, slot.SlotItem, null);
            };
        }
    }

    /// <summary>
    /// Any earlier scene is destroyed first, so only one preview exists per screen.
    /// </summary>
    private void CreateHeroPreviewScene()
    {
        if (_scene != null)
        {
            DisposeScene();
        }

        _guiManager.CloseAllExcept(new List<Type> { typeof(ScreenHeroPresentation) });

        _scene = Instantiate(_previewScenePrefab);
        _guiManager.SetPresentationMode(true);
        _scene.transform.position = new Vector3(0, -2000, 0);

        var previewRenderer = _scene.GetComponent<PreviewRenderer>();

        // _spinner.SetActive is passed directly as a callback. The final callback hides the
        // spinner once the renderer reports IsLoaded, then shows the preview.
        previewRenderer.Init(_heroDef.prefabId, this.RectTransform(), new Vector3(19, 127, 352), true,
            _spinner.SetActive,
            _ =>
            {
                _spinner.SetActive(!previewRenderer.IsLoaded);
                previewRenderer.Show(true);
            }
        );
    }
	
	/// <summary>
	/// Stats are computed at maximum boost, fuse and expertise levels (the last index of each
	/// definition array), not at the hero's current levels.
	/// </summary>
	private void InitBaseStats(HeroDef def)
	{
		//Get max fuse for a hero
		var heroMaxFuseLevel = _logic.Defs.heroFuses.Length - 1;
		//Get skill max level
		var heroSkillMaxLevel = _logic.Defs.heroBoostLevels.Length - 1;
		//Get max expertise
		var heroMaxExpertiseLevel = _logic.Defs.heroExpertiseLevels.Length - 1;

		//Get hero progress stats
		ReturnType_calculateHeroStats calcHeroStats = _logic.Queries.CalculateHeroStats(
												_defId,
												heroSkillMaxLevel,
												heroMaxFuseLevel, 
												heroMaxExpertiseLevel);

		int dpsValue = DefTools.CalculateDPS(_heroDef, calcHeroStats.damage);
		int healthValue = calcHeroStats.health;
		//Set strings
		_damageDetailsValue.text = Formatter.SplitNumber(dpsValue);
		_healthDetailsValue.text = Formatter.SplitNumber(healthValue);
		//Set baseskill image
		var heroSkillDef = _logic.Defs.heroSkills[def.skillId];
		// The talent background sprite is looked up by the skill's type.
		var newSprite = _spritesMap[heroSkillDef.type];
		_heroBaseTalentBackground.sprite = newSprite;

		// Skills with effects get their description formatted with power computed at the maximum
		// fuse level; skills without effects use the plain text.
		_heroBaseTalentDescriptionValue.text = heroSkillDef.effects.Length > 0 ?
							Elravan.Locale.Locale.TryGet(heroSkillDef.desc, DefTools.CalculateSkillPowerForView(_logic, def.skillId, heroMaxFuseLevel, 0)) :
							Elravan.Locale.Locale.TryGet(heroSkillDef.desc);
    }

	/// <summary>
	/// Hides the container when there are no slots. Each owned slot is filled; the first unowned
	/// slot gets a locked layout showing the fuse level that unlocks it.
	/// </summary>
	private void InitTalentsSlots(HeroBoostData data)
	{
		if (data == null || data.skillSlots == null || data.skillSlots.Length <= 0)
		{
			_skillsSlotsContainer.gameObject.SetActive(false);
			return;
		}

		for (var i = 0; i < _skillSlotItems.Length; i++)
		{
			if (data.skillSlots.Length <= i)
			{
				// Finds the first fuse level whose skillSlots equals i + 1. For example, with one
				// owned slot and i = 1, a first match at heroFuses[3] gives 3. With no match,
				// index ends equal to the array length.
				var heroFuseLevelDefs = _logic.Defs.heroFuses;
				var index = 0;
				foreach (var heroFuseLevelDef in heroFuseLevelDefs)
				{
					if (heroFuseLevelDef.skillSlots == i + 1)
						break;
					index++;
				}

				_skillSlotItems[i].SetLayout(string.Empty, -1, -1, string.Empty, index);
				// Returning here leaves every later slot item in its prefab state.
				return;
			}
			else
			{
				var def = _logic.Defs.heroSkills[data.skillSlots[i].skillId];
				var input = HeroSkillsExtension.GetSkillDescription(data.skillSlots[i].skillId, data.skillSlots[i].level, true, _logic);
				_skillSlotItems[i].SetLayout(input, data.skillSlots[i].level, _logic.Queries.GeHeroSkillMaxLevel(data.skillSlots[i].skillId), def.type);
			}
		}
	}

    private void DisposeScene()
    {
        // The resource is released before the scene object is destroyed.
        if (_heroResource != null)
            _heroResource.Dispose();

        _heroResource = null;

        if (_scene == null)
            return;

        Destroy(_scene);
    }

    protected override void OnDispose()
    {
        // The base call runs on every dispose; only the code after the guard runs once.
        base.OnDispose();

        if (_disposed)
            return;

        _disposed = true;

        DisposeScene();

        // Leaving presentation mode and showing the GUI again undoes the state set up in
        // CreateHeroPreviewScene.
        _guiManager.SetPresentationMode(false);
        _guiManager.ShowGui(_dataCenter);
	}

	/// <summary>
	/// Always true, so this screen is placed in its own canvas.
	/// </summary>
	public override bool InOwnCanvas()
	{
		return true;
    }

	public override void Close()
	{
		// The callback runs after the base close, and only if DoGoTo has not cleared it.
		base.Close();

	    if (CloseCallback != null)
	        CloseCallback();
    }
}
