/*
 * Hosts the headhunting info dialog with three tabs: the hunting board, the clan top and the
 * competition info. Each tab button shows its own content, hides the other two and moves the
 * selected mark to itself, and the board tab opens first. Bound view-model values drive the
 * current-day countdown, the expired-days text and a calculating indicator, while EventEnabled
 * shows or hides the countdown.
 */
using System;
using Elravan.Common;
using Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo;
using Evtedor.Tutorial;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.SharedLogic;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Tools;
using Elravan.Log;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Locale;

namespace Evtedor.Gui.Controllers.Clans.Headhunting
{
    [Resource("Gui/ClanHeadhunting/ClanHeadhuntingInfoDialog")]
    public class ClanHeadhuntingInfoView: GuiView<ClanHeadhantingViewModel>
    {
        /// <summary>
        /// Tab contents and buttons are assigned in the Unity inspector; the null initializers only
        /// give the serialized fields a default.
        /// </summary>
        [SerializeField]
        private ClanHeadhantingBoardView _clanHuntingBoardContent = null;
        [SerializeField]
        private ClanHeadhantingTopView _topContent = null;
        [SerializeField]
        private HeadhuntingCompetitionInfoView _competiotionContent = null;

        [SerializeField]
        private TopButton _huntingBoardBtn = null;
        [SerializeField]
        private TopButton _competitionBtn = null;
        [SerializeField]
        private TopButton _clanTopBtn = null;
        /// <summary>
        /// Countdown for the current event day; its time source and end time come from bindings.
        /// </summary>
        [SerializeField]
        private CountdownLabel _currentDayTimer = null;
        [SerializeField]
        private Text _expiredDaysText = null;

        [SerializeField]
        private GameObject _calculatingIndicator = null;

        /// <summary>
        /// Subscribes the three tab buttons and then selects the board tab, so one button is marked
        /// and one content is shown from the start.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();

            _clanHuntingBoardContent.Show();
            _huntingBoardBtn.GetComponent<SpecialButton>().onClick.AddListener(OnHuntingBoardBtnClicked);
            _clanTopBtn.GetComponent<SpecialButton>().onClick.AddListener(OnClanTopBtnClicked);
            _competitionBtn.GetComponent<SpecialButton>().onClick.AddListener(OnCompetitionBtnClicked);
            OnHuntingBoardBtnClicked();
        }

        /// <summary>
        /// The setter passes the bound time source to the countdown label.
        /// </summary>
        private TimeProvider TimeProvider { get { return ViewModel.TimeProvider; } set { _currentDayTimer.Init(value); } }

        private long CurrentDayEndTime { get { return ViewModel.CurrentDayEndTime; } set { _currentDayTimer.SetEndTime(value); } }

        private string ExpiredDays { get { return ViewModel.ExpiredDays; } set { _expiredDaysText.text = value; } }

        private bool IsResultCalculating { get { return ViewModel.IsResultCalculating; } set { _calculatingIndicator.SetActive(value); } }

        /// <summary>
        /// The three tab handlers keep one rule: exactly one TopButton is Selected, and only its
        /// content is shown.
        /// </summary>
        private void OnHuntingBoardBtnClicked()
        {
            _huntingBoardBtn.Selected = true;
            _clanTopBtn.Selected = false;
            _competitionBtn.Selected = false;
            _topContent.Hide();
            _competiotionContent.Hide();
            _clanHuntingBoardContent.Show();
        }

        private void OnCompetitionBtnClicked()
        {
            _huntingBoardBtn.Selected = false;
            _clanTopBtn.Selected = false;
            _competitionBtn.Selected = true;
            _competiotionContent.Show();
            _clanHuntingBoardContent.Hide();
            _topContent.Hide();
        }

        private void OnClanTopBtnClicked()
        {
            _huntingBoardBtn.Selected = false;
            _clanTopBtn.Selected = true;
            _competitionBtn.Selected = false;
            _topContent.Show();
            _clanHuntingBoardContent.Hide();
            _competiotionContent.Hide();
        }

        protected override void PrepareBindings()
        {
            this.Bind(() => EventEnabled, vm => vm.EventEnabled);
            this.Bind(() => TimeProvider, vm => vm.TimeProvider);
            this.Bind(() => CurrentDayEndTime, vm => vm.CurrentDayEndTime);
            this.Bind(() => ExpiredDays, vm => vm.ExpiredDays);
            this.Bind(() => IsResultCalculating, vm => vm.IsResultCalculating);
        }

        /// <summary>
        /// Shows or hides only the countdown object; the other bound elements stay as they are.
        /// </summary>
        public bool EventEnabled { get { return ViewModel.EventEnabled; } set { _currentDayTimer.gameObject.SetActive(value); } }
    }
}
