/*
 * Shows the base error dialog with the generic unknown logic error content key.
 */
using Evtedor.Services.ViewServices;

namespace Evtedor.Models.ErrorHandlers
{
  public class UnknownErrorHandler : ServerCommandErrorHandler
  {
    public UnknownErrorHandler()
    {
    }

    protected override string DialogContentText
    {
      get { return "clan_unknown_logic_error"; }
    }
  }
}
