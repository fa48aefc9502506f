namespace Evtedor.Views.Common
{
    /// <summary>
    /// The dock's slot; a tap on it offers the dock to build, which is how a lost dock is repaired.
    /// </summary>
    public class DockMapSlotView : MapSlotView
    {
    }
}
