/*
 * Shows the not-a-member error and, once the dialog closes, returns home unless the game state is
 * already a location.
 */
using Evtedor.Services.ViewServices;

namespace Evtedor.Models.ErrorHandlers
{
  public class NotAMemberErrorHandler : ServerCommandErrorHandler
  {
    public NotAMemberErrorHandler()
    {
    }

    protected override Behaviour DialogClosedBehaviour
    {
      get { return Behaviour.ReturnHome; }
    }

    protected override string DialogContentText
    {
      get { return "clan_command_error_NotAMember"; }
    }
  }
}
