/*
 * Simple dialog layouts; None is zero, followed by Ok, YesNo and Timer.
 */
namespace Evtedor.Gui.Controllers
{
    public enum SimpleDialogType
    {
        None,
        Ok,
        YesNo,
        Timer
    }
}
