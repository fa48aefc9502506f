/*
 * Scripted user flow built as a sequence of yielded steps. It shows a yes/no dialog and waits for
 * it to close, and it ends if the answer was Cancel. Otherwise it waits until either the market
 * screen or the options dialog is created, waits one frame, and then shows a second dialog that
 * names the screen that opened.
 */
using System.Collections.Generic;
using Evtedor;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Services;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using lanvetor;

/// <summary>
/// An empty view model that only serves as the type argument for the scenario base.
/// </summary>
public class SomeVM : ViewModelBase
{
    public SomeVM(IViewModelFactory factory) : base(factory)
    {
    }
}


public class TestScenario : ScenarioBase<SomeVM>
{
    /// <summary>
    /// These steps are kept as fields so that their View can be checked after the combined step
    /// finishes.
    /// </summary>
    IScenarioStep marketOpened = new SimpleScenarioStep<ScreenMarket>(StepCondition.ViewCreated);
    IScenarioStep optionsOpened = new SimpleScenarioStep<OptionsDialog>(StepCondition.ViewCreated);

    public override IEnumerable<IScenarioStep> Scenario()
    {
        var dialog = Use<IGuiManager>().ShowDialog<SimpleDialog>(true, false);
        dialog.InitYesNoDialog("want?", "u want?", "i want", "dunno");
        yield return new SimpleScenarioStep<SimpleDialog>(StepCondition.ViewClosed);
        if (dialog.Result == DialogResult.Cancel)
        {
            yield break;
        }

        yield return new OrScenarioStep(marketOpened, optionsOpened);
        yield return new WaitFrameStep();
        var screenName = string.Empty;
        if (marketOpened.View != null)
        {
            screenName = "MARKET";
        }
        // This check runs last, so OPTIONS wins when both views exist. When neither exists, the
        // name stays empty.
        if (optionsOpened.View != null)
        {
            screenName = "OPTIONS";
        }
        dialog = Use<IGuiManager>().ShowDialog<SimpleDialog>(true, false);
        dialog.InitYesNoDialog("HEY!", string.Format("Why opened {0}?", screenName), "i want", "my business");
    }
}
