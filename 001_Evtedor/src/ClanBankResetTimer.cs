/*
 * Shows a countdown until the clan donation limit resets, and triggers the reset itself. Init
 * subscribes to changes of the player's donation time, of the donation resource dictionary and of
 * each entry in it. Every such change calls InitTimer, which drops any pending tick and rebuilds
 * the state from scratch. When the limit is reached, a global tick is set for the donation time
 * plus the cooldown, and when it fires it asks the shared logic to reset the limit. Dispose
 * detaches the handlers and cancels the tick.
 */
using System;
using Elravan.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;
using UnityEngine;

public class ClanBankResetTimer : MonoBehaviour, IDisposable {
  public event Action<bool> OnEnabled;

  [SerializeField]
  TimeProgressBar _timeProgress;

  ISharedLogic _logic;
  ITickEvent _resetTick;
  ClanManager _clanManager;


  public void Init(ISharedLogic logic, ClanManager clanManager) {
    _logic = logic;
    _clanManager = clanManager;

    // Removing each handler before adding it keeps a repeated Init from attaching the same handler
    // twice.
    _logic.Data.self.clanDonateTimeChanged -= OnClanDonateTimeChanged;
    _logic.Data.self.clanDonateTimeChanged += OnClanDonateTimeChanged;
    _logic.Data.self.clanDonateResourcesChanged -= OnClanDonateResourcesChanged;
    _logic.Data.self.clanDonateResourcesChanged += OnClanDonateResourcesChanged;
    if (_logic.Data.self.clanDonateResources != null)
    {
      _logic.Data.self.clanDonateResources.ItemChanged -= OnClanDonateResourceChanged;
      _logic.Data.self.clanDonateResources.ItemChanged += OnClanDonateResourceChanged;
    }
    
    InitTimer();
  }

  public void Dispose() {
    OnEnabled = null;
    _logic.Data.self.clanDonateTimeChanged -= OnClanDonateTimeChanged;
    _logic.Data.self.clanDonateResourcesChanged -= OnClanDonateResourcesChanged;
    if (_logic.Data.self.clanDonateResources != null)
    {
      _logic.Data.self.clanDonateResources.ItemChanged -= OnClanDonateResourceChanged;
      }

    DisposeResetTick();
  }

  void InitTimer() {
    DisposeResetTick();

    // The timer needs both a recorded donation time and a reached limit; otherwise the bar is
    // hidden and listeners receive false.
    if (!_logic.Data.self.clanDonateTime.HasValue || !_clanManager.DonateLimitReached()) { 
      _timeProgress.gameObject.SetActive(false);

      if (OnEnabled != null)
        OnEnabled(false);

      return;
    }

    // Example: a donation at 1000 with a cooldown of 3600 sets the reset at 4600; if GetTime
    // returns 2000, the bar starts with 2600 left.
    var time = _logic.Data.self.clanDonateTime.Value + _logic.Defs.clan.clanDonateCooldown;
    _resetTick = _logic.GlobalTicks.AddAt(time, OnResetTimerTick);
            
    _timeProgress.gameObject.SetActive(true);
    _timeProgress.StartTick((long)time - _logic.TimeProvider.GetTime());

    if (OnEnabled != null)
      OnEnabled(true);
  }

  void OnClanDonateResourcesChanged(lanvetor.DispatchingDictionary<string, int, int?> res) {
    InitTimer();

    // The whole dictionary was replaced, so the item events are hooked up on the new instance.
    if (res == null)
      return;
    res.ItemChanged -= OnClanDonateResourceChanged;
    res.ItemChanged += OnClanDonateResourceChanged;
  }

  void OnClanDonateResourceChanged(string arg1, int? arg2) {
    InitTimer();
  }

  void OnClanDonateTimeChanged(double? time) {
    InitTimer();
  }

  void OnResetTimerTick() {
    _logic.Commands.TryResetClanDonateResourcesLimit(null);
  }

  void DisposeResetTick() {
    // Returning early when no tick exists, and nulling the field afterwards, lets this run any
    // number of times.
    if (_resetTick == null)
      return;

    _resetTick.Dispose();
    _resetTick = null;
  }
}
