/*
 * Drives the hero skill-slot tab, which unlocks a slot by sacrificing heroes for bucks, rolls a
 * pending random skill and places it into one of the first two slots. CheckState picks the
 * controller state from the hero's fusion counter and any pending skill. UpdateApplyDataLayout
 * then fills the slot views and the reroll price, and starts a delayed button glow. Every logic or
 * server command here takes UpdateContent, directly or inside its callback, so the view is rebuilt
 * from _logic.Data after each change. Statistic events are built before a command runs and sent
 * only from its completion callback.
 */
using System.Collections;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Fx.Chest;
using Evtedor.Models;
using Evtedor.Services.ViewServices;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Tools;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using Evtedor.SharedLogic;
using Evtedor.Extension;
using Evtedor.Gui.Data;
using Evtedor.Gui.Data.Heroes;
using Evtedor.Tutorial;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class HeroSkillSlotsController : SacrificeHeroesForStarsController
    {
        [SerializeField] SkillSlotItem _newSlotSkill;
        [SerializeField] SkillSlotItem[] _skillSlots;
        [SerializeField] Button[] _slotButtons;
        [SerializeField] GameObject _oldPriceCross;
        [SerializeField] Text _newPriceText;
        [SerializeField] Text _changeSkillPrice;
        [SerializeField] GameObject _skillDescGlow;
        [SerializeField] Material _buttonGlowMaterial;
        [SerializeField] GameObject _discountTag;


        public override void SetEnv(int heroId, IGuiManager guiManager, Services.ModelServices.IDataCenter data, ISharedLogic logic, HeroSelectionDialog heroSelectionDialog)
        {
            // _heroDisabler is assigned first, so it is already set when base.SetEnv runs.
            _heroDisabler = new SkillsTabHeroDisabler(logic);
            base.SetEnv(heroId, guiManager, data, logic, heroSelectionDialog);
        }

        protected override void UpdateApplyDataLayout()
        {
            // Stops any pending GlowButtons coroutine and clears the glow materials, so each
            // rebuild starts without glow. Glow comes back only outside the skills2 tutorial
            // stage.
            this.StopAllCoroutines();
            _skillDescGlow.SetActive(false);
            foreach (var button in _slotButtons)
            {
                button.GetComponent<Image>().material = null;
            }


            Hero hero = _logic.Data.self.heroes[_heroId];
            // The pending skill is dereferenced without a null check, so hero.notAppliedSlotSkill
            // must be set here. CheckState reports HasNotAppliedData in exactly that case.
            lanvetor.evtedor.defData.HeroSkillDef skillDef = _logic.Defs.heroSkills[hero.notAppliedSlotSkill.skillId];

            var description = hero.notAppliedSlotSkill.skillId.GetSkillDescription(hero.notAppliedSlotSkill.level, true, _logic);
            _newSlotSkill.SetLayout(description, hero.notAppliedSlotSkill.level, _logic.Queries.GeHeroSkillMaxLevel(hero.notAppliedSlotSkill.skillId), skillDef.type);        

            // The index i runs on through three loops: filled slots, then unlocked empty slots,
            // then locked slots up to maxSkillSlots. Example: 1 filled slot, GetHeroSlotsCount
            // returning 2 and maxSkillSlots 3 give index 0 filled, index 1 shown as an empty
            // "skill_slot" and index 2 locked with a cost.
            int i = 0;
            if (hero.skillSlots != null)
            {
                for (i = 0; i < hero.skillSlots.Length; i++)
                {
                    skillDef = _logic.Defs.heroSkills[hero.skillSlots[i].skillId];
                    description = hero.skillSlots[i].skillId.GetSkillDescription(hero.skillSlots[i].level, true, _logic);
                    _skillSlots[i].SetLayout(description, hero.skillSlots[i].level, _logic.Queries.GeHeroSkillMaxLevel(hero.skillSlots[i].skillId), skillDef.type);
                    _slotButtons[i].gameObject.SetActive(true);
                }
            }
           
            // Unlocked but empty slots pass level and max level -1 and an empty type, and their
            // buttons stay clickable.
            for (; i < _logic.Queries.GetHeroSlotsCount(hero.fusionCounter); i++)
            {
                _skillSlots[i].SetLayout(Locale.TryGet("skill_slot"), -1, -1, string.Empty);
                _slotButtons[i].gameObject.SetActive(true);
            }
            
            int slotsCount = _logic.Defs.skillSlotsSettings.maxSkillSlots;
            var heroFuseDefs = _logic.Defs.heroFuses;


            // Locked slots get no text and hidden buttons, and only show how many fuse steps
            // unlock them.
            for (;i < slotsCount; i++)
            {
                int cost = 0;

                // The cost counts the heroFuses entries before the first one whose skillSlots
                // equals the slot number i + 1. If the third entry has skillSlots 2, slot index 1
                // gets cost 2. If no entry matches, the cost equals the number of entries.
                foreach (var heroFuseDef in heroFuseDefs)
                {
                    if (heroFuseDef.skillSlots == (i + 1))
                        break;
                    cost++;
                }

                _skillSlots[i].SetLayout(string.Empty, -1, -1, string.Empty, cost);
                _slotButtons[i].gameObject.SetActive(false);
            }

            _oldPriceCross.gameObject.SetActive(false);
            _newPriceText.gameObject.SetActive(false);

            // In the skills2 tutorial stage the reroll is shown as free, with no discount display
            // and no glow. ChangeNewSlotSkill also skips payment in that stage.
            if (_logic.Data.self.tutorialStage == "skills2")
            {
                _changeSkillPrice.text = "0";
            }
            else
            {
                var price = GetSkillChangePrice();
                _changeSkillPrice.text = price.ToString();

                // The crossed old price and the new price appear only when an active sale actually
                // lowers the price.
                var discountPrice = GetDiscountedSkillChangePrice(price);
                if (discountPrice != price)
                {
                    _oldPriceCross.gameObject.SetActive(true);
                    _newPriceText.gameObject.SetActive(true);
                    _newPriceText.text = discountPrice.ToString();
                }

                _skillDescGlow.SetActive(true);
                StartCoroutine(GlowButtons());
            }
            // The discount tag depends only on whether a skill rerandom sale is active, so it can
            // show even during the skills2 stage.
            _discountTag.gameObject.SetActive(_dataCenter.SalesModel.GetActiveSkillRerandomSale() != null);
        }

        /// <summary>
        /// After one second, applies the glow material to every slot button. The next
        /// UpdateApplyDataLayout call cancels it through StopAllCoroutines.
        /// </summary>
        private IEnumerator GlowButtons()
        {
            yield return new WaitForSeconds(1);
            foreach (var button in _slotButtons)
            {
                button.GetComponent<Image>().material = _buttonGlowMaterial;
            }
            yield break;
        }

        /// <summary>
        /// The price is indexed by how many times this hero's skill has been changed, with null
        /// counting as 0. For example, skillSlotChangeNumber 2 reads skillChangeCosts[2].
        /// </summary>
        private int GetSkillChangePrice()
        {
            var hero = _logic.Data.self.heroes[_heroId];

            int skillsChangeTimes = 0;
            if (hero.skillSlotChangeNumber.HasValue)
                skillsChangeTimes = hero.skillSlotChangeNumber.Value;

            int price = _logic.Defs.skillSlotsSettings.skillChangeCosts[skillsChangeTimes];

            return price;
        }

        /// <summary>
        /// The discount is a percentage, and the int cast truncates the result. For example, price
        /// 150 with discount 25 gives 0.75 * 150 = 112.5, shown as 112. With no active sale the
        /// default price is returned unchanged.
        /// </summary>
        private int GetDiscountedSkillChangePrice(int defaultPrice)
        {
            var sale = _dataCenter.SalesModel.GetActiveSkillRerandomSale();
            if (sale != null)
            {
                return (int)((1f - (sale.type.skillRerandom.discount / 100f)) * defaultPrice);
            }

            return defaultPrice;
        }

        /// <summary>
        /// The state is checked in priority order. No hero gives NoHero. A hero with zero slots for
        /// its fusion counter gives InvalidHero. A pending skill gives HasNotAppliedData. Otherwise
        /// CheckSelection decides.
        /// </summary>
        protected override void CheckState()
        {
            if (IsHeroDefined)
            {
                var hero = _logic.Data.self.heroes[_heroId];
                if (_logic.Queries.GetHeroSlotsCount(hero.fusionCounter) == 0)
                {
                    _state = ControllerState.InvalidHero;
                    return;
                }

                if (hero.notAppliedSlotSkill != null)
                {
                    _state = ControllerState.HasNotAppliedData;
                    return;
                }

                CheckSelection();
            }
            else
            {
                _state = ControllerState.NoHero;
            }
        }
        protected override void GoToNotAvailable()
        {
            // A hero with no slots is sent to the Fuse tab to raise its fusion. Any other
            // unavailable state asks the dialog to change the hero.
            if (_state == ControllerState.InvalidHero) 
            {
                _guiManager.TryGet<BoostHeroDialog>(
                    dialog => dialog.Init(_heroId, BoostHeroDialog.DialogTab.Fuse));
            }
            else
            {
                _guiManager.TryGet<BoostHeroDialog>(
                    dialog => dialog.OnChangeHeroClicked());
            }
        }

        public override void SacrificeHeroes()
        {
            // Nothing happens with an empty selection, or when HasWarHeroesInSelectedSacrifices
            // returns true. Otherwise a confirmation naming the target hero in genitive form is
            // shown, and the purchase runs only on yes.
            if (_selectedSacrifices.Value.Length > 0)
            {
                if (HeroBoostDialogContent.HasWarHeroesInSelectedSacrifices(_dataCenter, _guiManager,
                    _selectedSacrifices.Value))
                    return;

                SimpleDialog dialog = _guiManager.ShowDialog<SimpleDialog>();
                Hero hero = _logic.Data.self.heroes[_heroId];
                dialog.InitYesNoDialogWithArgs(
                    "boost_hero_dialog_sacrifice_title",
                    "boost_hero_dialog_warning_heroes_for_skill_slot_selected", 
                    "ok_button", 
                    "cancel_button",
                    Locale.TryGet(_logic.Defs.heroes[hero.defId].name + "_genitive"));
                dialog.OnYesCallback += DoBuySkillSlot;
            }
        }

        void DoBuySkillSlot()
        {
            // Only the "bucks" entry of GetBuyCost (skillSlotCost) is charged, so that dictionary
            // must contain the key.
            var cost = new PlayerResources();
            var buyPrices = GetBuyCost();
            cost.SetResource("bucks", buyPrices["bucks"]);

            ResourceSpendTool.Process(cost, _guiManager, _dataCenter.PlayerModel.GetResourcesCost,
                _dataCenter.PlayerModel.Resources, (enough, builders) =>
                {
                    var hero = _logic.Data.self.heroes[_heroId];
                    // Tags events with the target hero's 1-based level. For example, defId "x",
                    // level 4 and fusionCounter 2 give "x_lvl_5_rank_2".
                    var reason = string.Format("{0}_lvl_{1}_rank_{2}", hero.defId, hero.level + 1, hero.fusionCounter);

                    // Sacrificed heroes' data is read into events before the sacrifice command
                    // runs, and the events are sent only once it calls back.
                    List<HeroSpentEvent>  stats = new List<HeroSpentEvent>();
                    foreach (var heroId in _selectedSacrifices.Value)
                    {
                        var sacrifiedHero = _logic.Data.self.heroes[heroId];
                        var heroSpentEvent = StatisticSystem.CreateEvent<HeroSpentEvent>();
                        heroSpentEvent.ReasonType = "SlotSkill";
                        heroSpentEvent.ReasonSubType = reason;
                        heroSpentEvent.HeroId = sacrifiedHero.defId;
                        heroSpentEvent.HeroLevel = sacrifiedHero.level + 1;
                        heroSpentEvent.HeroRank = sacrifiedHero.fusionCounter;
                        
                        stats.Add(heroSpentEvent);
                    }

                    // The flag passed to the command is the inverse of the enough value reported
                    // by ResourceSpendTool.
                    _logic.Commands.SacrificeHeroesForSkillSlot(_heroId, _selectedSacrifices.Value,
                        !enough, () =>
                        {
                            foreach (var heroSpentEvent in stats)
                            {
                                StatisticSystem.SendEvent(heroSpentEvent);
                            }
                            UpdateContent();
                        });
                }, _guiManager.CloseAllDialogs);
        }

        public void ChangeNewSlotSkill()
        {
            // Outside skills2, the reroll is charged in the "real" resource at the discounted
            // price after SpeedupDialog confirmation. In skills2 it is requested directly at no
            // cost.
            if (_logic.Data.self.tutorialStage != "skills2")
            {
                var cost = new PlayerResources();
                var price = GetSkillChangePrice();
                var discount = GetDiscountedSkillChangePrice(price);
                cost.SetResource("real", discount);

                SpeedupDialog.ConfirmBuy(_dataCenter, _logic, _guiManager, cost,
                    new StringsEntry("hero_skill_slots_tab_title", "hero_skill_slot_random_refresh_confirm"), () =>
                    {
                        _logic.ServerCommands.ChangeRandomSlotSkill(_heroId, UpdateContent);
                    });
            }
            else
            {
                _logic.ServerCommands.ChangeRandomSlotSkill(_heroId, UpdateContent);
            }
        }

        /// <summary>
        /// Only slot indices 0 and 1 have public entry points.
        /// </summary>
        public void ApplySkillToSlot1()
        {
            ApplySkillToSlot(0);
        }

        public void ApplySkillToSlot2()
        {
            ApplySkillToSlot(1);
        }

        void ApplySkillToSlot(int slotIdx)
        {
            var hero = _logic.Data.self.heroes[_heroId];

            var upgradeEvent = StatisticSystem.CreateEvent<HeroUpgradeEvent>();
            upgradeEvent.ReasonType = "SlotSkill";
            // The slot skills are recorded before the change, and SetData(hero) in the callback
            // adds the state after it.
            upgradeEvent.ReasonSubType = upgradeEvent.GetHeroSlotSkills(hero);
            // A null expertise level becomes 0 and level 3 becomes 4, giving the previous level
            // CheckSendExpertiseEvent compares against.
            var prevExpertiseLevel = hero.expertiseLevel.GetValueOrDefault(-1) + 1;
            _logic.Commands.SetSkillIntoSlot(_heroId, slotIdx, () =>
            {
                upgradeEvent.SetData(hero);
                StatisticSystem.SendEvent(upgradeEvent);
                CheckSendExpertiseEvent(prevExpertiseLevel);
                UpdateContent();
                ShowTalantEffect(slotIdx);
            });
        }

        void ShowTalantEffect(int skillSlotId)
        {
            var talantEffectManager = new AddHeroTalantManager(_logic, _guiManager, _dataCenter);
            var hero = _logic.Data.self.heroes[_heroId];
            // If the hero has fewer slots than the index, the effect falls back to slot 0. With
            // one slot, index 1 becomes 0.
            if (hero.skillSlots.Length - 1 < skillSlotId)
            {
                skillSlotId = 0;
            }
            talantEffectManager.Init(_heroId, skillSlotId);
        }

        public void OnBackButtonClicked()
        {
            // On yes, the pending skill is discarded through ClearNotAppliedSlotSkillData and the
            // view is rebuilt.
            SimpleDialog dialog = _guiManager.ShowDialog<SimpleDialog>();
            dialog.InitYesNoDialog("reset_slot_skill_title",
                Locale.TryGet("reset_slot_skill_question"), "yes_button", "no_button");
            dialog.OnYesCallback += () =>
            {
                _logic.Commands.ClearNotAppliedSlotSkillData(_heroId, UpdateContent);
            };
        }
        
        /// <summary>
        /// Returns null when a hero may be selected. For a hero with no skill slots it returns a
        /// message naming the fuse level needed, shown 1-based as the next slot fusion counter + 1.
        /// </summary>
        public override string HeroSelectDisabler(HeroData entry)
        {
            HeroData hero = entry;
            if (hero!=null)
            {
                var heroData = _dataCenter.HeroesModel.Heroes[hero.HeroId].Data;
                var heroSlotsCount = _logic.Queries.GetHeroSlotsCount(heroData.fusionCounter);
                if(heroSlotsCount < 1)
                {
                    var heroFuseId = _logic.Queries.TryGetNextHeroSlotFusionCounter(heroData.fusionCounter, heroSlotsCount);
                    return Locale.TryGet("boost_hero_dialog_fuse_lvl_needed", heroFuseId.Value + 1);
                }
            }
            return null;
        }

        protected override int GetRequiredStarsCount()
        {
            return _logic.Defs.skillSlotsSettings.skillSlotFuseCost;
        }

        protected override Dictionary<string, int> GetBuyCost()
        {
            return _logic.Defs.skillSlotsSettings.skillSlotCost;
        }

        protected override void ShowNotAvailableText()
        {
            base.ShowNotAvailable("boost_hero_dialog_too_low_fuse");
        }
    }
}
