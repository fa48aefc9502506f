/*
 * Runs the workshop's ability transform mode, where two cards of the same level, of any abilities,
 * are exchanged for one new card at that level for a consumable cost. Init enables this component,
 * disables the level-up sibling, and turns slot selection on before base setup. Cards are added
 * one at a time to the selected slots, and the action sends each inserted def's count to the
 * server. The server callback passes the new card id to OnDone, which shows it in the result. Cost
 * lookups clamp the level to the last upgrade entry.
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
    public class WorkshopDialogContentAbilitiesTransform : WorkshopDialogContentAbilitiesActionBase
    {
        /// <summary>
        /// Shows the level of the unknown result as a Roman numeral, visible only once a level is
        /// selected.
        /// </summary>
        [SerializeField]
        private Text _unknownResultLevelValue;
        [SerializeField]
        private Image _resultUnknownIcon;


        public WorkshopDialogContentAbilitiesTransform()
        {
            
        }

        protected override int GetSlotCount()
        {
            // A transform takes two cards.
            return 2;
        }

        public override void Init(ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter)
        {
            if (this._notAvailableText != null)
            {
                this._notAvailableText.text = Elravan.Locale.Locale.TryGet("workshop_skills_no_cards_available");
            }
            this._abilitySlotsController.ShowSlotSelection = true;
            this.GetComponent<WorkshopDialogContentAbilitiesTransform>().enabled = true;
            this.GetComponent<WorkshopDialogContentAbilitiesLevelUp>().enabled = false;

            base.Init(logic, guiManager, dataCenter);
        }


        #region Overrides

        /// <summary>
        /// Counts cards at the given level across every ability def, ignoring defId, and stops as
        /// soon as the slot count is reached. Example: with 2 slots, one level-1 card of A and one
        /// of B returns true.
        /// </summary>
        protected override bool CheckQuantity(KeyValuePair<int, int> initialLevelQuantityPair, string defId)
        {
            var level = initialLevelQuantityPair.Key;

            int qty = 0;

            if (this._logic.Data.self.heroAbilityCards != null)
            {
                foreach (var abilityDefId in this._logic.Data.self.heroAbilityCards.Keys)
                {
                    foreach (var kvp in this._logic.Data.self.heroAbilityCards[abilityDefId])
                    {
                        if (kvp.Key == level)
                        {
                            qty += kvp.Value;
                        }
                        if (qty >= this._abilitySlotsController.SlotsCount)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        protected override string GetActionLockMessage()
        {
            // Transform has no max-level or restriction check; it is locked only while a slot is
            // empty.
            if (this._abilitySlotsController.AllSlotsFilled == false)
            {
                return LocaleDictionary.WorkshopLocale.AbilitiesNotEenoughCardsWarning.Value;
            }
            return null;
        }

        protected override void InitEmpty()
        {
            GuiEffect.DesaturateEnable(true, this._actionButton.gameObject, this);
        }

        protected override void UpdateActionButton()
        {
            this._actionButtonLabel.text = LocaleDictionary.WorkshopLocale.AbilitiesTransformActionButton.Value;
            _unknownResultLevelValue.gameObject.SetActive(_abilitySlotsController.FilterLevel >= 0);
            // FilterLevel is zero-based, so level 0 shows as ToRoman(1).
            _unknownResultLevelValue.text = Formatter.ToRoman(_abilitySlotsController.FilterLevel + 1);
            base.UpdateActionButton();
        }

        private void OnDone(string newCardId)
        {
            // content was destroyed
            if (this == null || this.gameObject == null)
            {
                return;
            }

            // The result is built at the same FilterLevel as the inputs, not the next level as in
            // level-up.
            this._result.Init(this._logic, newCardId, _abilitySlotsController.FilterLevel); // item is updated

            OnDoneCommon();
        }

        protected override void InitResult()
        {
            GuiEffect.DesaturateEnable(false, this._actionButton.gameObject, this);
        }

        protected override void InitCost()
        {
            this._result.gameObject.SetActive(false);
            var isAvailableUpgradeForLevel = (this._abilitySlotsController.FilterLevel >= 0);
            this._costContainer.gameObject.SetActive(isAvailableUpgradeForLevel);
            if (!isAvailableUpgradeForLevel)
            {
                return;
            }

            // Levels past the last upgrade entry use the last entry: with three entries, level 5
            // reads index 2.
            var cost = this._logic.Defs.workshopAbilitiesUpgradeSettings.upgradeEntries[this._logic.Defs.workshopAbilitiesUpgradeSettings.upgradeEntries.Length > this._abilitySlotsController.FilterLevel ? this._abilitySlotsController.FilterLevel : this._logic.Defs.workshopAbilitiesUpgradeSettings.upgradeEntries.Length - 1].transformCost.First();

            this._costValue.text = cost.Value.SplitNumber();
        }

        protected override void HandleAbilitiesCardActionClicked(WorkshopAbilitiesCardElement cardElement)
        {
            // After a completed transform awaiting reinit, the card's disabled flag is reset so it
            // can be picked again.
            if (_onDoneReinitPending)
            {
                cardElement.Data.ActionDisabled = false;
            }

            if (cardElement.Data.ActionDisabled || cardElement.Data.MarkedAsNotEnough)
            {
                // MarkedAsNotEnough takes priority over ActionDisabled in choosing the alert key.
                this._guiManager.ShowAlert(Elravan.Locale.Locale.TryGet(cardElement.Data.MarkedAsNotEnough ? "workshop_abilities_not_enough_for_transform" : "workshop_abilities_empty_slot_required"));
                return;
            }

            // Adds a single card to the selection, unlike level-up, which fills every slot at
            // once.
            this._abilitySlotsController.AddToSelected(cardElement.Data.DefId, cardElement.Data.Level);

            UpdateActionButton();

            InitScrollContent(false);
        }

        private void DoTransformAbilities(Dictionary<string, Dictionary<int, int>> inserted)
        {
            int lvl = this._abilitySlotsController.FilterLevel;
            Dictionary<string, int> dataTotalRequest = new Dictionary<string, int>();
            foreach (var card in inserted)
            {
                // Reads each inserted def's count at the selected level; the indexer throws if a
                // def has no entry for that level.
                dataTotalRequest.Add(card.Key, card.Value[lvl]);
            }
            this._logic.ServerCommands.TransformAbilitiesCardsIntoNewOne(dataTotalRequest, lvl, this.OnDone);
        }
        #endregion

        #region Action Button
        public void OnActionButtonClick()
        {
            if (this._lockMessage != null)
            {
                this._guiManager.ShowAlert(this._lockMessage);
                return;
            }
            var lvl = this._abilitySlotsController.FilterLevel;
            // Same clamping as InitCost: levels beyond the table fall back to the last entry's
            // transform cost.
            var consumablesCost =  ((this._logic.Defs.workshopAbilitiesUpgradeSettings.upgradeEntries.Length - 1 >= lvl) ? this._logic.Defs.workshopAbilitiesUpgradeSettings.upgradeEntries[lvl].transformCost : this._logic.Defs.workshopAbilitiesUpgradeSettings.upgradeEntries.Last().transformCost);
            var cost = consumablesCost.First();

            // Check consumables
            if (this._logic.Data.self.heroBoostConsumables == null || ! this._logic.Data.self.heroBoostConsumables.ContainsKey(cost.Key) || this._logic.Data.self.heroBoostConsumables[cost.Key] < cost.Value)
            {
                this.ShowNotEnoughMaterialsDialog(cost);
                return;
            }

            // Captured before confirmation so the callback sends what was inserted at click time.
            var inserted = this._abilitySlotsController.GetInsertedAbilitiesCards();

            this.ShowConfirmDialog(
                consumablesCost,
                lvl,
                LocaleDictionary.WorkshopLocale.AbilitiesTransformConfirmationTitle.Key,
                LocaleDictionary.WorkshopLocale.AbilitiesTransformConfirmationMessage.Key,
                () =>
                {
                    this.DoTransformAbilities(inserted);
                });
        }
        #endregion
    }
}
