/*
 * Runs a yes/no confirmation for resetting an enemy clan headhunting base and then performs the
 * reset, or, when ammo is short, offers to open the ammo factory dialog. The view model answers
 * every question through the headhunting model for EnemyBaseIndex, and it forwards the shared
 * logic's base-change callback as a BasesChangedEvent on the event dispatcher. The scenario waits
 * for that event and the dialog closing together, and abandons the flow if the bases change first.
 * A clan change reaches the scenario through a binding and closes it.
 */
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ModelServices.Events;
using Evtedor.Services.ViewServices;
using Evtedor.Utils;

public class ClanHHResetEnemyScenario : ScenarioBase<ClanHHResetEnemyScenarioVM>{
    /// <summary>
    /// Completes when a SimpleDialog closes; created once in OnCreate and only ever yielded paired
    /// with _basesChanded.
    /// </summary>
    private IScenarioStep _okDialogClosed;
    /// <summary>
    /// Completes on a dispatched BasesChangedEvent; its EventRaised flag is how the scenario tells
    /// which half of the Or step finished.
    /// </summary>
    private CustomDispatcherEventStep<BasesChangedEvent> _basesChanded;
    /// <summary>
    /// Holds whichever dialog is currently open, so OnDispose can close it if the scenario ends
    /// while waiting.
    /// </summary>
    private SimpleDialog _simpleDialog;

    public override void OnCreate() {
        base.OnCreate();
        _basesChanded = new CustomDispatcherEventStep<BasesChangedEvent>(Use<IEventDispatcher>(), ViewModel, Use<IScenarioService>());
        _okDialogClosed = new SimpleScenarioStep<SimpleDialog>(StepCondition.ViewClosed);
    }

    public override IEnumerable<IScenarioStep> Scenario() {
        _simpleDialog = Use<IGuiManager>().ShowDialog<SimpleDialog>();
        // The message is the localized warning followed by ViewModel.ResetTime formatted from
        // milliseconds.
        _simpleDialog.InitYesNoDialog(
            "clan_hh_title",
            Locale.TryGet("clan_hh_ammo_spend_warning") + " " +
            Converter.MsToFormatedString(ViewModel.ResetTime),
            "yes_button",
            "no_button");

        // Resumes on whichever happens first: the dialog closing or the enemy bases changing.
        yield return new OrScenarioStep(_okDialogClosed, _basesChanded);
        // If the bases changed, the dialog is still open, so it is closed here before the alert.
        if (_basesChanded.EventRaised) {
            _simpleDialog.Close();
            Use<IGuiManager>().ShowAlert(Locale.TryGet("clan_hh_base_state_not_valid"));
            yield break;
        }

        // Any result other than OK, such as the "no" button, ends the scenario with nothing spent.
        if (_simpleDialog.Result != DialogResult.OK) {
            yield break;
        }

        // Ammo is checked first; the base's availability is checked only after the player has
        // confirmed.
        if (ViewModel.EnoughAmmo) {
            if (ViewModel.IsBaseAvailableForReset) {
                ViewModel.Reset();
            } else {
                Use<IGuiManager>().ShowAlert(Locale.TryGet("clan_hh_base_state_not_valid"));
            }
            yield break;
        }

        // The ammo shortage dialog reuses _simpleDialog, so OnDispose closes this one rather than
        // the first.
        _simpleDialog = Use<IGuiManager>().ShowDialog<SimpleDialog>();
        _simpleDialog.InitOkDialog("not_enough_resources_title", "clan_res_and_builders_not_enough", "goto_button");
        yield return new SimpleScenarioStep<SimpleDialog>(StepCondition.ViewClosed);

        if (_simpleDialog.Result != DialogResult.OK) {
            yield break;
        }

        // On OK the ammo factory dialog opens, and the scenario stays alive until it closes.
        Use<IGuiManager>().ShowDialog<AmmoFactoryDialog>(true).Init();
        yield return new SimpleScenarioStep<AmmoFactoryDialog>(StepCondition.ViewClosed);
    }

    protected override void PrepareBindings() {
        base.PrepareBindings();
        Bind(() => ClanChaned, vm => vm.ClanChanded);
    }

    /// <summary>
    /// Write-only sink for the binding: the getter always returns false, and a true value closes
    /// the scenario.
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
}

public class ClanHHResetEnemyScenarioVM : ViewModelBase {
    private bool _clanChanded;

    public ClanHHResetEnemyScenarioVM(IViewModelFactory factory) : base(factory) {
    }

    public int EnemyBaseIndex { get; set; }

    /// <summary>
    /// The flag is cleared before subscribing. Clan and its clanHeadhunting are dereferenced
    /// without a check, so both must exist by this point.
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
        // The base-change handler is removed only while the clan and its headhunting data still
        // exist; ClanChanged is always removed.
        if (Use<ISharedLogic>().Clan != null && Use<ISharedLogic>().Clan.clanHeadhunting != null) {
            Use<ISharedLogic>().Clan.clanHeadhunting.basesChanged -= ClanHeadhuntingOnBasesChanged;
        }
        Use<ISharedLogic>().ClanChanged -= OnClanChanged;
        base.OnDispose();
    }

    /// <summary>
    /// Turns the shared-logic callback into the dispatcher event that _basesChanded waits on.
    /// </summary>
    void ClanHeadhuntingOnBasesChanged(lanvetor.evtedor.clanData.ClanHeadhuntingBaseData[] bases) {
        Use<IEventDispatcher>().Dispatch(new BasesChangedEvent());
    }

    public bool EnoughAmmo {
        get {
            return Use<IDataCenter>().HeadhuntingModel.IsEnoughAmmoToResetBase();
        }
    }

    public bool IsBaseAvailableForReset {
        get {
            return Use<IDataCenter>().HeadhuntingModel.IsMapAvailableForActions(EnemyBaseIndex);
        }
    }

    /// <summary>
    /// The duration is cast to long, and the scenario formats it as milliseconds.
    /// </summary>
    public long ResetTime {
        get {
            return (long)Use<IDataCenter>().HeadhuntingModel.GetBaseResetDuration();
        }
    }

    public void Reset() {
        Use<IDataCenter>().HeadhuntingModel.ResetMap(EnemyBaseIndex);
    }
}
