/*
 * Declares a GUI controller tagged with the "Gui/HUD" resource that adds no members.
 */
namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/HUD")]
    public class ScreenMainHud : GuiController
    {
    }
}
