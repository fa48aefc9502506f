/*
 * Base for dialogs that report failed server commands. A subclass overrides the content key and,
 * where needed, the title, button, format arguments, whether other dialogs close first, and what
 * happens after close. Initialize must run exactly once before Handle, which shows a SimpleDialog
 * and attaches OnDialogClosed to it. Closing the dialog then does nothing, reloads the app or
 * returns home.
 */
using System;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ViewServices;
using Elravan.Locale;
using Evtedor.SharedLogic;

namespace Evtedor.Models.ErrorHandlers
{
  public abstract class ServerCommandErrorHandler
  {
    private bool _initialized;

    protected enum Behaviour
    {
      None,
      ReloadApp,
      ReturnHome,
    }

    protected ISharedLogic SharedLogic { get; private set; }

    protected IGuiManager GuiManager { get; private set; }

    protected abstract string DialogContentText { get; }

    protected virtual object[] DialogContentArgs
    {
      get { return null; }
    }

    protected virtual bool MustCloseAllDialogs
    {
      get { return true; }
    }

    protected virtual Behaviour DialogClosedBehaviour
    {
      get { return Behaviour.None; }
    }

    protected virtual string DialogTitle
    {
      get { return "error_title"; }
    }

    protected virtual string DialogButtonText
    {
      get { return "ok_button"; }
    }

    private void OnDialogClosed()
    {
      switch (DialogClosedBehaviour)
      {
        case Behaviour.None:
          return;
        case Behaviour.ReloadApp:
          // Reloads with the overridden content key, not the fallback key that Handle may have
          // displayed.
          GameStateManager.ReloadApp(DialogContentText);
          return;
        case Behaviour.ReturnHome:
          ReturnHome();
          return;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    private static void ReturnHome()
    {
      // Skips the call when GameStateTools reports the current state as a location.
      if (GameStateTools.IsLocation(GameStateManager.GameState))
        return;

      GameStateManager.ReturnHome();
    }

    public void Initialize(ISharedLogic sharedLogic, IGuiManager guiManager)
    {
      // A second call throws, so the services stored here cannot be replaced later.
      if (_initialized)
        throw new InvalidOperationException();
      
      SharedLogic = sharedLogic;
      GuiManager = guiManager;
      _initialized = true;
    }

    public void Handle()
    {
      if (!_initialized)
        throw new InvalidOperationException("Not initialized.");
      if (MustCloseAllDialogs)
        GuiManager.CloseAllDialogs();

      var text = DialogContentText;
      // A content key missing from Locale falls back to the generic logic error text, but the
      // format arguments are still passed.
      if (!Locale.ContainsKey(text))
        text = "clan_unknown_logic_error";
      
      var dialog = GuiManager.ShowDialog<SimpleDialog>(false);
      dialog.InitOkDialogWithArgs(DialogTitle, text, DialogButtonText, DialogContentArgs);
      // The callback is attached after InitOkDialogWithArgs, so it runs only when this dialog closes.
      dialog.OnCloseCallback += OnDialogClosed;
    }
  }
}
