using Elravan.Locale;
using Evtedor.Services.ViewServices;

namespace Evtedor.Models.ErrorHandlers
{
  /// <summary>
  /// The minimum member count from the clan war defs is put into the text.
  /// </summary>
  public class MinMembersErrorHandler : ServerCommandErrorHandler
  {
    public MinMembersErrorHandler()
    {
    }

    protected override string DialogContentText
    {
      // This returns already-localized text, so Handle's Locale.ContainsKey check may not find it
      // as a key and may show the unknown-error text.
      get { return Locale.TryGet("clan_war_declare_error_minmembers", SharedLogic.Defs.clanWar.minMembersCount); }
    }
  }
}
