/*
 * Shows a clan war declaration error whose text receives the clan war definitions' minimum member
 * count as its only format argument.
 */
using Evtedor.Services.ViewServices;

namespace Evtedor.Models.ErrorHandlers
{
  public class MinMembersErrorHandler : ServerCommandErrorHandler
  {
    public MinMembersErrorHandler()
    {
    }

    protected override string DialogContentText
    {
      get { return "clan_war_declare_error_minmembers"; }
    }

    protected override object[] DialogContentArgs
    {
      get { return new object[] { SharedLogic.Defs.clanWar.minMembersCount }; }
    }
  }
}
