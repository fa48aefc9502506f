/*
 * Shows a base skin preview on the shared preview layout. Start hides the attack, unit and reward
 * parts and shows the skin panel instead. Each bound property reads the view model, and its setter
 * updates the apply button, skin name, requirements text or back button when the bound value
 * changes. Applying a skin goes through a yes/no dialog whose confirm applies the skin and then
 * triggers the back button.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Elravan.Gui;
using Evtedor.Services.ViewServices;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    [Resource("Gui/Preview/ScreenPreview")]
    public class ScreenBaseSkinPreview : ScreenPreview<ScreenBaseSkinPreviewViewModel>
    {
        [SerializeField]
        protected GameObject _skinLayout;
        [SerializeField]
        protected Text _skinName;
        [SerializeField] 
        protected Button _applySkinButton;
        [SerializeField]
        protected GameObject _requirementsBlock;
        [SerializeField]
        protected Text _requirementsText;

        /// <summary>
        /// Only one of the two is visible: the apply button when the skin is available, or the
        /// requirements block when it is not.
        /// </summary>
        private bool SkinAvailable
        {
            get { return ViewModel.SkinAvailable; }
            set
            {
                _applySkinButton.gameObject.SetActive(value);
                _requirementsBlock.SetActive(!value);
            }
        }
        
        private string SkinName
        {
            get { return ViewModel.SkinName; }
            set { _skinName.text = value.ToUpperInvariant(); }
        }

        private string Requirements
        {
            get { return ViewModel.Requirements; }
            set { _requirementsText.text = value; }
        }
        
        private BackButtonType BackType
        {
            get { return ViewModel.BackType; }
            set
            {
                // The back button gets a callback that opens the achievements dialog in front, on
                // its skins tab.
                _homeButton.Init(value, () => this.Use<IGuiManager>()
                    .TryGetOrCreate<AchievementsDialog>(DisplayMode.DialogAddFront)
                    .Init(AchievementsDialog.DialogTab.Skins));
            }
        }

        protected override void Start()
        {
            base.Start();
            _attackButton.gameObject.SetActive(false);
            _unitsHeader.gameObject.SetActive(false);
            _rewardsContainer.gameObject.SetActive(false);
            _rewardItemsContainer.gameObject.SetActive(false);
            _skinLayout.SetActive(true);
        }

        public void OnApplySkinButtonClicked()
        {
            var dialog = this.Use<IGuiManager>().ShowDialog<SimpleDialog>();
            dialog.InitYesNoDialogWithArgs("change_skin_title", "change_skin_question", "ok_button", "cancel_button", ViewModel.SkinName);
            // Yes-callbacks run in subscription order, so the skin is applied before the back
            // button's click handler runs.
            dialog.OnYesCallback += ViewModel.ApplySkin;
            dialog.OnYesCallback += _homeButton.OnClick;
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();
            Bind<bool>(() => SkinAvailable, vm => vm.SkinAvailable);
            Bind<string>(() => SkinName, vm => vm.SkinName);
            Bind<string>(() => Requirements, vm => vm.Requirements);
            Bind<BackButtonType>(() => BackType, vm => vm.BackType);
        }

        /// <summary>
        /// Left empty, so no squads are drawn on this screen.
        /// </summary>
        protected override void DrawUnits(List<SquadElementParams> parameters)
        {
        }
    }
}
