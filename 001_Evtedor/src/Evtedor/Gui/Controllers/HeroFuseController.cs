/*
 * Drives the fuse tab of a hero boost dialog. For the selected hero it shows current and
 * next-fusion health, DPS and skill power, lists the required materials with owned counts, prices
 * the fusion in bucks, and enables either the fuse button or a tooltip that explains the block.
 * UpdateFuseContent resets _currentFuseState to CanFuse. It then sets MaxFuse itself, and
 * UpdateFuseElements may downgrade the state to NoMaterials or LowLevel. UpdateFuseResult and
 * OnFuseBlockedClicked then read this shared state. FuseHero charges the price and runs the fuse
 * command, and its callback refreshes the tab.
 */
namespace Evtedor.Gui.Controllers
{
    using Elravan.Gui;
    using Elravan.Locale;
    using Evtedor.Fx.Chest;
    using Evtedor.Gui.Controllers.Elements;
    using Evtedor.Gui.Controllers.Heroes.Select;
    using Evtedor.Gui.Data;
    using Evtedor.Gui.Data.Heroes;
    using Evtedor.Models;
    using Evtedor.Services.ViewServices;
    using Evtedor.SharedLogic;
    using Evtedor.Statistic;
    using Evtedor.Statistic.Events;
    using Evtedor.Tools;
    using Evtedor.Utils;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// A boost-dialog tab whose displayed state is rebuilt by UpdateFuseContent each time the hero
    /// changes or a fuse completes.
    /// </summary>
    public class HeroFuseController : HeroBoostDialogContent
    {
        [SerializeField]
        private GameObject _fuseResult;
        [SerializeField]
        private PriceElement _fusePriceElement;
        [SerializeField]
        private Transform _fuseItemsContainer;
        [SerializeField]
        private GameObject _fuseItemPrefab;
        [SerializeField]
        private GameObject _fuseButton;
        [SerializeField]
        private Text _fuseLockedDescriptionText;
        [SerializeField]
        private ScrollRect _fuseScrollRect;
        [SerializeField]
        private TextValuesAssigner _healthRise;
        [SerializeField]
        private TextValuesAssigner _damageRise;
        [SerializeField]
        private Text _skillRiseDescText;
        [SerializeField]
        private Color _skillColor;

        /// <summary>
        /// Row objects created from _fuseItemPrefab. The list is created on the first refresh, and
        /// on later refreshes its rows are destroyed and the list is cleared.
        /// </summary>
        private List<BoostHeroDialogFuseElement> _fuseElements;
        /// <summary>
        /// Why fusing is blocked, or CanFuse. When several reasons apply, the last one assigned
        /// during a refresh wins, so LowLevel overrides NoMaterials.
        /// </summary>
        private FuseState _currentFuseState;

        [SerializeField]
        public ButtonHelpTooltip _fuseDisabledTooltip;

        private HeroDisabler _heroDisabler;

        public override void InitContent (int HeroId)
        {
            // Tab initialisation is simply a full refresh for the given hero.
            this.UpdateFuseContent(HeroId);
        }

        public override void SetEnv(int heroId, IGuiManager guiManager, Services.ModelServices.IDataCenter data, ISharedLogic logic, HeroSelectionDialog heroSelectionDialog)
        {
            // Assigned before base.SetEnv so that GetHeroDisabler already returns this
            // fuse-specific disabler during and after the base setup.
            _heroDisabler = new FuseTabHeroDisabler(logic);
            base.SetEnv(heroId, guiManager, data, logic, heroSelectionDialog);
        }

        public override HeroDisabler GetHeroDisabler()
        {
           return _heroDisabler;
        }

        void OnFuseElementSelect (BoostHeroDialogFuseElement element, BoostHeroNotAvailableTooltip fuseTooltip)
        {
            // Looks up the clicked material's consumable definition to get its display name for
            // the tooltip title.
            var def = this._logic.Defs.heroBoostConsumables[element.DefId];

            var isCraftable = this._logic.Queries.IsCraftable(element.DefId);

            // Materials that cannot be crafted get a tooltip whose action just closes the boost
            // dialog, with text pointing the player to fighting.
            if (!isCraftable)
            {
                fuseTooltip.Init(Locale.TryGet(def.name),
                    () =>
                        {
                            _guiManager.TryGet<BoostHeroDialog>(dialog => dialog.Close());
                        },
					Locale.TryGet("get_fuse_material_fighting"));

                return;
            }

            // Craftable materials instead open the workshop on its Craft tab for this definition.
            var action = new Action(() => TransitHandler.GoToWorkshop<BoostHeroDialog>(this._dataCenter, this._guiManager, element.DefId, WorkshopDialog.WorkshopTabs.Craft));

            fuseTooltip.Init(Locale.TryGet(def.name), action, Locale.TryGet("get_fuse_material_crafting"));
        }

