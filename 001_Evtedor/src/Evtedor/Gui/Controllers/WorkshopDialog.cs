/*
 * Shows a workshop dialog with a craft tab and an abilities tab, and switches between their two
 * content panels. Init checks whether the abilities tab's unlock restriction is met, starts the
 * tab manager on the requested tab (or on Craft when the tab is locked) and greys out a locked
 * tab. The tab handlers activate one panel, dispose the other and record the shown one in
 * _currentContent, so clicking the panel that is already shown does nothing. The abilities
 * overload runs the general Init and then either places a chosen ability card in a level-up slot
 * or warns that the tab is locked.
 */
using Elravan.Gui;
using Elravan.SharedLogic;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Locales;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Gui.Controllers {
    [Evtedor.Resource("Gui/WorkshopDialog")]
    public class WorkshopDialog : GuiController, IScrollLockable
    {
        #region Constants, Enums
        /// <summary>
        /// The values are passed to the tab manager as int indexes, so Craft = 0 matches the
        /// Init(0) call in OnAbilitiesClicked.
        /// </summary>
        public enum WorkshopTabs
        {
            Craft = 0,
            Abilities = 1
        }
        #endregion


        #region Inspector variables
        [SerializeField] private WorkshopDialogContentAbilities _abilitiesContent;
        [SerializeField] private WorkshopDialogContentCraft _craftContent;
        [SerializeField] private DialogTabsManager _tabsManager;
        [SerializeField] private DialogTab _craftTab;
        [SerializeField] private DialogTab _abilitiesTab;
        #endregion Inspector variables

        #region Members
        private WorkshopModel _workshopModel;
        private string _scrollToMaterialID;
        private bool _abilitiesTabUnlocked;
        /// <summary>
        /// The panel now shown, compared by reference so the tab handlers return early on a
        /// repeated click; it stays null until a handler has run.
        /// </summary>
        private MonoBehaviour _currentContent;
        #endregion Members

        #region Public methods
        /// <summary>
        /// Calls the general Init first, because that call sets _workshopModel and
        /// _abilitiesTabUnlocked, which the branch below reads.
        /// </summary>
        public void Init(WorkshopModel workshopModel, HeroAbilitySlotTransitData selectedAbility)
        {
            Init(workshopModel, null, WorkshopTabs.Abilities);

            if (_abilitiesTabUnlocked)
            {
                _abilitiesContent.InsertHeroAbilitiesCardIntoFreeLevelUpSlot(selectedAbility);
            }
            else
            {
                // The warning shows the unlock level plus one, so an unlock level of 4 is shown as
                // 5.
                _guiManager.ShowAlert(LocaleDictionary.WorkshopLocale.AbilitiesTabLockedWarning.GetValueWithArgs(_workshopModel.GetAbilitiesTabUnlockLevel()+1));
            }
        }

        public void Init(WorkshopModel workshopModel, string scrollToMaterial = null, WorkshopTabs tab = WorkshopTabs.Craft)
        {
            _workshopModel = workshopModel;
            _scrollToMaterialID = scrollToMaterial;

            //Init tabs
            RestrictionsDef restriction = _logic.Defs.workshopAbilitiesUpgradeSettings.tabUnlockRestriction;
            bool unlocked = _dataCenter.RestrictionManager.IsRestrictionSatisfied(restriction);
            _abilitiesTabUnlocked = unlocked;
            // When the tab is locked, the requested tab is ignored and index 0 (Craft) is used.
            _tabsManager.Init((int) (unlocked ? tab : WorkshopTabs.Craft));

            if (!_abilitiesTabUnlocked) GuiEffect.Desaturate(_abilitiesTab.gameObject, this, false, null);
        }

        public void LockScroll(bool locked)
        {
            _craftContent.LockScroll(locked);
        }
        #endregion Public methods

        #region Event handling routines
        public void OnCraftClicked()
        {
            if (_currentContent == _craftContent) return;

            _craftContent.gameObject.SetActive(true);
            _abilitiesContent.gameObject.SetActive(false);

            // Disposing the abilities panel removes its button handlers and disposes its active
            // sub-panel, so the next switch back starts it fresh.
            _abilitiesContent.Dispose();

            // Routes the craft panel's Close event to this dialog's Close, so the craft content
            // can close the whole dialog.
            _craftContent.Close += Close;
            _craftContent.Init(_logic, _dataCenter, _guiManager, _workshopModel, _scrollToMaterialID);
            _currentContent = _craftContent;
        }

        public void OnAbilitiesClicked()
        {
            if (!_abilitiesTabUnlocked)
            {
                // Resets the tab manager to Craft so the locked tab does not stay selected while
                // the warning is shown.
                _tabsManager.Init(0);
                _guiManager.ShowAlert(LocaleDictionary.WorkshopLocale.AbilitiesTabLockedWarning.GetValueWithArgs(_workshopModel.GetAbilitiesTabUnlockLevel()+1));
                return;
            }

            if (_currentContent == _abilitiesContent) return;

            _craftContent.gameObject.SetActive(false);
            _craftContent.Dispose();

            _abilitiesContent.gameObject.SetActive(true);
            _abilitiesContent.Init(_logic, _dataCenter, _guiManager);
            _currentContent = _abilitiesContent;
        }

        /// <summary>
        /// Both panels are disposed whichever one is shown, with null checks in case their
        /// references are gone.
        /// </summary>
        protected override void OnDispose()
        {
            if (_craftContent != null)
            {
                _craftContent.Dispose();
            }
            if (_abilitiesContent != null)
            {
                _abilitiesContent.Dispose();
            }
            base.OnDispose();
        }

        /// <summary>
        /// Switches to the upgrade sub-tab only if OnAbilitiesClicked really made the abilities
        /// panel current; when the tab is locked, the dialog stays on Craft.
        /// </summary>
        public void SwitchToUpgradeAbilities()
        {
            OnAbilitiesClicked();
            if (_currentContent != _abilitiesContent) return;
            _abilitiesContent.SwitchToUpgradeTab();
        }
        #endregion Event handling routines
    }
}
