/*
 * Shows one final-reward entry of the clan headhunting event: the clan resource reward, the places
 * that earn it, the statue icon with an info tooltip, and a button to take the statue. Properties
 * bound in PrepareBindings route view-model changes to their setters, which mostly ignore the
 * passed value and reread the view model. Opening the tooltip hides the take button, and closing
 * it brings the button back. Taking the statue goes through a nested helper that shares this
 * view's service container and may first send the player home.
 */
using Evtedor.Tutorial;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.clanData;
using UnityEngine;
using UnityEngine.UI;
using Elravan.EventSystems;
using Elravan.Common.Resources;
using Elravan.Resources;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Tools;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;

namespace Evtedor.Gui.Controllers.Clans.Headhunting
{
    [Resource("Gui/ClanHeadhunting/FinalRewardDialogItem")]
    public class ClanHeadhuntingFinalRewardItemView : GuiView<ClanHeadhuntingFinalRewardItemViewModel>
    {
        [SerializeField]
        private SpritesMap _resourceSprites;
        [SerializeField]
        private Text _resourceAmountText;
        [SerializeField]
        private Image _resourceImage;
        [SerializeField]
        private Text _conditionText;
        [SerializeField]
        private Image _statueImage;
        [SerializeField]
        private Button _statueButton;
        [SerializeField]
        private GameObject _statueSpinner;
        [SerializeField]
        private SpecialButton _takeRewardButton;
        [SerializeField]
        private GameObject _statueStamp;
        [SerializeField]
        private GameObject _clanRewardStamp;
        [SerializeField]
        private GameObject _rewardDescription;

        /// <summary>
        /// True between tooltip creation and hide; UpdateTakeRewardButton keeps the take button
        /// hidden while it is set.
        /// </summary>
        private bool _tooltipVisible;

        private bool IsActive
        {
            get { return ViewModel.IsActive; }
            // Greys out the reward description when the entry is inactive and restores it when it
            // becomes active again.
            set { GuiEffect.DesaturateEnable(!value, _rewardDescription, this); }
        }

        private string StatueIcon
        {
            get { return ViewModel.StatueIcon; }
            set
            {
                // Looks up the sprite resource and loads it asynchronously into OnIconLoaded. When
                // the storage has no entry for the path, the spinner and image are left as they
                // are.
                var resource = ResourceStorage.Instance.Get<Sprite>(value);
                if (resource == null)
                {
                    return;
                }

                resource.GetAsset(OnIconLoaded);
            }
        }

        private string PlacesText { get { return ViewModel.PlacesText; } set { _conditionText.text = Locale.TryGet("clan_headhunting_final_reward_places", value); } }

        private bool IsClanRewardCollected
        {
            get { return ViewModel.IsClanRewardCollected; }
            set { UpdateClanReward(); }
        }

        private bool IsRewardReady
        {
            get { return ViewModel.IsRewardReady; }
            set { UpdateTakeRewardButton(); }
        }

        private bool IsStatueCollected
        {
            get { return ViewModel.IsStatueCollected; }
            set { _statueStamp.SetActive(value); }
        }

        /// <summary>
        /// Until a sprite arrives, the spinner shows in place of the image; a null sprite keeps the
        /// spinner visible and the image hidden.
        /// </summary>
        private void OnIconLoaded(Sprite sprite)
        {
            if (gameObject == null)
            {
                return;
            }

            _statueImage.sprite = sprite;

            var isIconLoaded = sprite != null;
            _statueSpinner.SetActive(!isIconLoaded);
            _statueImage.gameObject.SetActive(isIconLoaded);
        }

        /// <summary>
        /// With low points the button is only greyed out, not disabled, so a click still lands here
        /// and shows an alert instead of starting the purchase.
        /// </summary>
        private void OnTakeRewardClicked()
        {
            if (ViewModel.IsLowPoints)
            {
                var alertMsg = Locale.TryGet("clan_headhunting_low_points_alert");
                this.Use<IGuiManager>().ShowAlert(alertMsg);
                return;
            }

            var buyToolManager = CreateBuyToolManager();
            buyToolManager.TakeStatue();
        }

