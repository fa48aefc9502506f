/*
 * Shows the permission-denied error. On close it returns home only when GameStateTools reports the
 * current state as a carrier, and otherwise does nothing.
 */
using Evtedor.Services.ViewServices;

namespace Evtedor.Models.ErrorHandlers
{
  public class PermissionDeniedErrorHandler : ServerCommandErrorHandler
  {
    public PermissionDeniedErrorHandler()
    {
    }

    protected override Behaviour DialogClosedBehaviour
    {
      get
      {
        return GameStateTools.IsCarrier(GameStateManager.GameState)
          ? Behaviour.ReturnHome
          : Behaviour.None;
      }
    }

    protected override string DialogContentText
    {
      get { return "clan_command_error_PermissionDenied"; }
    }
  }
}
