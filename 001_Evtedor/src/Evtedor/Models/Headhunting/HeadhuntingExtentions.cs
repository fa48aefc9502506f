/*
 * Null-tolerant helpers for a clan's headhunting period. They check a time against its start and
 * end, and compute the end time of the current reset day.
 */
using lanvetor.evtedor.clanData;
using Evtedor.SharedLogic;
using Evtedor.Models;
using System;

namespace Evtedor.Models.Headhunting
{
  public static class HeadhuntingExtentions
  {
    public static bool IsActive(this ClanHeadhuntingData hh, double time)
    {
      if (hh == null)
        return false;

      // The period is half-open, so a time equal to endTime already counts as inactive.
      return time >= hh.startTime && time < hh.endTime;
    }

    public static bool IsStartTimePassed(this ClanHeadhuntingData hh, double time)
    {
      if (hh == null)
        return false;

      return time >= hh.startTime;
    }

    public static bool IsEndTimePassed(this ClanHeadhuntingData hh, double time)
    {
      if (hh == null)
        return false;

      return time >= hh.endTime;
    }

    public static int GetExpiredDaysCount(this ClanHeadhuntingData hh, ISharedLogic logic)
    {
      return logic.Queries.GetCurrentClanHeadhuntingMilestoneResetsCount(hh.startTime, logic.TimeProvider.GetTime());
    }

    public static bool HasStartTime(this ClanHeadhuntingData hh)
    {
      return hh != null && hh.startTime > 0;
    }

    public static long GetCurrentDayEndTime(this ClanHeadhuntingData hh, ISharedLogic logic)
    {
      // The null check comes before GetExpiredDaysCount, which reads hh.startTime directly.
      if (hh == null)
        return 0;

      var start = hh.startTime;
      var duration = logic.Defs.clanHeadhunting.resetDuration;
      var passedDays = hh.GetExpiredDaysCount(logic);
      // Example: start 1000, resetDuration 86400 and 2 passed resets give 1000 + 3 × 86400 =
      // 260200.
      return (long) (start + (passedDays + 1) * duration);
    }

    public static bool HasHeadhunting(this ClanDataBase clan)
    {
      return clan != null && clan.clanHeadhunting != null;
    }
  }
}
