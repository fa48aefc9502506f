/*
 * Tooltip fade phase, with None at zero and no fade.
 */
namespace Evtedor.Gui.Controllers.Elements.Tooltips
{
    public enum AnimationState
    {
        None,
        FadeIn,
        FadeOut
    }
}
