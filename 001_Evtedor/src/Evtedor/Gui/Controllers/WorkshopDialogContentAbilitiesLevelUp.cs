/*
 * Runs the workshop's ability level-up mode, where four slots are filled with copies of one
 * ability card at one level and a paid command raises that ability to the next level. Init
 * switches the sibling transform component off and this one on before base setup. When
 * ForceInsertReservedHeroAbility supplies hero-slot transit data, the slots are pre-filled from it
 * and the level-up is sent as a hero-slot command instead of a card sacrifice. A click runs
 * OnActionButtonClick, then ProceedLevelUpAbility (consumable check and confirmation), then
 * DoLevelUpAbility, and OnDone refreshes the result once the command calls back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JsonFx.Json;
using Elravan.Configuration;
using Elravan.Gui;
using Elravan.Locale;
using Elravan.Utils;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Locales;
using Evtedor.Server;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;
using lanvetor;
using lanvetor.evtedor.defData;
using Object = UnityEngine.Object;
using IGuiManager = Evtedor.Services.ViewServices.IGuiManager;
using IDataCenter = Evtedor.Services.ModelServices.IDataCenter;


namespace Evtedor.Gui.Controllers
{
    public class WorkshopDialogContentAbilitiesLevelUp : WorkshopDialogContentAbilitiesActionBase
    {

        /// <summary>
        /// Set only by ForceInsertReservedHeroAbility. While it is non-null, slot changes flag a
        /// transfer notification and the level-up targets the hero slot.
        /// ShowTransferNotificationIfNeed clears it after showing the alert.
        /// </summary>
        private HeroAbilitySlotTransitData _heroAbilitySlotTransitData = null;


        public WorkshopDialogContentAbilitiesLevelUp()
        {
            
        }

        /// <summary>
        /// A level-up consumes four cards of the same ability and level.
        /// </summary>
        protected override int GetSlotCount()
        {
            return 4;
        }

        protected override bool ApplyFilter
        {
            get { return false; }
        }

        protected override bool CheckMaxLevel
        {
            get { return true; }
        }

        public override void Init(ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter)
        {
            // The text reference is optional, so it is only localized when assigned.
            if (this._notAvailableText != null)
            {
                this._notAvailableText.text = Elravan.Locale.Locale.TryGet("workshop_skills_no_cards_available_levelup");
            }

            this._abilitySlotsController.ShowSlotSelection = false;

            // Both mode components share the object, so only the active mode's component stays
            // enabled; this runs before base.Init.
            this.GetComponent<WorkshopDialogContentAbilitiesTransform>().enabled = false;
            this.GetComponent<WorkshopDialogContentAbilitiesLevelUp>().enabled = true;

            base.Init(logic, guiManager, dataCenter);
        }

        public void ForceInsertReservedHeroAbility(HeroAbilitySlotTransitData data)
        {
            _heroAbilitySlotTransitData = data;

            // Fills the slots with the reserved hero ability's def and level, passing 1 as the
            // third argument where the card-click path passes none, then refreshes the button and
            // list with the transit data.
            this._abilitySlotsController.TryToFillSlotsWithSelectedAbilityCard(data.AbilityItem.DefId, data.AbilityItem.Level, 1);

            UpdateActionButton();

            InitScrollContent(true, data);

        }

        #region Overrides

        protected override string GetActionLockMessage()
        {
            // A negative FilterLevel means no level is selected yet and is read as level 0, so -1
            // looks up upgrade entry 0.
            int level = (this._abilitySlotsController.FilterLevel >= 0) ? this._abilitySlotsController.FilterLevel : 0;
            // upgradeEntries is indexed by current level, so with three entries a level of 3 has
            // no entry and counts as max level. This check comes first so the index below stays in
            // range.
            if (this._logic.Defs.workshopAbilitiesUpgradeSettings.upgradeEntries.Length <= level)
            {
                return LocaleDictionary.WorkshopLocale.AbilitiesLevelupMaxWarning.Value;//Current Ability is MAX Level
            }
            if (this._abilitySlotsController.AllSlotsFilled == false)
            {
                return LocaleDictionary.WorkshopLocale.AbilitiesNotEenoughCardsWarning.Value;
            }
            if (_dataCenter.RestrictionManager.IsRestrictionSatisfied(this._logic.Defs.workshopAbilitiesUpgradeSettings.upgradeEntries[level].upgradeRestriction) == false)
            {
                return LocaleDictionary.WorkshopLocale.AbilitiesLevelupLockedWarning.Value;
            }
            return null;
        }

        protected override void InitResult()
        {
            int level = (this._abilitySlotsController.FilterLevel >= 0) ? this._abilitySlotsController.FilterLevel : 0;
            GuiEffect.DesaturateEnable(false, this._actionButton.gameObject, this);
            this._result.gameObject.SetActive(true);
            // The preview shows the next level: slots holding level-2 cards show a level-3 result,
            // desaturated until the command completes.
            this._result.Init(this._logic, this._abilitySlotsController.FirstDefId, level + 1); // next level
            GuiEffect.Desaturate(this._result.gameObject, this);
        }

        protected override bool CheckQuantity(KeyValuePair<int, int> levelQuantityPair, string defId)
        {
            // A def may have a substitute def in the upgrade settings whose cards at the same
            // level count toward filling the slots.
            string overlap = (this._logic.Defs.workshopAbilitiesUpgradeSettings.abilitiesCardsSubstitutions != null && this._logic.Defs.workshopAbilitiesUpgradeSettings.abilitiesCardsSubstitutions.ContainsKey(defId) ? this._logic.Defs.workshopAbilitiesUpgradeSettings.abilitiesCardsSubstitutions[defId] : null);
            int add = 0;
            if (overlap != null && this._logic.Data.self.heroAbilityCards != null && this._logic.Data.self.heroAbilityCards.ContainsKey(overlap) && this._logic.Data.self.heroAbilityCards[overlap].ContainsKey(levelQuantityPair.Key))
            {
                add = this._logic.Data.self.heroAbilityCards[overlap][levelQuantityPair.Key];
            }
            // Example: 3 own cards plus 1 substitute card at that level, with 4 slots, gives 4 >=
            // 4 and passes.
            return (levelQuantityPair.Value + add >= this._abilitySlotsController.SlotsCount);
        }

        protected override void InitCost()
        {
            // Cost is shown only when a level is selected and an upgrade entry exists for it;
            // otherwise the container is hidden and no entry is read.
            var isAvailableUpgradeForLevel = (this._abilitySlotsController.FilterLevel >= 0 && this._logic.Defs.workshopAbilitiesUpgradeSettings.upgradeEntries.Length > this._abilitySlotsController.FilterLevel);
            this._costContainer.gameObject.SetActive(isAvailableUpgradeForLevel);
            if (!isAvailableUpgradeForLevel)
            {
                return;
            }

            // Only the first entry of the cost collection is displayed.
            var cost = this._logic.Defs.workshopAbilitiesUpgradeSettings.upgradeEntries[this._abilitySlotsController.FilterLevel].upgradeCost.First();

            this._costValue.text = cost.Value.SplitNumber();
        }

        protected override void InitEmpty()
        {
            GuiEffect.DesaturateEnable(true, this._actionButton.gameObject, this);
            this._result.gameObject.SetActive(false);
        }

        protected override void HandleAbilitiesCardActionClicked(WorkshopAbilitiesCardElement cardElement)
        {
            // Max-level cards and cards too few to fill every slot are rejected with an alert that
            // names which case applied.
            if (cardElement.Data.MaxLevelReached || !this.CheckQuantity(new KeyValuePair<int, int>(cardElement.Data.Level, cardElement.Data.Quantity), cardElement.Data.DefId))
            {
                this._guiManager.ShowAlert(cardElement.Data.MaxLevelReached ? LocaleDictionary.WorkshopLocale.AbilitiesLevelupMaxWarning.Value : LocaleDictionary.WorkshopLocale.WorkshopAbilitiesNotEnoughToFillWarning.Value);
                return;
            }

            this._abilitySlotsController.TryToFillSlotsWithSelectedAbilityCard(cardElement.Data.DefId, cardElement.Data.Level);

            // While editing a hero slot, any change to the slots schedules the transfer alert.
            if (_heroAbilitySlotTransitData != null)
            {
                _needToShowTransferNotification = true;
            }

            UpdateActionButton();

            InitScrollContent(true);
        }

        private void DoLevelUpAbility(Dictionary<string, Dictionary<int, int>> inserted)
        {
            // Only the first inserted def is used, and the level comes from the slot filter, not
            // from the inserted data.
            string defId = inserted.Keys.First();
            int level = this._abilitySlotsController.FilterLevel;

            if (_heroAbilitySlotTransitData != null && _heroAbilitySlotTransitData.AbilityItem != null)
            {
                // if Hero slot selected - we need to do levelup differently
                this._logic.Commands.LevelUpAbilityFromHeroSlot(
                    _heroAbilitySlotTransitData.HeroId,
                    _heroAbilitySlotTransitData.SlotIndex,
                    defId,
                    level,
                    OnDone);
                // Clearing AbilityItem makes the branch condition false, so a later level-up goes
                // through the sacrifice path even though the transit data is still set.
                _heroAbilitySlotTransitData.AbilityItem = null;
            }
            else
            {
                this._logic.Commands.SacrificeCardsToLevelUpAbilities(defId, this._abilitySlotsController.FilterLevel, this.OnDone);
            }
        }

        protected override void OnRemoveClicked(AbilitiesSlot slot)
        {

            if (_heroAbilitySlotTransitData != null)
            {
                _needToShowTransferNotification = true;
            }

            // With a reinit pending after a completed action, removal reinitializes the content
            // instead of clearing slots.
            if (_onDoneReinitPending)
            {
                Reinit();
                return;
            }

            this._abilitySlotsController.RemoveAllItemsFromSlots();
            UpdateActionButton();

            this.InitScrollContent(true);
        }

        private void OnDone()
        {
            // content was destroyed
            if (this == null || this.gameObject == null)
            {
                return;
            }

            GuiEffect.DesaturateEnable(false, this._result.gameObject, this);
            // Re-inits the result from its own slot item so it shows the updated state.
            this._result.Init(this._logic, this._result.SlotItem.DefId, this._result.SlotItem.Level); // item is updated

            OnDoneCommon();
        }

        protected override void UpdateActionButton()
        {
            this._actionButtonLabel.text = LocaleDictionary.WorkshopLocale.AbilitiesLevelupActionButton.Value;
            base.UpdateActionButton();
        }
        #endregion

        protected override void ShowTransferNotificationIfNeed()
        {
            // The message depends on whether hero transit data exists; the flag and transit data
            // are then cleared so the alert shows once.
            if (_needToShowTransferNotification)
            {
                _guiManager.ShowAlert(_heroAbilitySlotTransitData != null ? LocaleDictionary.WorkshopLocale.AbilitiesTransferedIntoHeroSlot.Value : LocaleDictionary.WorkshopLocale.AbilitiesTransferedIntoStorage.Value);
                _needToShowTransferNotification = false;
                _heroAbilitySlotTransitData = null;
            }
        }

        #region Action Button
        public void OnActionButtonClick()
        {
            // A non-null lock message blocks the action and is shown instead.
            if (this._lockMessage != null)
            {
                this._guiManager.ShowAlert(this._lockMessage);
                return;
            }
            this.ProceedLevelUpAbility();
        }

        #endregion

        #region Helper Methods
        private void ProceedLevelUpAbility()
        {
            var lvl = this._abilitySlotsController.FilterLevel;
            var consumablesCost = this._logic.Defs.workshopAbilitiesUpgradeSettings.upgradeEntries[lvl].upgradeCost;
            var cost = consumablesCost.First();

            // Check consumables
            if (this._logic.Data.self.heroBoostConsumables == null || !this._logic.Data.self.heroBoostConsumables.ContainsKey(cost.Key) || this._logic.Data.self.heroBoostConsumables[cost.Key] < cost.Value)
            {
                this.ShowNotEnoughMaterialsDialog(cost);
                return;
            }

            // Slot contents are read before the confirmation dialog, so the callback uses what was
            // inserted at click time.
            var inserted = this._abilitySlotsController.GetInsertedAbilitiesCards();

            this.ShowConfirmDialog(
                this._logic.Defs.workshopAbilitiesUpgradeSettings.upgradeEntries[lvl].upgradeCost,
                lvl,
                LocaleDictionary.WorkshopLocale.AbilitiesLevelupConfirmationTitle.Key,
                LocaleDictionary.WorkshopLocale.AbilitiesLevelupConfirmationMessage.Key,
                () => {
                    this.DoLevelUpAbility(inserted);
                });
        }

        #endregion
    }
}
