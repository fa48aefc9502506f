/*
 * Runs the paid speed-up of an enemy clan headhunting base reset, paid in the "real" resource.
 * When the speed-up has a positive cost, a confirmation shows the remaining time, the cost and the
 * player's balance. If the bases change while that dialog is open, the flow aborts. The money
 * check and the base-availability check then decide between speeding up, showing an alert, or
 * offering the shop. ShowMarket clears the open dialogs and opens the premium market screen. The
 * view model reads every value per EnemyBaseIndex from the headhunting model and forwards base
 * changes as BasesChangedEvent. A clan change closes the scenario through the ClanChaned binding.
 */
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.SharedLogic;

using Evtedor.Services.ModelServices;
using Evtedor.Services.ModelServices.Events;
using Evtedor.Services.ViewServices;
using Evtedor.Utils;

public class ClanHHResetEnemySpeedUpScenario : ScenarioBase<ClanHHResetEnemySpeedUpScenarioVM>{
    private IScenarioStep _okDialogClosed;
    /// <summary>
    /// Completes on BasesChangedEvent; EventRaised tells whether it, rather than the dialog
    /// closing, ended the Or step.
    /// </summary>
    private CustomDispatcherEventStep<BasesChangedEvent> _basesChanded;
    /// <summary>
    /// The dialog currently open, if any; OnDispose closes it when the scenario ends early.
    /// </summary>
    private SimpleDialog _simpleDialog;

    public override void OnCreate() {
        base.OnCreate();
        _basesChanded = new CustomDispatcherEventStep<BasesChangedEvent>(Use<IEventDispatcher>(), ViewModel, Use<IScenarioService>());
        _okDialogClosed = new SimpleScenarioStep<SimpleDialog>(StepCondition.ViewClosed);
    }

    public override IEnumerable<IScenarioStep> Scenario() {

        // With a cost of zero or less there is no confirmation, and the flow goes straight to the
        // money check.
        if (ViewModel.SpeedupValue > 0) {
            _simpleDialog = Use<IGuiManager>().ShowDialog<SimpleDialog>();
            // The description gets the formatted remaining time, the cost and the player's current
            // "real" count, and the cost is also passed as text and as a number.
            _simpleDialog.InitOkDialogWithArgs("speedup_dialog_title",
                Locale.TryGet("speedup_dialog_part_desc", Converter.MsToFormatedString(ViewModel.SpeedupTime), ViewModel.SpeedupValue, ViewModel.CurrentPlayerRealCount),
                ViewModel.SpeedupValue.ToString(),
                string.Empty,
                ViewModel.SpeedupValue);
            _simpleDialog.SetToResourceView(true);

            // Same wait as the reset scenario: the dialog closing or the bases changing, whichever
            // comes first.
            yield return new OrScenarioStep(_okDialogClosed, _basesChanded);
            if (_basesChanded.EventRaised) {
                _simpleDialog.Close();
                Use<IGuiManager>().ShowAlert(Locale.TryGet("clan_hh_base_state_not_valid"));
                yield break;
            }

            // Only OK proceeds; any other result ends the scenario without spending.
            if (_simpleDialog.Result != DialogResult.OK) {
                yield break;
            }
        }

        // The money check uses the model's per-base EnoughMoneyForReset, not a comparison of
        // CurrentPlayerRealCount with SpeedupValue.
        if (ViewModel.EnoughReal) {
            if (ViewModel.IsBaseAvailableForSpeedup) {
                ViewModel.SpeedUp();
            } else {
                Use<IGuiManager>().ShowAlert(Locale.TryGet("clan_hh_base_state_not_valid"));
            }
            yield break;
        }

        // The player lacks "real", so a second dialog offers the shop; it is kept in _simpleDialog
        // so that dispose closes it.
        _simpleDialog = Use<IGuiManager>().ShowDialog<SimpleDialog>();
        _simpleDialog.InitOkDialog("not_enougth_real_dialog_label", "not_enougth_real_dialog_question", "enter_shop_button");
        yield return new SimpleScenarioStep<SimpleDialog>(StepCondition.ViewClosed);

        if (_simpleDialog.Result != DialogResult.OK) {
            yield break;
        }

        // The scenario stays alive until the market screen closes.
        ShowMarket();
        yield return new SimpleScenarioStep<ScreenPlayerMarket>(StepCondition.ViewClosed);
    }

    protected override void PrepareBindings() {
        base.PrepareBindings();
        Bind(() => ClanChaned, vm => vm.ClanChanded);
    }

    /// <summary>
    /// Binding sink: reads always give false, and a true value from ClanChanded closes the
    /// scenario.
    /// </summary>
    public bool ClanChaned {
        get { return false; }
        set {
            if (value) {
                Close();
            }
        }
    }

    protected override void OnDispose() {
        if (_simpleDialog != null) {
            _simpleDialog.Close();
        }
        base.OnDispose();
    }

