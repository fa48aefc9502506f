/*
 * Reports a duplicated command id with its own title, message and close button. It leaves other
 * open dialogs in place, and when the dialog closes it reloads the app, passing the message key to
 * the reload.
 */
using Evtedor.Services.ViewServices;

namespace Evtedor.Models.ErrorHandlers
{
  public class DuplicatedCommandErrorHandler : ServerCommandErrorHandler
  {
    public DuplicatedCommandErrorHandler()
    {
    }

    protected override bool MustCloseAllDialogs
    {
      get { return false; }
    }

    protected override Behaviour DialogClosedBehaviour
    {
      get { return Behaviour.ReloadApp; }
    }

    protected override string DialogTitle
    {
      get { return "duplicated_command_id_error_title"; }
    }

    protected override string DialogContentText
    {
      get { return "duplicated_command_id_error_message"; }
    }

    protected override string DialogButtonText
    {
      get { return "close_button"; }
    }
  }
}
