/*
 * Backs the headhunting map preview. The map is addressed by an index, stored as a string in the
 * shared map id and parsed back when needed. Init fills the base preview from the headhunting
 * model and subscribes to clan changes and event period changes. These handlers set a close flag
 * and raise a property change, which the view turns into leaving the screen. OnDispose removes
 * both subscriptions.
 */
using System;
using Elravan.Locale;
using Evtedor.Models;
using Evtedor.Services.ViewServices;
using lanvetor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using Evtedor.Utils.GuiEffect;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    public class ScreenClanHeadhantingViewModel : ScreenPreviewViewModel
    {
        string _alertMessage;
        bool _closePreview;

        private int _mapIndex
        {
            // Int32.Parse throws unless _mapId holds an integer; Init stores mapIndex.ToString()
            // there, so parsing it returns the same index.
            get{ return Int32.Parse(_mapId);}
        }

        public ScreenClanHeadhantingViewModel(IViewModelFactory factory) 
            : base(factory)
        {
        }

        private HeadhuntingModel Model
        {
            get { return DataCenter.HeadhuntingModel; }
        }

        public string AllertMessage
        {
            get { return _alertMessage; }
        }

        public bool ClosePreview{
            get { return _closePreview; }
        }

        public bool ClanExit{
            get { return _closePreview; }
        }

        private void OnClanChanged(ClanData clanData){
            // Only a null clan, meaning the clan was lost, closes the preview; a change to another
            // clan is ignored here.
            if (clanData == null){
                _closePreview = true;
                PropertyChanged(() => ClanExit);
            }
        }

        private void OnClosePreview(){
            _closePreview = true;
            PropertyChanged(() => ClosePreview);
        }

        private void OnDayEnd(){
            OnClosePreview();
        }

        private void ShowAllert(string localeId){
            _alertMessage = Elravan.Locale.Locale.TryGet(localeId);
            PropertyChanged(() => AllertMessage);
        }

        private void ShowNotValidActionAllert(){
            ShowAllert("clan_hh_base_state_not_valid");
        }

		protected override PlayerResources GetTotalResources(){
            return PlayerResources.Create(Model.GetMapRewardByIndex(_mapIndex));
        }

        protected override int GetWinRating(){
            return 0;
        }

        protected override void OnDispose(){
            Model.EventPeriodChanged -= OnDayEnd;
            Logic.ClanChanged -= OnClanChanged;
            base.OnDispose();
        }

		public void Init(int mapIndex){
			CanRefreshBindings = true;
			_mapId = mapIndex.ToString();

			BackType = BackButtonType.Home;

            BattleRewardAtStake brs = null; 

            // Rating and stake are passed as null, so the base preview gets neither.
            Init(Model.GetPlayerNameByMapIndex(mapIndex),
                 Model.GetMapLevelByIndex(mapIndex), null, brs);

            // Removing before adding leaves a single subscription when Init runs again through
            // Reinit.
            Logic.ClanChanged -= OnClanChanged;
            Logic.ClanChanged += OnClanChanged;

            Model.EventPeriodChanged -= OnDayEnd;
            Model.EventPeriodChanged += OnDayEnd;

            PropertyChanged(() => BackType);
        }

        public override void Reinit(){
            Init(_mapIndex);
        }

        public override void TryAttack()
        {
            // Both checks must pass; otherwise an alert is shown and no battle starts.
            if (!Model.IsMapAvailable(_mapIndex) || !Model.IsMapAvailableForActions(_mapIndex))
            {
                ShowNotValidActionAllert();
                return;
            }
            
            Model.StartBattle(_mapIndex);
        }
	}
}