    /// <summary>
    /// Opens the clan info dialog for the player's own clan, taken from ViewModel.Clan.
    /// </summary>
    private void OpenClan() {
        var clanInfoController = Use<IGuiManager>().ShowDialog<Evtedor.Gui.Controllers.Clans.ClanInfoDialog>(true);
        clanInfoController.Init(ViewModel.Clan);
    }

    private void ShowMarket() {
        // Closing all dialogs first also clears any SimpleDialog this scenario opened.
        Use<IGuiManager>().CloseAllDialogs();

        // The lambda closes the main screen's info panels through TryGet.
        Use<IGuiManager>().TryGet<ScreenMain>(mainScreen => {
            mainScreen.CloseInfoPanels();
        });

        var marketController = Use<IGuiManager>().TryGetOrCreate<ScreenPlayerMarket>(Elravan.Gui.DisplayMode.Screen, true);
        // Opens the premium market with the in-app definition id from GoldAppId.
        marketController.Init(MarketType.Premium, ViewModel.GoldAppId);
    }
}

public class ClanHHResetEnemySpeedUpScenarioVM : ViewModelBase {
    private bool _clanChanded;

    public ClanHHResetEnemySpeedUpScenarioVM(IViewModelFactory factory) : base(factory) {
    }

    public int EnemyBaseIndex { get; set; }

    /// <summary>
    /// The flag is cleared before subscribing. Clan and clanHeadhunting must be non-null here,
    /// since they are dereferenced directly.
    /// </summary>
    public override void OnContainerSet() {
        ClanChanded = false;
        base.OnContainerSet();
        Use<ISharedLogic>().Clan.clanHeadhunting.basesChanged += ClanHeadhuntingOnBasesChanged;
        Use<ISharedLogic>().ClanChanged += OnClanChanged;
    }

    private void OnClanChanged(lanvetor.evtedor.clanData.ClanData clanData) {
        ClanChanded = true;
    }

    public bool ClanChanded {
        get {
            return _clanChanded;
        }
        private set {
            _clanChanded = value;
            PropertyChanged(() => ClanChanded);
        }
    }

    protected override void OnDispose() {
        // Like the reset VM, this skips the unsubscribe when the clan or its headhunting data is
        // gone at dispose.
        var clan = Use<ISharedLogic>().Clan;
        if (clan != null && clan.clanHeadhunting != null) {
            clan.clanHeadhunting.basesChanged -= ClanHeadhuntingOnBasesChanged;
        }
        Use<ISharedLogic>().ClanChanged -= OnClanChanged;
        base.OnDispose();
    }

    /// <summary>
    /// Re-dispatches the shared-logic callback as the event that _basesChanded waits for.
    /// </summary>
    void ClanHeadhuntingOnBasesChanged(lanvetor.evtedor.clanData.ClanHeadhuntingBaseData[] bases) {
        Use<IEventDispatcher>().Dispatch(new BasesChangedEvent());
    }

    /// <summary>
    /// A fresh PlayerResources holding only "real", equal to SpeedupValue; with a SpeedupValue of
    /// 30 it holds real = 30.
    /// </summary>
    public PlayerResources Cost {
        get {
            var playerResource = new PlayerResources();
            playerResource.SetResource("real", SpeedupValue);
            return playerResource;
        }
    }

    public bool EnoughReal {
        get {
            return Use<IDataCenter>().HeadhuntingModel.EnoughMoneyForReset(EnemyBaseIndex);
        }
    }

    public string GoldAppId {
        get {
            return DefTools.GetPurchasableInAppDefId(Use<ISharedLogic>(), Use<IScientificRevenueService>());
        }
    }

    public lanvetor.evtedor.clanData.ClanDataBase Clan {
        get {
            return Use<IDataCenter>().ClanManager.OwnClan;
        }
    }

    public bool IsBaseAvailableForSpeedup {
        get {
            return Use<IDataCenter>().HeadhuntingModel.IsMapAvailableForSpeedup(EnemyBaseIndex);
        }
    }

    /// <summary>
    /// Remaining reset time for the base; the scenario formats it as milliseconds.
    /// </summary>
    public long SpeedupTime {
        get {
            return Use<IDataCenter>().HeadhuntingModel.GetCurrentResetTime(EnemyBaseIndex);
        }
    }

    /// <summary>
    /// Read from the model on every access, so the dialog text and Cost reflect the value at the
    /// moment each is read.
    /// </summary>
    public int SpeedupValue {
        get {
            return Use<IDataCenter>().HeadhuntingModel.GetCurrentSpeedupValue(EnemyBaseIndex);
        }
    }

    public int CurrentPlayerRealCount {
        get {
            return Use<IDataCenter>().PlayerModel.GetResource("real");
        }
    }

    public void SpeedUp() {
        Use<IDataCenter>().HeadhuntingModel.SpeedupMapReset(EnemyBaseIndex);
    }
}