        public void UpdateFuseContent(int heroId)
        {
            // Reset first so a state left over from the previous hero never leaks into this
            // refresh.
            this._currentFuseState = FuseState.CanFuse;

            var heroDisabler = GetHeroDisabler();

            // Computed before _heroId is reassigned. It can be cleared further by
            // UpdateFuseElements through the ref parameter.
            var isAvailableHero = IsHeroDefined && !heroDisabler.IsDisabled(heroId);

            this._heroId = heroId;
            this._fuseResult.gameObject.SetActive(IsHeroDefined);

            if (IsHeroDefined)
            {
			    var hero = this._logic.Data.self.heroes[this._heroId];
			    // fusionCounter indexes heroFuses, so reaching the last index means no further
			    // fusion exists. With 6 entries, a counter of 5 gives MaxFuse.
			    if (hero.fusionCounter == this._logic.Defs.heroFuses.Length - 1)
                {
                    this._currentFuseState = FuseState.MaxFuse;
                }

                // The locked description appears only when the hero is disabled and also at max
                // fusion. Its text always comes from the disabler's reason key.
                this._fuseLockedDescriptionText.gameObject.SetActive(heroDisabler.IsDisabled(heroId) && this._currentFuseState == FuseState.MaxFuse);
                this._fuseLockedDescriptionText.text = Locale.TryGet( heroDisabler.HeroCardReasonLocaleKey(heroId) );
            }
            else
            {
                this._fuseLockedDescriptionText.gameObject.SetActive(false);
            }

            // Must run before the button and tooltip are toggled, because it may set
            // isAvailableHero to false and change the state for NoMaterials or LowLevel.
            this.UpdateFuseElements(ref isAvailableHero);
            this.UpdateFuseResult();

            this._fuseButton.SetActive(isAvailableHero);

            // The blocked-fuse tooltip appears only when fusing is unavailable for a reason other
            // than max fusion.
            _fuseDisabledTooltip.gameObject.SetActive(!isAvailableHero && !(this._currentFuseState == FuseState.MaxFuse));
        }

        private void UpdateFuseResult()
        {
            if (IsHeroDefined)
            {
                var hero = this._logic.Data.self.heroes[this._heroId];
                var heroDef = this._logic.Defs.heroes[hero.defId];
                var skillDef = this._logic.Defs.heroSkills[heroDef.skillId];

                // A missing expertise level is passed to the stats query as -1.
                int expertiseLevel = hero.expertiseLevel.HasValue
                    ? hero.expertiseLevel.Value
                    : -1;

                var heroStats = this._logic.Queries.CalculateHeroStats(hero.defId, hero.level, hero.fusionCounter,
                    expertiseLevel);

                // Each list holds the current value and, unless at max fusion, the next-fusion
                // value. TextValuesAssigner receives one or two strings accordingly.
                var healthList = new List<string>();
                healthList.Add(heroStats.health.ToString());
                var damageList = new List<string>();
                damageList.Add(DefTools.CalculateDPS(heroDef, heroStats.damage).ToString());
                if (this._currentFuseState != FuseState.MaxFuse)
                {
                    var nextFuseStats = this._logic.Queries.CalculateHeroStats(hero.defId, hero.level,
                        hero.fusionCounter + 1, expertiseLevel);
                    healthList.Add(nextFuseStats.health.ToString());
                    damageList.Add(DefTools.CalculateDPS(heroDef, nextFuseStats.damage).ToString());

                    // During the "heroFuse0" tutorial stage the price is shown as free. FuseHero
                    // matches this by skipping payment.
                    if (this._logic.Data.self.tutorialStage == "heroFuse0")
                    {
                        this._fusePriceElement.Init(null, Locale.TryGet("free"));
                    }
                    else
                    {
                        // The cost comes from the next fusion step's definition, not the current
                        // one.
                        var expertiseDef = this._logic.Defs.heroFuses[hero.fusionCounter + 1];
                        int price = expertiseDef.bucksCost;

                        if (this._logic.Queries.Heroes.CheckRareHero(hero.defId))
                        {
                            // Rare heroes scale the cost, and the int cast truncates. For example,
                            // 150 bucks with a coefficient of 1.25 gives 187.5, so 187.
                            price = (int)(price*this._logic.Defs.rareHeroesSettings.rareHeroCoefs.fuseCoef);
                        }
                        // The third argument flags the price when the player's bucks fall short of
                        // it.
                        this._fusePriceElement.Init(null, price, this._dataCenter.PlayerModel.Resources["bucks"] < price);
                    }
                }

                string skillEffectDesc = GetSkillProfitDescription(heroDef.skillId);
                // A hero with a rare skill gets its description on a second line below the main
                // skill.
                if (hero.rareSkillId != null)
                {
                    skillEffectDesc += "\n";
                    skillEffectDesc += GetSkillProfitDescription(hero.rareSkillId);
                }

                this._skillRiseDescText.text = skillEffectDesc;

                this._healthRise.SetValues(healthList.ToArray());
                this._damageRise.SetValues(damageList.ToArray());
            }
        }

