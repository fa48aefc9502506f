namespace Evtedor.Gui.Controllers.Options
{
    /// <summary>
    /// The tester-only window the options dialog opens from its test button; what it shows comes
    /// from its prefab.
    /// </summary>
    [Resource("Gui/Options/TestsView")]
    public class TestsView : GuiController
    {
    }
}
