/*
 * The read side of a timed state: whether it ticks, its elapsed, remaining and total time as long
 * values, speed-up costs and button entries, plus SetDuration.
 */
using Evtedor.Gui.Data;

namespace Evtedor.Models
{
    public interface ITickingStateInfo
    {
        bool Ticking { get; }
        StringsEntry SpeedUpEntry { get; }
        StringsEntry AbortEntry { get; }
        ButtonEntry ExtraButtonEntry { get; }

        PlayerResources GetSpeedUpCost();
        PlayerResources GetSpeedUpCostByTime(long speedupTime);
        long GetElapsedTime();
        long GetRemainingTime();
        long GetDuration();
        void SetDuration(long duration);
    };
}
