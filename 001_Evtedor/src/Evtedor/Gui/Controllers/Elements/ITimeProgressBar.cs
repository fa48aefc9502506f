/*
 * Progress bar that starts ticking from a total and an elapsed time.
 */
namespace Evtedor.Gui.Controllers.Elements
{
    public interface ITimeProgressBar
    {
        void StartTick(long totalTime, long elapsed);
    }
}
