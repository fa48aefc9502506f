/*
 * Controls three ability sub-panels (transform, level up and bonuses), each paired with a
 * TopButton. Init builds the button and panel pairs, subscribes every button's Select event to one
 * handler and selects the transform button. The handler makes the clicked button's panel current,
 * hides and deselects every other pair, and then initialises the current panel. Dispose removes
 * those subscriptions and disposes the current panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Gui.Data;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    public class WorkshopDialogContentAbilities : MonoBehaviour
    {
        [SerializeField] private TopButton _showTransformPanelButton;
        [SerializeField] private TopButton _showLevelUpPanelButton;
        [SerializeField] private TopButton _showBonusesPanelButton;
        [SerializeField] private WorkshopDialogContentAbilitiesTransform _contentAbilitiesTransform;
        [SerializeField] private WorkshopDialogContentAbilitiesLevelUp _contentAbilitiesLevelUp;
        [SerializeField] private WorkshopDialogContentAbilityBonuses _contentAbilityBonuses;

        /// <summary>
        /// Pairs a tab button with the panel it shows, so the click handler can find a panel from
        /// the button that raised the event.
        /// </summary>
        private class WorkshopDialogTabContentData
        {
            public TopButton Button { get; private set; }
            public IWorkshopDialogContentAbilitiesAction Content { get; private set; }

            public WorkshopDialogTabContentData(TopButton button, IWorkshopDialogContentAbilitiesAction content)
            {
                Button = button;
                Content = content;
            }
        }

        private ISharedLogic _logic;
        private IDataCenter _dataCenter;
        private IGuiManager _guiManager;
        private List<WorkshopDialogTabContentData> _tabContentData;
        private IWorkshopDialogContentAbilitiesAction _currentContent;


        public void Init(ISharedLogic logic, IDataCenter dataCenter, IGuiManager guiManager)
        {
            // The list is rebuilt on each Init, and every button gets one more subscription, so
            // Dispose has to run between two Inits or each click will reach the handler twice.
            _tabContentData = new List<WorkshopDialogTabContentData>
            {
                 new WorkshopDialogTabContentData(_showTransformPanelButton, _contentAbilitiesTransform),
                 new WorkshopDialogTabContentData(_showLevelUpPanelButton, _contentAbilitiesLevelUp),
                 new WorkshopDialogTabContentData(_showBonusesPanelButton, _contentAbilityBonuses)
            };

            _logic = logic;
            _dataCenter = dataCenter;
            _guiManager = guiManager;

            foreach (WorkshopDialogTabContentData x in _tabContentData)
            {
                x.Button.Select += OnContentTabButtonClicked;
            }

            // Makes transform the default sub-panel each time the abilities panel opens.
            _showTransformPanelButton.Selected = true;
        }

        /// <summary>
        /// Needs Init to have run first, because First on a null list throws; the pair is found by
        /// reference equality with the level-up panel.
        /// </summary>
        public void InsertHeroAbilitiesCardIntoFreeLevelUpSlot(HeroAbilitySlotTransitData data)
        {
            var next = _tabContentData.First(z => z.Content.Equals(_contentAbilitiesLevelUp));
            next.Button.Selected = true;
            // Initialises the level-up panel directly before forcing the card in, so the card is
            // not inserted into a panel that has not been initialised.
            _contentAbilitiesLevelUp.Init(_logic, _guiManager, _dataCenter);
            _contentAbilitiesLevelUp.ForceInsertReservedHeroAbility(data);

        }

        public void Dispose()
        {
            if (_tabContentData != null)
            {
                foreach (WorkshopDialogTabContentData x in _tabContentData)
                {
                    x.Button.Select -= OnContentTabButtonClicked;
                }
            }
            // _currentContent is null until a button click has passed through the handler.
            if (_currentContent != null)
            {
                _currentContent.Dispose();
            }

            // Clears the default button's selection so that the next Init can select it again.
            _showTransformPanelButton.Selected = false;
        }

        private void OnContentTabButtonClicked(ISelectable selectable)
        {
            foreach (WorkshopDialogTabContentData x in _tabContentData)
            {
                // Buttons are matched by reference; every pair that does not match is hidden and
                // deselected.
                if (x.Button == (selectable as TopButton))
                {
                    _currentContent = x.Content;
                } else
                {
                    x.Content.Hide();
                    x.Button.Selected = false;
                }
            }
            _currentContent.Init(_logic, _guiManager, _dataCenter);
        }

        /// <summary>
        /// Sets the selection and also calls the handler directly, so the switch happens whether or
        /// not setting Selected raises Select.
        /// </summary>
        public void SwitchToUpgradeTab ()
        {
            _showLevelUpPanelButton.Selected = true;
            OnContentTabButtonClicked(_showLevelUpPanelButton); 
        }
    }
}
