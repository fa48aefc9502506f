/*
 * Shows a GiftDialog for each key in the player's gifts, both when Init runs and each time the
 * gifts change. While a tutorial is active it holds off and retries when the tutorial ends.
 */
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Services.ViewServices;
using Evtedor.Gui.Controllers;

namespace Evtedor.Models
{
  public class GiftModel
  {
    private readonly ISharedLogic _logic;
    private readonly IDataCenter _dataCenter;
    private readonly IGuiManager _guiManager;

    public GiftModel(ISharedLogic logic, IDataCenter datacenter, IGuiManager guimanager)
    {
      _logic = logic;
      _dataCenter = datacenter;
      _guiManager = guimanager;
    }

    public void Init()
    {
      TryToShowForcedDialog();
      _logic.Data.self.giftsChanged += (e) =>
      {
        TryToShowForcedDialog();
      };
    }

    private void TryToShowForcedDialog()
    {
      if (!CheckAvailableDueTutorial())
        return;

      if (_logic.Data.self.gifts == null)
        return;

      foreach (var key in _logic.Data.self.gifts.Keys)
      {
        _guiManager.ShowDialog<GiftDialog>(true).Init(key);
      }
    }

    private bool CheckAvailableDueTutorial()
    {
      // Unsubscribing first keeps this model to at most one TutorEnded subscription, even when
      // TryToShowForcedDialog runs repeatedly during the tutorial.
      _dataCenter.Tutorial.TutorEnded -= TryToShowForcedDialog;

      if (!_dataCenter.Tutorial.IsTutorActive)
        return true;

      _dataCenter.Tutorial.TutorEnded += TryToShowForcedDialog;

      return false;
    }
  }
}