        private string GetSkillProfitDescription(string skillId)
        {
            var hero = _logic.Data.self.heroes[_heroId];
            var skillDef = this._logic.Defs.heroSkills[skillId];
            // Only skills with effects have a power number to insert into the localized
            // description. Other skills use the description as is.
            if (skillDef.effects.Length > 0)
            {
                var currentPower = (DefTools.CalculateSkillPowerForView(
                    this._logic, skillId, hero.fusionCounter)).ToString();
                if (this._currentFuseState != FuseState.MaxFuse)
                {
                    var next = this._currentFuseState == FuseState.MaxFuse
                                   ? string.Empty
                                   : " -> " +
                                     DefTools.CalculateSkillPowerForView(
                                         this._logic, skillId, hero.fusionCounter + 1).ToString();

                    // Outside max fusion the power is shown as a coloured "(current -> next)"
                    // pair, e.g. "(12 -> 15)", which becomes the format argument of the
                    // description.
                    currentPower = "<color="+ _skillColor.ColorToHex() + ">" + "(" + currentPower +
                                   next + ")" + "</color>";
                }
                return Locale.TryGet(skillDef.desc, currentPower);
            }

            return Locale.TryGet(skillDef.desc);
        }

        private void UpdateFuseElements(ref bool enableFuse)
        {
		    if (this._fuseElements == null)
		    {
		        this._fuseElements = new List<BoostHeroDialogFuseElement> ();
		    }
		    else
		    {
		        foreach (var element in this._fuseElements)
		        {
		            // Detaching before Destroy removes the row from the container at once, because
		            // Unity defers the actual destruction to the end of the frame.
		            element.transform.SetParent (null);
		            Destroy (element.gameObject);
		        }
		        this._fuseElements.Clear ();
            }
		
		    // Old rows are cleared even when no hero is selected, leaving an empty list.
		    if (this._heroId < 0)
		    {
		        return;
		    }

		    var hero = this._logic.Data.self.heroes[this._heroId];
		    var entries = this.CollectFuseElements ();

		    // An empty material list counts as enough, so max-fused heroes never reach
		    // NoMaterials.
		    if (!this.EnoughElements (entries))
		    {
		        this._currentFuseState = FuseState.NoMaterials;
                enableFuse = false;
		    }

		    foreach (var entry in entries)
		    {
                var element = this._fuseItemPrefab.InstantiateInParent<BoostHeroDialogFuseElement>(this._fuseItemsContainer, false);
		        this._fuseElements.Add(element);
		        element.Init(entry, this.OnFuseElementSelect);
		    }

            // Scrolling is enabled only when there are more than four rows.
            this._fuseScrollRect.enabled = this._fuseElements.Count > 4;

            // The level check allows one level below the stated requirement. With a required level
            // of 20, a hero at level 18 gives 19 > 18, which is LowLevel, while a hero at level 19
            // passes.
            if (hero.fusionCounter < this._logic.Defs.heroFuses.Length - 1 
                && (this._logic.Defs.heroFuses[hero.fusionCounter + 1].restriction.heroLevel.level - 1 > hero.level))
            {
                this._currentFuseState = FuseState.LowLevel;
                enableFuse = false;
            }
        }

