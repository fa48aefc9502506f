using UnityEngine;
using UnityEngine.UI;
using Elravan.Locale;
using Elravan.Gui;
using Evtedor;
using Evtedor.Gui;
using Evtedor.Services.ViewServices;

[Resource("Gui/BlockingOverlay")]
public class BlockingOverlay : GuiController
{
    [SerializeField] Text _captionText;
    [SerializeField] GameObject _throbber;

    static BlockingOverlay _blockingOverlay; //we have 1 blocking overlay at the same time for different cases

    /// <summary>
    /// This counts the callers still holding the overlay. It only hides once every Show has been
    /// matched by a Hide.
    /// </summary>
    static int                  _retainCount;

    public BlockingOverlay()
    {
    }

    public static BlockingOverlay ShowConnecting(IGuiManager guiManager)
    {
        return Show(guiManager, Locale.TryGet("blocking_overlay_connecting"));
    }

    public static BlockingOverlay Show(IGuiManager guiManager, string text = null)
    {
        // The overlay is created once and reused. Later calls only update its caption.
        if (_blockingOverlay == null)
            _blockingOverlay = guiManager.TryGetOrCreate<BlockingOverlay>(DisplayMode.Persistent);
        _blockingOverlay.Init(text, true);
        // becouse of async nature of nodeUnity, sometimes back down can buy next item UI into broken state
        // so lets block back button to make it more safe
        _retainCount++;
        guiManager.ShowConnection(true);
        guiManager.DisableBackButtonProcessing(true);

        return _blockingOverlay;
    }

    public static void Hide(IGuiManager guiManager, bool force = false)
    {
        // The connection indicator is switched off on every Hide, even while other callers still
        // hold the overlay.
        _retainCount --;
        guiManager.ShowConnection(false);

        // force hides the overlay at once and resets the count. Any Hide calls still pending then
        // drive the count below 0 until the next Show.
        if (_retainCount <= 0 || force)
        {
            if (_blockingOverlay != null)
            {
                _blockingOverlay.Close();
                _blockingOverlay = null;
                // The back button is re-enabled only when an overlay was actually closed.
                guiManager.DisableBackButtonProcessing(false);
            }

            _retainCount = 0;
        }
    }

    public void	Init (string caption, bool showThrobber)
    {
        _throbber.SetActive (showThrobber);
        _captionText.text = caption;
    }

    /// <summary>
    /// This only resets the count. The static overlay reference is kept.
    /// </summary>
    public static void Uninit()
    {
        _retainCount = 0;
    }
}
