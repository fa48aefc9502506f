/*
 * Clan bank dialog whose donate, donate log and speedup log tabs share one content area. Init
 * groups the three content objects, hooks the title to the donate reset timer and sets up the
 * tabs. Each tab handler activates only its own content in the group and re-initializes it.
 * UpdateActiveContent re-initializes whichever content is currently active.
 */
using Elravan.Common;
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;
using Color = UnityEngine.Color;

namespace Evtedor.Gui.Controllers.ClanBankDialog {
[Resource("Gui/Clans/ClanBankDialog")]
public class ClanBankDialog : GuiController {
    [SerializeField] private Text _title;

    [SerializeField] private DialogTabsManager _tabsManager;

	[SerializeField] private ClanBankResetTimer _resetTimer;
	[SerializeField] private ClanBankDonateContent _donateContent;
	[SerializeField] private ClanBankDonateLogContent _donateLogContent;
	[SerializeField] private ClanBankSpeedupLogContent _speedupLogContent; 

	/// <summary>
	/// Holds the three content objects, so a tab can enable its own content and disable the other
	/// two in one call.
	/// </summary>
	private GameObjectsGroup _group;

    /// <summary>
    /// Starts the donate reset timer, whose state the donate title follows, and opens the donate
    /// tab.
    /// </summary>
    public void Init()
    {
        _group = new GameObjectsGroup(_donateContent.gameObject, _donateLogContent.gameObject, _speedupLogContent.gameObject);
        // Subscribed before the timer's Init, so any change the timer raises from there already
        // updates the title.
        _resetTimer.OnEnabled += OnDonateTimerChanged;
        _resetTimer.Init(_logic, _dataCenter.ClanManager);
        _tabsManager.Init();
    }

    [EventHandler]
    private void OnDonateTab()
    {
        // The title is set right away from DonateLimitReached. True shows the limited title and
        // false the available one.
        OnDonateTimerChanged(_dataCenter.ClanManager.DonateLimitReached());
        _resetTimer.gameObject.SetActive(true);
	    _group.SetActive(go => go == _donateContent.gameObject);
		_donateContent.Init(_logic, _dataCenter, _guiManager, Close);
    }

    [EventHandler]
    private void OnLogTab()
    {
        _title.text = Locale.TryGet("clan_donate_window_title_logs").ToUpper();
        // The reset timer is hidden on log tabs; the donate tab turns it back on.
        _resetTimer.gameObject.SetActive(false);

		_group.SetActive(go => go == _donateLogContent.gameObject);
		_donateLogContent.Init(_logic, _dataCenter, _guiManager, _playerInfoManager);
    }

    [EventHandler]
    private void OnSpeedupLogTab()
    {
        _title.text = Locale.TryGet("clan_donate_window_title_speedup_logs").ToUpper();
        _resetTimer.gameObject.SetActive(false);

		_group.SetActive(go => go == _speedupLogContent.gameObject);
		_speedupLogContent.Init(_logic, _dataCenter, _guiManager, _playerInfoManager);
    }

    public void UpdateActiveContent()
    {
        // Checks run in the order donate, donate log, speedup log. activeInHierarchy is false for
        // all of them while the dialog itself is inactive, and then nothing is refreshed.
        if (_donateContent.gameObject.activeInHierarchy) {
            _donateContent.Init(_logic, _dataCenter, _guiManager, Close);
        }
        else if (_donateLogContent.gameObject.activeInHierarchy) {
            _donateLogContent.Init(_logic, _dataCenter, _guiManager, _playerInfoManager);
        }
        else if (_speedupLogContent.gameObject.activeInHierarchy) {
            _speedupLogContent.Init(_logic, _dataCenter, _guiManager, _playerInfoManager);
        }
    }

    private void OnDonateTimerChanged(bool enable)
    {
        _title.text = Locale.TryGet(enable ? "clan_donate_window_title_limited" : "clan_donate_window_title_available").ToUpper();
    }

    protected override void OnDispose() {
        base.OnDispose();
        _resetTimer.Dispose();
		_donateContent.Dispose();
    }
}
}
