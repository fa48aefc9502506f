/*
 * Shows a clan-join error for a full clan, using its own title and close button. Other open
 * dialogs stay in place instead of being closed first.
 */
using Elravan.Locale;
using Evtedor.Services.ViewServices;

namespace Evtedor.Models.ErrorHandlers
{
  public class MaxMembersErrorHandler : ServerCommandErrorHandler
  {
    public MaxMembersErrorHandler()
    {
    }

    protected override bool MustCloseAllDialogs
    {
      get { return false; }
    }

    protected override string DialogTitle
    {
      get { return "clan_join_error_title"; }
    }

    protected override string DialogContentText
    {
      get { return "clan_join_error_maxmembers"; }
    }

    protected override string DialogButtonText
    {
      get { return "close_button"; }
    }
  }
}
