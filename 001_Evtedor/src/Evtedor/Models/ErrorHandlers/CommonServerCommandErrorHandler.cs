/*
 * Builds the dialog content key by appending the code passed to SetError to a fixed prefix. Before
 * SetError is called, the null field concatenates as empty text.
 */
using Evtedor.Services.ViewServices;
using Elravan.Locale;
using Evtedor.SharedLogic;

namespace Evtedor.Models.ErrorHandlers
{
  public class CommonServerCommandErrorHandler : ServerCommandErrorHandler
  {
    private string _error;

    public CommonServerCommandErrorHandler()
    {
    }

    protected override string DialogContentText
    {
      get { return "clan_command_error_" + _error; }
    }

    public void SetError(string error)
    {
      _error = error;
    }
  }
}