        public void FuseHero()
        {
            // During the tutorial stage the fusion runs without charging anything, matching the
            // "free" price label.
            if (this._logic.Data.self.tutorialStage == "heroFuse0")
            {
                this.DoFuseHero(this._heroId, false);
                return;
            }

            // The price is recomputed exactly as in UpdateFuseResult, so the amount charged equals
            // the amount shown.
            var hero = this._logic.Data.self.heroes[this._heroId];
            var expertiseDef = this._logic.Defs.heroFuses[hero.fusionCounter + 1];
            var price = expertiseDef.bucksCost;

            if (this._logic.Queries.Heroes.CheckRareHero(hero.defId))
            {
                price = (int)(price*this._logic.Defs.rareHeroesSettings.rareHeroCoefs.fuseCoef);
            }

            var resourcesToSpend = new PlayerResources();
            resourcesToSpend.SetResource("bucks", price);

            ResourceSpendTool.Process(
                resourcesToSpend,
                _guiManager,
                _dataCenter.PlayerModel.GetResourcesCost,
                _dataCenter.PlayerModel.Resources,
                (enough, builders) =>
                    {
                        // The callback receives whether the player's bucks covered the price. When
                        // they did not, DoFuseHero is told to spend real resources. The final
                        // argument closes all dialogs.
                        this.DoFuseHero(this._heroId, !enough);
                    },
                _guiManager.CloseAllDialogs);
        }

        private void DoFuseHero(int heroId, bool spendReal)
        {
            var hero = this._logic.Data.self.heroes[heroId];

            // The statistics event is created before the command so ReasonSubType records the
            // fusion counter from before the fuse.
            var upgradeEvent = StatisticSystem.CreateEvent<HeroUpgradeEvent>(false);
            upgradeEvent.ReasonType = "Fuse";
            upgradeEvent.ReasonSubType = hero.fusionCounter.ToString();
            // Converts the pre-fuse expertise level to a one-based value, so null gives 0 and 2
            // gives 3. It is then compared after the fuse by CheckSendExpertiseEvent.
            var prevExpertiseLevel = hero.expertiseLevel.GetValueOrDefault(-1) + 1;
		
            // Everything in the callback runs after the command completes. SetData therefore
            // captures the hero's post-fuse data, and the tab refresh shows the new state.
            this._logic.Commands.FuseHero(heroId, spendReal, ()=>
		    {
                upgradeEvent.SetData (hero);
                StatisticSystem.SendEvent (upgradeEvent);

			    CheckSendExpertiseEvent(prevExpertiseLevel);

			    this.UpdateContent();
                AddHeroFuseManager acm = new AddHeroFuseManager(_logic, _guiManager, _dataCenter);
                acm.Init(heroId);
		    });
        }

        public override IComparer<ScreenHeroSelectData> GetHeroComparer()
        {
            // Orders heroes with the fuse disabler's verdict. A null hero id or a missing disabler
            // counts as not disabled.
            return new BoostHeroComparer((heroId)=>
                heroId != null && this._heroDisabler != null && this._heroDisabler.IsDisabled(heroId));
        }
		
        public void Init()
        {
            // Unsubscribing first keeps a single handler registered even when Init is called
            // repeatedly.
            this._fuseDisabledTooltip.OnTooltipCreated -= this.OnFuseBlockedClicked;
            this._fuseDisabledTooltip.OnTooltipCreated += this.OnFuseBlockedClicked;
        }

