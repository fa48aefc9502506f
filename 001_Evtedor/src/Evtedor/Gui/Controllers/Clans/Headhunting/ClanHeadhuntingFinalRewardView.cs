/*
 * Shows the headhunting final-reward dialog: a state message and optional spinner bound from the
 * view model, and one item view per reward view model placed under _rewardsContainer when the
 * dialog is created.
 */
using Evtedor.Tutorial;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.SharedLogic;
using Elravan.Log;
using Evtedor.Services.ViewServices;

namespace Evtedor.Gui.Controllers.Clans.Headhunting
{
    [Resource("Gui/ClanHeadhunting/FinalRewardDialog")]
    public class ClanHeadhuntingFinalRewardView : GuiView<ClanHeadhuntingFinalRewardViewModel>
    {
        [SerializeField]
        private Transform _rewardsContainer;
        [SerializeField]
        private Text _stateText;
        [SerializeField]
        private GameObject _stateSpinner;
        [SerializeField]
        private SpecialButton _closeButton;
        [SerializeField]
        private SpecialButton _backButton;

        private string StateMessage { get { return ViewModel.StateMessage; } set { _stateText.text = value; } }

        private bool ShowStateSpinner { get { return ViewModel.ShowStateSpinner; } set { _stateSpinner.SetActive(value); } }

        /// <summary>
        /// Close shuts every open dialog, while Back closes only this one.
        /// </summary>
        private void OnCloseClicked()
        {
            this.Use<IGuiManager>().CloseAllDialogs();
        }

        private void OnBackClicked()
        {
            Close();
        }

        /// <summary>
        /// Enumerates RewardViewModels once. Each pass over it builds fresh item view models, so a
        /// second loop would create a second set.
        /// </summary>
        private void CreateRewards()
        {
            foreach (var viewModel in ViewModel.RewardViewModels)
            {
                this.Use<IGuiManager>().ShowComponent<ClanHeadhuntingFinalRewardItemView>(_rewardsContainer, viewModel);
            }
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();

            this.Bind(() => StateMessage, vm => vm.StateMessage);
            this.Bind(() => ShowStateSpinner, vm => vm.ShowStateSpinner);
        }

        protected override void Start()
        {
            base.Start();

            _backButton.onClick.AddListener(OnBackClicked);
            _closeButton.onClick.AddListener(OnCloseClicked);
        }

        public override void OnCreate()
        {
            base.OnCreate();
            CreateRewards();
        }
    }
}
