/*
 * Shows a pre-battle preview for a clan war district and decides where the attack button leads.
 * The view binds the model's BackType into the home button. On Start it records its own type in
 * GameStateManager and hooks the attack button to a check. Outside the first period that check
 * shows an OK dialog, and closing the dialog opens the clan global map. The model loads the
 * district's pending state and NPC base definition in Init and keeps the district id in a static
 * field for rewards, Reinit and the battle start.
 */
using System;
using Elravan.SharedLogic;
using Evtedor.SharedLogic;
using Evtedor.Extension;
using lanvetor.evtedor.gameData;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    [Resource ("Gui/Preview/ScreenPreview")]
    public class ScreenClanWarFirstPeriodPreview : ScreenPreview<ScreenClanWarFirstPeriodPreviewViewModel>
    {	        
        /// <summary>
        /// Carries the three strings passed to SimpleDialog.InitOkDialog as title, body and button
        /// text.
        /// </summary>
        public struct DialogArgs
        {
            public string Title;
            public string Body;
            public string Ok;

            public DialogArgs(string title, string body, string ok)
            {
                Title = title;
                Body = body;
                Ok = ok;
            }
        }

        /// <summary>
        /// Write-only target for the BackType binding: each value the model pushes re-initialises
        /// the home button, and reading it throws.
        /// </summary>
        private BackButtonType BackType
        {
            get { throw new NotSupportedException(); }
            set { _homeButton.Init(value, null); }
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();

            this.Bind(() => BackType, vm => vm.BackType);
        }

        /// <summary>
        /// Returns at once during the first period; otherwise it shows the dialog, and closing it
        /// runs GoToClanGlobalMap.
        /// </summary>
        private void TryShowErrorDialog()
        {
            if(ViewModel.IsFeristPeriod)
                return;

            var dlgParams = ViewModel.CantAttakDialogParams;
            SimpleDialog dlg = GuiManager.ShowDialog<SimpleDialog> ();
            dlg.InitOkDialog (dlgParams.Title, dlgParams.Body, dlgParams.Ok, false);
            dlg .OnCloseCallback += ViewModel.GoToClanGlobalMap;            
        }

		protected override void Start ()
		{
            base.Start ();
            GameStateManager.LastScreenPreviewType = typeof(ScreenClanWarFirstPeriodPreview);
            _attackButton.onClick.AddListener(TryShowErrorDialog);
		}
    }
}

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    using lanvetor.evtedor.defData;
    using Elravan.Locale;
    using Evtedor.Models;

    using lanvetor;
    using Evtedor.Configuration;


    

    public class ScreenClanWarFirstPeriodPreviewViewModel : ScreenPreviewViewModel
    {
        /// <summary>
        /// Static, so every instance shares the last id given to Init; GetTotalResources, Reinit
        /// and TryAttack all read it.
        /// </summary>
        private static int _districtId;

        public ScreenClanWarFirstPeriodPreviewViewModel(IViewModelFactory factory):
        base(factory)
        {
        }

        public ScreenClanWarFirstPeriodPreview.DialogArgs CantAttakDialogParams
        {
            get { return new ScreenClanWarFirstPeriodPreview.DialogArgs("clan_war_title", "clan_war_first_period_ended", "ok_button"); }
        }

        public bool IsFeristPeriod
        {
            // With no clan or war this reports true, so the error dialog stays hidden and TryAttack
            // routes the player away.
            get { return Logic.Clan == null || Logic.Clan.war == null || Logic.Clan.war.stage.id == "firstPeriod"; }
        }

        protected override int GetWinRating()
        {
            return 0;
        }

        public void Init(int districtId, BackButtonType backButonType)
        {
			CanRefreshBindings = true;
            _districtId = districtId;
            BackType = backButonType;
			// Indexes the districts by districtId and takes the pending state, whose current map
			// id selects the NPC base definition that supplies the name and level.
			var state = DataCenter.Data.self.clanWarFirstPeriod.districts[districtId].state.pending;
            var npcBaseDef = DataCenter.Defs.npcBases[state.currentMap.mapId];
            Init(npcBaseDef.name.TryGet(), npcBaseDef.level, 0, state.battleReward);
            // Raised after BackType is set so the view's binding re-initialises the home button
            // with the new value.
            PropertyChanged(() => BackType);            
        }

		protected override PlayerResources GetTotalResources ()
		{
            return PlayerResources.Create(Logic.Queries.CalculateClanWarFirstPeriodRewardWithBonus(_districtId).resources);
		}

        public override void Reinit()
        {
            Init(_districtId, BackType);
        }

        /// <summary>
        /// When a war exists but is past the first period, no branch runs and nothing happens here;
        /// the view's error dialog covers that case.
        /// </summary>
        public override void TryAttack()
        {
            if (Logic.Clan == null)
                GameStateManager.ReturnHome();
            else if (Logic.Clan.war == null)
                GameStateManager.GoToOurCarrier();
            else if (IsFeristPeriod)
                GameStateManager.StartClanWarFirstPeriodBattle(_districtId);
        }

        public void GoToClanGlobalMap()
        {
            GameStateManager.OpenClanGlobalMap();
        }
    }
}