        private void OnFuseBlockedClicked(HelpTooltip tooltip)
        {
            var boostTooltip = tooltip.GetTooltipBehaviour<BoostHeroNotAvailableTooltip>();

            // The tooltip content depends on the state computed by the last UpdateFuseContent.
            // CanFuse configures nothing.
            switch (this._currentFuseState)
            {
                case FuseState.MaxFuse:
                    this._fuseLockedDescriptionText.color = Color.red;
                    // Flashes the locked description red, and the coroutine restores white after
                    // two seconds.
                    StartCoroutine(OnMaxFuseBlockedClicked());
                    break;
                case FuseState.LowLevel:
                    var hero = this._logic.Data.self.heroes[this._heroId];
                    var expertiseDef = this._logic.Defs.heroFuses[hero.fusionCounter + 1];
                    // Shows the required level from the next fusion step, and the action switches
                    // the open boost dialog to its Boost tab for the same hero.
                    boostTooltip.Init(
                        Locale.TryGet("hero_boost_dialog_low_level_for_fuse",
                            expertiseDef.restriction.heroLevel.level),
                        () => {
                            this._guiManager.TryGet<BoostHeroDialog>(dialog => 
                                {dialog.Init(this._heroId, BoostHeroDialog.DialogTab.Boost);});});
                    break;
                case FuseState.NoMaterials:
                    Action action;
                    // Owning a "medalChest" entry sends the player to the hero-select screen
                    // showing that chest. Otherwise the action opens the premium market at it.
                    var chestsExists = this._logic.Data.self.chests != null &&
                                       this._logic.Data.self.chests.ContainsKey("medalChest");
                    if (chestsExists)
                    {
                        action = new Action(() =>
                        {
                            this._guiManager.TryGet<BoostHeroDialog>(dialog => dialog.Close());
                            var actionModelMedalChest = new HeroActionData
                                                                {Type = HeroActionType.Base, MapId = _logic.Data.map.id};
                            var sc = _guiManager.TryGetOrCreate<ScreenHeroSelect>(DisplayMode.Screen);
			    sc.Init (actionModelMedalChest, true, true, null, false, HeroDisablerAdapterUtils.GetOldfasionDisabler(GetHeroDisabler()));
			    sc.ShowItem("medalChest");
                        });
                    }
                    else
                    {
                        action = new Action(() =>
                        {
                            this._guiManager.TryGet<BoostHeroDialog>(dialog => dialog.Close());
                            this._guiManager.TryGetOrCreate<ScreenPlayerMarket>(DisplayMode.Screen).Init(MarketType.Premium, "medalChest");
                        });
                    }
                    boostTooltip.Init(Locale.TryGet("hero_boost_dialog_not_enought_materials_for_fuse"), action);
                    break;
            }
        }

        private IEnumerator OnMaxFuseBlockedClicked()
        {
            yield return new WaitForSeconds(2f);
            this._fuseLockedDescriptionText.color = Color.white;
        }

		public List<ConsumableEntry> CollectFuseElements ()
		{
		    var collection = new List<ConsumableEntry>();

            var hero = this._logic.Data.self.heroes[_heroId];
            // Returns an empty list at max fusion, because there is no next step to read materials
            // from.
            if (hero.fusionCounter >= this._logic.Defs.heroFuses.Length - 1)
            {
                return collection;
            }

		    var heroDef = this._logic.Defs.heroes[hero.defId];
            
		    var isRare = this._logic.Queries.Heroes.CheckRareHero(hero.defId);
            var expertiseDef = this._logic.Defs.heroFuses[hero.fusionCounter + 1];
            var heroSkillType = this._logic.Defs.heroSkills[heroDef.skillId].type;

            // Materials are keyed by the type of the hero's base skill. If the next step lists
            // none for that type, the list stays empty.
            if (expertiseDef.materials.ContainsKey(heroSkillType))
            {
                var materials = expertiseDef.materials[heroSkillType];

                var boostsCollection = this._logic.Data.self.heroBoostConsumables;
                var defs = this._logic.Defs.heroBoostConsumables;

                foreach (var pair in materials)
                {
                    // Materials the player has never owned count as 0.
                    var count = boostsCollection != null && boostsCollection.ContainsKey(pair.Key)
                                    ? boostsCollection[pair.Key]
                                    : 0;

                    // Rare heroes scale required amounts with the same coefficient as the price,
                    // truncating. For example, 5 with a coefficient of 1.5 gives 7.
                    var entry = new ConsumableEntry()
                        {
                            DefId = pair.Key,
                            IconId = defs[pair.Key].icon,
                            AvailableCount = count,
                            RequairedCount = isRare
							? (int)(pair.Value * this._logic.Defs.rareHeroesSettings.rareHeroCoefs.fuseCoef)
							: pair.Value
                        };

                    collection.Add(entry);
                }
            }
		
		    return collection;
        }

        private bool EnoughElements(List<ConsumableEntry> list)
        {
            foreach (var entry in list)
            {
                // Stops at the first material whose owned count is below its required count.
                if (entry.AvailableCount < entry.RequairedCount)
                {
                    return false;
                }
            }
		
		    return true;
        }

        /// <summary>
        /// Why the fuse tab allows or blocks fusing. OnFuseBlockedClicked chooses the tooltip from
        /// this value.
        /// </summary>
        public enum FuseState
        {
            CanFuse,
            LowLevel,
            MaxFuse,
            NoMaterials,
        }
    }
}