        private void OnTooltipCreated(HelpTooltip helpTooltip)
        {
            var tooltipBehaviour = helpTooltip.GetTooltipBehaviour<ClanHeadhuntingStatueInfoTooltip>();
            // The tooltip reads definitions through its container, so it must receive this view's
            // container before Initialize.
            ShareContainer(tooltipBehaviour);
            tooltipBehaviour.Initialize(ViewModel.StatueId);

            _tooltipVisible = true;
            UpdateTakeRewardButton();
        }

        private void OnTooltipHide(HelpTooltip helpTooltip, bool visible)
        {
            _tooltipVisible = false;
            UpdateTakeRewardButton();
        }

        private InternalBuyToolManager CreateBuyToolManager()
        {
            return new InternalBuyToolManager(this, ViewModel.StatueId);
        }

        private void UpdateClanReward()
        {
            _resourceImage.sprite = _resourceSprites[ViewModel.ClanRewardType];
            _resourceAmountText.text = Formatter.SplitNumber(ViewModel.ClanRewardAmount);
            _clanRewardStamp.SetActive(ViewModel.IsClanRewardCollected);
        }

        /// <summary>
        /// The button shows only when this entry's reward is ready and no tooltip is open. For
        /// example, a ready reward stays hidden while the tooltip shows and reappears on
        /// OnTooltipHide.
        /// </summary>
        private void UpdateTakeRewardButton()
        {
            _takeRewardButton.gameObject.SetActive(ViewModel.IsRewardReady && !_tooltipVisible);
            GuiEffect.DesaturateEnable(ViewModel.IsLowPoints, _takeRewardButton.gameObject, this, false);
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();

            this.Bind(() => StatueIcon, vm => vm.StatueIcon);
            this.Bind(() => PlacesText, vm => vm.PlacesText);
            this.Bind(() => IsActive, vm => vm.IsActive);
            this.Bind(() => IsClanRewardCollected, vm => vm.IsClanRewardCollected);
            this.Bind(() => IsRewardReady, vm => vm.IsRewardReady);
            this.Bind(() => IsStatueCollected, vm => vm.IsStatueCollected);
        }

        protected override void Start()
        {
            base.Start();

            // The statue button must carry a ButtonHelpTooltip; its create and hide events drive
            // _tooltipVisible.
            var tooltip = _statueButton.GetComponent<ButtonHelpTooltip>();
            tooltip.OnTooltipCreated += OnTooltipCreated;
            tooltip.OnTooltipHide += OnTooltipHide;

            _takeRewardButton.onClick.AddListener(OnTakeRewardClicked);
        }

        public void Initialize(string rewardId)
        {
            ViewModel.Initialize(rewardId);
        }

        /// <summary>
        /// Carries out the statue purchase with services taken from the owning view's container.
        /// </summary>
        private class InternalBuyToolManager : IContainerDependent
        {
            private readonly string _statueId;

            private IServiceContainer _container;

            void IContainerDependent.SetContainer(IServiceContainer container)
            {
                _container = container;
            }

            void IContainerDependent.OnContainerSet()
            {

            }

            void IContainerDependent.ShareContainer(IContainerDependent to)
            {

            }

            public InternalBuyToolManager(IContainerDependent containerDependent, string statueId)
            {
                // Fills _container through SetContainer, so TakeStatue can use the services
                // afterwards.
                containerDependent.ShareContainer(this);

                _statueId = statueId;
            }

            public void TakeStatue()
            {
                // Buys at once only when the player is on their primary owned map in a location
                // game state, and then closes open dialogs first. Otherwise the buy is passed as a
                // callback to ReturnHome.
                var isControllerOpened = _container.Use<IDataCenter>().MapModel.IsPrimaryOwnedMap() &&
                                         GameStateTools.IsLocation(GameStateManager.GameState);

                if (isControllerOpened)
                {
                    _container.Use<IGuiManager>().CloseAllDialogs();
                    TakeStatueInner();

                    return;
                }

                GameStateManager.ReturnHome(TakeStatueInner);
            }

            private void TakeStatueInner()
            {
                BuyTool.Create<HeadhuntingStatueBuyTool>(_statueId, _container.Use<IDataCenter>(), _container.Use<SharedLogic.ISharedLogic>(), _container.Use<IGuiManager>());
            }
        }
    }
}
