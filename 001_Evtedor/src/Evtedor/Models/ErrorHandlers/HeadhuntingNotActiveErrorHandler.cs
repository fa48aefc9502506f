/*
 * Shows the base error dialog with a content key saying headhunting is not active.
 */
using Evtedor.Services.ViewServices;

namespace Evtedor.Models.ErrorHandlers
{
  public class HeadhuntingNotActiveErrorHandler : ServerCommandErrorHandler
  {
    public HeadhuntingNotActiveErrorHandler()
    {
    }

    protected override string DialogContentText
    {
      get { return "headhunting_not_active_error"; }
    }
  }
}
