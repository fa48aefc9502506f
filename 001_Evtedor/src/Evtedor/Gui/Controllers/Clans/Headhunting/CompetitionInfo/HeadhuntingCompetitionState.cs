/*
 * Competition info states; Comming, spelled as here, is the zero default.
 */
namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
      public enum HeadhuntingCompetitionState
      {
            Comming,
            NoMembers,
            Matching,
            Loading
      }
}
